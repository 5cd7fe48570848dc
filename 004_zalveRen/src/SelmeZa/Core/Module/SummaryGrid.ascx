<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="SummaryGrid.ascx.cs" Inherits="zalveRen.Core.Module.SummaryGrid" %>
<%@ Register TagPrefix="uc" TagName="CustomPageControl" Src="~/CustomPageControl.ascx" %>
<ig:WebScriptManager ID="WebScriptManager1" runat="server" />
<asp:Panel ID="pnlLookForLookIn" runat="server" CssClass="form-inline well well-sm">
    <asp:PlaceHolder ID="phLookForLookIn" runat="server" Visible="false">
        <div class="form-group">
            <asp:Label ID="Label9" runat="server" Text="Look for" AssociatedControlID="txtLookFor" />
            <asp:TextBox ID="txtLookFor" runat="server" CssClass="form-control" />
        </div>
        <div class="form-group">
            <asp:Label ID="Label2" runat="server" Text="in" AssociatedControlID="ddLookIn" />
            <asp:DropDownList ID="ddLookIn" runat="server" CssClass="form-control" />
        </div>
        <asp:Button ID="btnLookFor" runat="server" Text="Look for" CssClass="btn btn-primary" OnClick="btnLookFor_Click" />
    </asp:PlaceHolder>
    <asp:Button ID="btnShowAll" runat="server" Text="Show all" CssClass="btn btn-default" OnClick="bntShowAll_Click" />
    <asp:LinkButton ID="lnkBtnExport" runat="server" CssClass="btn btn-default" OnClick="lnkBtnExport_Click">Export to Excel</asp:LinkButton>
</asp:Panel>
<asp:Panel ID="pnlDateFilter" runat="server" CssClass="well well-sm">
    <asp:Repeater ID="rptDateRanges" runat="server">
        <ItemTemplate>
            <div class="form-inline">
                <asp:HiddenField ID="hfDateField" runat="server" Value='<%# Eval("FieldName") %>' />
                <label><%# Eval("HeaderText") %></label>
                from <ig:WebDatePicker ID="wdpFrom" runat="server" />
                to <ig:WebDatePicker ID="wdpTo" runat="server" />
                <asp:Button ID="btnApply" runat="server" Text="Apply" CssClass="btn btn-default btn-sm" OnClick="btnApply_Click" />
                <asp:Button ID="btnClear" runat="server" Text="Clear" CssClass="btn btn-default btn-sm" OnClick="btnClear_Click" />
            </div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Panel>
<ig:WebExcelExporter ID="WebExcelExporter1" runat="server" />
<ig:WebDataGrid ID="grdSummary" runat="server" AutoGenerateColumns="false" CssClass="table table-striped table-condensed"
    OnCustomDataBinding="grd_CustomDataBinding" OnInitializeRow="grdSummary_InitializeRow" OnDataBound="WebDataGridView_DataBound">
    <Behaviors>
        <ig:Paging PagerAppearance="Bottom">
            <PagerTemplate>
                <uc:CustomPageControl ID="CustomPager" runat="server" />
            </PagerTemplate>
        </ig:Paging>
        <ig:Sorting />
        <ig:Filtering />
    </Behaviors>
</ig:WebDataGrid>
