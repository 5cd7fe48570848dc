<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="BSSublistGrid.ascx.cs" Inherits="zalveRen.SelmeZa.Module.BSSublistGrid" %>
<div class="bs-sublist">
    <asp:HiddenField ID="TableId" runat="server" />
    <asp:HiddenField ID="TableDataHF" runat="server" />
    <asp:HiddenField ID="NoResultsTextHF" runat="server" />
    <asp:HiddenField ID="DetailsPageHF" runat="server" />
    <table class="table table-striped table-condensed">
        <thead><tr><asp:PlaceHolder ID="BSTableColumns" runat="server" /></tr></thead>
        <tbody></tbody>
    </table>
</div>
