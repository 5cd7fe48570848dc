<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MBCSelector.ascx.cs" Inherits="zalveRen.SelmeZa.Module.MBCSelector" %>
<div id="modalContainer" runat="server" class="col-sm-12 voffset2 mbc-selector">
    <div class="row">
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="modelLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="modelSelectDD" runat="server" class="mbc-model"></select></div>
    </div>
    <div class="row voffset2">
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="brandLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="brandSelectDD" runat="server" class="mbc-brand"></select></div>
        <div class="col-sm-2 smaller lblpad"><asp:Label ID="categoryLabel" runat="server" CssClass="control-label" /></div>
        <div class="col-sm-4"><select id="categorySelectDD" runat="server" class="mbc-category"></select></div>
    </div>
</div>
