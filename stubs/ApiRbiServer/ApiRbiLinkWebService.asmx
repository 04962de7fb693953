<%-- Stand-in for the external RBI calculator server's SOAP endpoint; the class is in bin/ApiRbiServer.dll. --%>
<%@ WebService Language="C#" Class="Beldavia.Stubs.ApiRbiServer.ApiRbiLinkWebService" %>
