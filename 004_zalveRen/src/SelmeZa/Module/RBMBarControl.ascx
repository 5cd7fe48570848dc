<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RBMBarControl.ascx.cs" Inherits="zalveRen.SelmeZa.Module.RBMBarControl" %>
<div class="col-sm-6 voffset2">
    <div class="row">
        <div class="col-sm-3 smaller lblpad"><asp:Label ID="label" runat="server" CssClass="control-label" /></div>
        <div id="RBMBarForm" runat="server" class="col-sm-8 input-group rbm-bar">
            <span class="input-group-addon">L</span>
            <asp:TextBox ID="RBMLikelihood" runat="server" />
            <span class="input-group-addon">C</span>
            <asp:TextBox ID="RBMConsequence" runat="server" />
            <span class="input-group-addon">=</span>
            <asp:TextBox ID="RBMValue" runat="server" CssClass="form-control" ReadOnly="true" />
        </div>
    </div>
</div>
