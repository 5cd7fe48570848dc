<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CustomPageControl.ascx.cs" Inherits="CustomPageControl" %>
<div class="form-inline">
    <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="First" ToolTip="First page" CssClass="btn btn-default btn-sm" OnClick="bntGoToFirstPage_Click" />
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Previous" ToolTip="Previous page" CssClass="btn btn-default btn-sm" OnClick="bntGoToPrevPage_Click" />
    <asp:Label ID="CurrentPage" runat="server" Text="Page " />
    <asp:DropDownList ID="PagerPageList" runat="server" CssClass="form-control input-sm" AutoPostBack="true" OnSelectedIndexChanged="PagerPageList_SelectedIndexChanged" />
    <asp:Label ID="PageText" runat="server" />
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Next" ToolTip="Next page" CssClass="btn btn-default btn-sm" OnClick="bntGoToNextPage_Click" />
    <asp:ImageButton ID="ImageButton4" runat="server" AlternateText="Last" ToolTip="Last page" CssClass="btn btn-default btn-sm" OnClick="bntGoToLastPage_Click" />
</div>
