<%@ WebService Language="C#" Class="OracleEbs.WorkHistoryExtraction, OracleEbs" %>
