<%@ WebService Language="C#" CodeBehind="ContactHandlerService.asmx.cs" Class="zalveRen.SelmeZa.Module.ContactHandlerService" %>
