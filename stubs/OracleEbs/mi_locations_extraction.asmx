<%-- Stand-in for an Oracle EBS SOA Provider service (see the .cs beside it). --%>
<%@ WebService Language="C#" Class="OracleEbs.LocationsExtraction, OracleEbs" %>
