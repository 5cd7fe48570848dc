<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ContactsControl.ascx.cs" Inherits="zalveRen.SelmeZa.Module.ContactsControl" %>
<div class="col-sm-12 voffset2 contacts-control">
    <div class="row">
        <div class="col-sm-3 smaller lblpad"><asp:Label ID="lblContact" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-9 input-group">
            <select id="ContactDD" runat="server" class="select-two-dd form-control"></select>
            <span class="input-group-addon"><i class="glyphicon glyphicon-phone-alt"></i></span>
            <asp:TextBox ID="ContactTelephoneInput" runat="server" CssClass="form-control" ReadOnly="true" />
        </div>
    </div>
    <asp:HiddenField ID="hfTelID" runat="server" />
    <asp:HiddenField ID="hfLookupVal" runat="server" />
</div>
