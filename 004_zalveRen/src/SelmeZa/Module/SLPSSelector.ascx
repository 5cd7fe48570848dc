<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SLPSSelector.ascx.cs" Inherits="zalveRen.SelmeZa.Module.SLPSSelector" %>
<div id="modalContainer" runat="server" class="col-sm-12 voffset2 slps-selector">
    <div class="row">
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="siteLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="siteSelectDD" runat="server"></select></div>
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="locationLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="locationSelectDD" runat="server"></select></div>
    </div>
    <div class="row voffset2">
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="providerLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="providerSelectDD" runat="server"></select></div>
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="serviceLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="serviceSelectDD" runat="server"></select></div>
    </div>
</div>
