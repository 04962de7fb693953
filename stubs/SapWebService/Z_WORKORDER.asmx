<%-- Stand-in for a SAP system's SOAP web service (see the .cs beside it). --%>
<%@ WebService Language="C#" Class="SapWebService.Z_WORKORDER, SapWebService" %>
