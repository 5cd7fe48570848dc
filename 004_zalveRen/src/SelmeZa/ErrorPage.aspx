<%@ Page Language="C#" AutoEventWireup="true" %>
<!DOCTYPE html>
<html lang="en">
<head runat="server">
    <title>Error</title>
    <link href="lib/bootstrap/css/bootstrap.min.css" rel="stylesheet" />
</head>
<body>
    <div class="container">
        <div class="alert alert-danger">
            <h4>Sorry, something went wrong.</h4>
            <p>The error has been noted. <a href="Default.aspx">Return to the home page</a>.</p>
        </div>
    </div>
</body>
</html>
