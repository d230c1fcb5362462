<%@ WebService Language="C#" CodeBehind="WebService1.asmx.cs" Class="DropDownWebService.WebService1" %>
