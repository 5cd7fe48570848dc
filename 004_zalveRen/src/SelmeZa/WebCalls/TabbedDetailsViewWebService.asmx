<%@ WebService Language="C#" CodeBehind="TabbedDetailsViewWebService.asmx.cs" Class="zalveRen.SelmeZa.WebCalls.TabbedDetailsViewWebService" %>
