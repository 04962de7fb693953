<%@ WebService Language="C#" Class="OracleEbs.WorkRequest, OracleEbs" %>
