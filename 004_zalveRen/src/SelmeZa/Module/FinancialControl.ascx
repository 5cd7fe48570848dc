<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FinancialControl.ascx.cs" Inherits="zalveRen.SelmeZa.Module.FinancialControl" %>
<div class="col-sm-12 voffset2 financial-control">
    <div class="row">
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="lblTechnicianHours" runat="server" CssClass="control-label" Text="Technician hours" /></div>
        <div id="Div4" runat="server" class="col-sm-2"><asp:TextBox ID="TechnicianHours" runat="server" CssClass="form-control" /></div>
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="lblTechnicianRate" runat="server" CssClass="control-label" Text="Rate / VAT % / gross" /></div>
        <div id="priceBarForm" runat="server" class="col-sm-6 input-group">
            <span id="currencyLabel" runat="server" class="input-group-addon"></span>
            <asp:TextBox ID="TechnicianRate" runat="server" CssClass="form-control" />
            <asp:Panel ID="VATSpan" runat="server" CssClass="input-group-addon">VAT %</asp:Panel>
            <asp:TextBox ID="TechnicianRateVAT" runat="server" CssClass="form-control" />
            <asp:TextBox ID="TechnicianRateOutput" runat="server" CssClass="form-control" />
        </div>
    </div>
    <div class="row voffset2">
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="lblTechnicianCost" runat="server" CssClass="control-label" Text="Technician cost" /></div>
        <div id="Div3" runat="server" class="col-sm-4 input-group">
            <span id="currencyLabel1" runat="server" class="input-group-addon"></span>
            <asp:TextBox ID="TechnicianCost" runat="server" CssClass="form-control" />
        </div>
    </div>
</div>
