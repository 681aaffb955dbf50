<%@ Application Codebehind="Global.asax.cs" Inherits="MangoMONGO.Global" Language="C#" %>
