<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SublistGrid.ascx.cs" Inherits="zalveRen.Core.Module.SublistGrid" %>
<ig:WebDataGrid ID="grdSummary" runat="server" AutoGenerateColumns="false" CssClass="table table-striped table-condensed"
    OnInitializeRow="grdSummary_InitializeRow" />
