<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PriceBarControl.ascx.cs" Inherits="zalveRen.SelmeZa.Module.PriceBarControl" %>
<div class="col-sm-6 voffset2">
    <div class="row">
        <div class="col-sm-3 smaller lblpad"><asp:Label ID="label" runat="server" CssClass="control-label" /></div>
        <div id="priceBarForm" runat="server" class="col-sm-8 input-group">
            <span id="currencyLabel" runat="server" class="input-group-addon"></span>
            <asp:TextBox ID="priceInput" runat="server" CssClass="form-control" />
            <asp:Panel ID="VATSpan" runat="server" CssClass="input-group-addon">VAT %</asp:Panel>
            <asp:TextBox ID="vatInput" runat="server" CssClass="form-control" />
            <asp:TextBox ID="overallOutput" runat="server" CssClass="form-control" />
        </div>
    </div>
</div>
<script>window['<%= priceData.Field %>Calculate'] = function () { priceBarCalculate('<%= priceBarForm.ClientID %>'); };</script>
