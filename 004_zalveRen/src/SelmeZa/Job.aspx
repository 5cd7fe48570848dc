<%@ Page Title="Jobs" Language="C#" MasterPageFile="~/Master/Main.Master" AutoEventWireup="true" CodeBehind="Job.aspx.cs" Inherits="zalveRen.SelmeZa.Job" %>
<%@ Register TagPrefix="uc" TagName="SummaryGrid" Src="~/Core/Module/SummaryGrid.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="pnlUserFeedback" runat="server" Visible="false">
        <div id="divAlert" runat="server" class="alert alert-info">
            <asp:Label ID="lblFeedback" runat="server" />
        </div>
    </asp:Panel>
    <h2>Jobs</h2>
    <uc:SummaryGrid ID="sg" runat="server" />
</asp:Content>
