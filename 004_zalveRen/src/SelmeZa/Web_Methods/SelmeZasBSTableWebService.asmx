<%@ WebService Language="C#" CodeBehind="SelmeZasBSTableWebService.asmx.cs" Class="zalveRen.SelmeZa.Web_Methods.SelmeZasBSTableWebService" %>
