using Beldavia.Integration.SAP.Connector.DataClasses;

namespace Beldavia.Integration.SAP.Connector.Client
{
	/// <summary>
	/// The server side of the SAP connector, reached by the client <c>Connector</c> through the
	/// platform's proxy coordinator.
	/// </summary>
	public interface ISAPConnector
	{
		void TestConnection(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password);

		Function DiscoverFunction(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password, string functionName);

		Function[] ExecuteFunctions(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password, Function[] functions);

		Function[] ExecuteFunctionsInTransaction(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password, Function[] functions);
	}
}
