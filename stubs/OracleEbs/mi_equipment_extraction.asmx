<%@ WebService Language="C#" Class="OracleEbs.EquipmentExtraction, OracleEbs" %>
