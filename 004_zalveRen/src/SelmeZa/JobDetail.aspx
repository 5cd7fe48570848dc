<%@ Page Title="Job" Language="C#" MasterPageFile="~/Master/Main.Master" AutoEventWireup="true" ValidateRequest="false" CodeBehind="JobDetail.aspx.cs" Inherits="zalveRen.SelmeZa.JobDetail" %>
<%@ Register TagPrefix="uc" TagName="TabbedDetailsView" Src="~/Core/Module/TabbedDetailsView.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <uc:TabbedDetailsView ID="tdv" runat="server" />
</asp:Content>
