<%@ WebService Language="C#" Class="SapWebService.Z_WORKORDER, SapWebService" %>
