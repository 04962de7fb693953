<%@ WebService Language="C#" Class="OracleEbs.WorkHistoryDetailExtraction, OracleEbs" %>
