<%@ WebService Language="C#" Class="OracleEbs.LocationsExtraction, OracleEbs" %>
