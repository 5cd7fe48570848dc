<%@ Page Title="Home" Language="C#" MasterPageFile="~/Master/Main.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="zalveRen.SelmeZa.Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="pnlUserFeedback" runat="server" Visible="false">
        <div id="divAlert" runat="server" class="alert alert-info">
            <asp:Label ID="lblFeedback" runat="server" />
        </div>
    </asp:Panel>
    <div class="row">
        <asp:Panel ID="pnlAsset" runat="server" CssClass="col-sm-6">
            <div class="well">
                <h3><a href="Asset.aspx">Assets</a></h3>
            </div>
        </asp:Panel>
        <asp:Panel ID="pnlJob" runat="server" CssClass="col-sm-6">
            <div class="well">
                <h3><a href="Job.aspx">Jobs</a></h3>
            </div>
        </asp:Panel>
    </div>
</asp:Content>
