using Beldavia.Integration.SAP.Connector.DataClasses;


namespace Beldavia.Integration.SAP.Connector.BusinessObject
{
    /// <summary>
    /// The Connection Factory is used by an external program to instantiate the 
    /// SAP Connection. The external program populates ConnectorType using one of the
    /// available connection types in the ConnectorType Enumeration. It also
    /// populates the ConnectorParameters and sets it to the conenctionString
    /// property of IConnector. 
    /// </summary>
	public class ConnectionFactory
	{
		/// <summary>
		/// Only the static method is meant to be used, so no instances are created.
		/// </summary>
		private ConnectionFactory()
		{
		}

		/// <summary>
		/// Every type other than RFC gets the web service connector, including values it does not
		/// recognise. The connection string is passed through unparsed.
		/// </summary>
		public static IConnector CreateConnection(ConnectorType connectorType, string connectionString)
		{
			IConnector connector = null;
            if (connectorType == ConnectorType.RFC)
            {
                connector = new Beldavia.Integration.SAP.Connector.BusinessObject.RFC.RfcConnector();
            }
            else
            {
                connector = new Beldavia.Integration.SAP.Connector.BusinessObject.WebService.WebServiceConnector();
            }
			connector.ConnectionString = connectionString;
			return connector;
		}
	}
}
