<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DateTimeControl.ascx.cs" Inherits="zalveRen.SelmeZa.Module.DateTimeControl" %>
<div class="col-sm-6 voffset2">
    <div class="row">
        <div class="col-sm-3 smaller lblpad"><asp:Label ID="label" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-8">
            <span id="DateSpan" runat="server">
                <asp:TextBox ID="datePicker" runat="server" CssClass="form-control" OnTextChanged="datePicker_TextChanged" />
                <span class="input-group-addon"><i class="glyphicon glyphicon-calendar"></i></span>
            </span>
            <asp:HiddenField ID="hdnDate" runat="server" />
            <asp:HiddenField ID="hdnTime" runat="server" />
        </div>
    </div>
</div>
