<%@ Page Title="Asset" Language="C#" MasterPageFile="~/Master/Main.Master" AutoEventWireup="true" ValidateRequest="false" CodeBehind="AssetDetail.aspx.cs" Inherits="zalveRen.SelmeZa.AssetDetail" %>
<%@ Register TagPrefix="uc" TagName="TabbedDetailsView" Src="~/Core/Module/TabbedDetailsView.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <uc:TabbedDetailsView ID="tdv" runat="server" />
</asp:Content>
