<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="zalveRen.SelmeZa.Global" %>
