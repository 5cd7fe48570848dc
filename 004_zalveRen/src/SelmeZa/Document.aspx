<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Document.aspx.cs" Inherits="zalveRen.SelmeZa.Document" %>
<!DOCTYPE html>
<html lang="en">
<head runat="server">
    <title>Document</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
