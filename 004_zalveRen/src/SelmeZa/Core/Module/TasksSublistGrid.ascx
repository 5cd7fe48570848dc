<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="TasksSublistGrid.ascx.cs" Inherits="zalveRen.Core.Module.TasksSublistGrid" %>
<asp:HiddenField ID="hfJobId" runat="server" />
<asp:HiddenField ID="hfTaskNoLength" runat="server" />
<asp:HiddenField ID="hfDoneByLength" runat="server" />
<asp:HiddenField ID="hfTaskStatusLength" runat="server" />
<asp:HiddenField ID="hfTaskTypeLength" runat="server" />
<asp:HiddenField ID="hfTaskId" runat="server" />
<asp:ObjectDataSource ID="odsTask" runat="server" TypeName="zalveRen.Business.Service.Job.JobTasksService"
    SelectMethod="GetAllByJobId" OnSelecting="ods_TaskSelecting">
    <SelectParameters>
        <asp:Parameter Name="jobId" Type="String" />
    </SelectParameters>
</asp:ObjectDataSource>
<ig:WebDataGrid ID="grdSummary" runat="server" AutoGenerateColumns="false" DataSourceID="odsTask"
    CssClass="table table-striped table-condensed" OnInitializeRow="grdSummary_InitializeRow" />
<asp:Panel ID="AddPanelTasks" runat="server" CssClass="panel panel-default">
    <div class="panel-heading"><asp:Label ID="Label2" runat="server" Text="Add / edit task" /></div>
    <div class="panel-body form-horizontal">
        <div class="form-group">
            <asp:Label ID="lblJobTaskNo" runat="server" Text="Task No" CssClass="col-sm-2 control-label" AssociatedControlID="JobTaskNo" />
            <div class="col-sm-4"><asp:TextBox ID="JobTaskNo" runat="server" CssClass="form-control" /></div>
            <asp:Label ID="lblDoneBy" runat="server" Text="Done By" CssClass="col-sm-2 control-label" />
            <div class="col-sm-4"><select id="DoneBy" runat="server" class="form-control"></select></div>
        </div>
        <div class="form-group">
            <asp:Label ID="lblDescription" runat="server" Text="Description" CssClass="col-sm-2 control-label" AssociatedControlID="Description" />
            <div class="col-sm-10"><asp:TextBox ID="Description" runat="server" TextMode="MultiLine" Rows="2" CssClass="form-control" /></div>
        </div>
        <div class="form-group">
            <asp:Label ID="lblTaskStartDate" runat="server" Text="Start" CssClass="col-sm-2 control-label" AssociatedControlID="TaskStartDate" />
            <div class="col-sm-4"><asp:TextBox ID="TaskStartDate" runat="server" CssClass="form-control" /></div>
            <asp:Label ID="lblTaskEndDate" runat="server" Text="End" CssClass="col-sm-2 control-label" AssociatedControlID="TaskEndDate" />
            <div class="col-sm-4"><asp:TextBox ID="TaskEndDate" runat="server" CssClass="form-control" /></div>
        </div>
        <div class="form-group">
            <asp:Label ID="lblJobTaskStatusShortName" runat="server" Text="Status" CssClass="col-sm-2 control-label" />
            <div class="col-sm-4"><select id="JobTaskStatusShortName" runat="server" class="form-control"></select></div>
            <asp:Label ID="lblJobTaskTypeShortName" runat="server" Text="Type" CssClass="col-sm-2 control-label" />
            <div class="col-sm-4"><select id="JobTaskTypeShortName" runat="server" class="form-control"></select></div>
        </div>
        <div class="form-group">
            <asp:Label ID="lblHours" runat="server" Text="Hours" CssClass="col-sm-2 control-label" AssociatedControlID="Hours" />
            <div class="col-sm-2"><asp:TextBox ID="Hours" runat="server" CssClass="form-control" /></div>
            <asp:Label ID="Label3" runat="server" Text="Rate" CssClass="col-sm-2 control-label" AssociatedControlID="HourlyRate" />
            <div id="Div2" runat="server" class="col-sm-6 input-group">
                <span id="currencyLabel" runat="server" class="input-group-addon"></span>
                <asp:TextBox ID="HourlyRate" runat="server" CssClass="form-control" placeholder="Rate" />
                <asp:TextBox ID="HourlyRateVAT" runat="server" CssClass="form-control" placeholder="VAT %" />
                <asp:TextBox ID="HourlyRateOverall" runat="server" CssClass="form-control" ReadOnly="true" placeholder="Gross" />
            </div>
        </div>
        <div class="form-group">
            <asp:Label ID="lblTravelHours" runat="server" Text="Travel hours" CssClass="col-sm-2 control-label" AssociatedControlID="TravelHours" />
            <div class="col-sm-2"><asp:TextBox ID="TravelHours" runat="server" CssClass="form-control" /></div>
            <asp:Label ID="lblMileage" runat="server" Text="Mileage" CssClass="col-sm-2 control-label" AssociatedControlID="Mileage" />
            <div class="col-sm-2"><asp:TextBox ID="Mileage" runat="server" CssClass="form-control" /></div>
            <asp:Label ID="lblBillable" runat="server" Text="Billable" CssClass="col-sm-2 control-label" AssociatedControlID="Billable" />
            <div class="col-sm-2"><asp:CheckBox ID="Billable" runat="server" /></div>
        </div>
        <button id="DeleteButton" runat="server" type="button" class="btn btn-danger">Delete</button>
        <button id="AddEditButton" runat="server" type="button" class="btn btn-primary">Add / Update</button>
    </div>
</asp:Panel>
