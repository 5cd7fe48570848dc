<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TabbedDetailsView.ascx.cs" Inherits="zalveRen.Core.Module.TabbedDetailsView" %>
<ig:WebScriptManager ID="WebScriptManager1" runat="server" />
<script src="Scripts/DetailsView.js"></script>
<asp:HiddenField ID="hfCurrentView" runat="server" />
<asp:HiddenField ID="ModalSelectSiteValue" runat="server" />
<asp:HiddenField ID="ModalSelectLocationValue" runat="server" />
<asp:HiddenField ID="ModalSelectProviderValue" runat="server" />
<asp:HiddenField ID="ModalSelectServiceValue" runat="server" />
<asp:HiddenField ID="ModalSelectModelValue" runat="server" />
<asp:HiddenField ID="ModalSelectBrandValue" runat="server" />
<asp:HiddenField ID="ModalSelectCategoryValue" runat="server" />
<asp:Panel ID="pnlUserFeedback" runat="server" Visible="false">
    <div id="divAlert" runat="server" class="alert alert-info">
        <asp:Label ID="lblFeedback" runat="server" />
    </div>
</asp:Panel>
<div class="clearfix">
    <asp:LinkButton ID="btnSave" runat="server" CssClass="btn btn-primary pull-right" OnClick="btnSave_Click">Save</asp:LinkButton>
</div>
<ul class="nav nav-tabs">
    <asp:PlaceHolder ID="phTab" runat="server" />
</ul>
<div class="tab-content">
    <asp:PlaceHolder ID="phTabDetail" runat="server" />
</div>
<div class="clearfix">
    <asp:LinkButton ID="btnSaveBottom" runat="server" CssClass="btn btn-primary pull-right" OnClick="btnSave_Click">Save</asp:LinkButton>
</div>
