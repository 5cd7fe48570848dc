<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SparePartSelector.ascx.cs" Inherits="zalveRen.SelmeZa.Module.SparePartSelector" %>
<div class="spare-part-selector">
    <asp:HiddenField ID="JobIdHF" runat="server" />
    <div class="input-group voffset2">
        <input type="text" class="form-control spare-part-search" placeholder="Search spare parts" />
        <span class="input-group-btn"><button type="button" class="btn btn-default spare-part-search-button">Search</button></span>
    </div>
    <ul class="list-group spare-part-results"></ul>
    <table class="table table-striped table-condensed spare-part-table">
        <thead><tr><asp:PlaceHolder ID="SparePartsOverviewTableColumns" runat="server" /><th></th></tr></thead>
        <tbody></tbody>
    </table>
</div>
