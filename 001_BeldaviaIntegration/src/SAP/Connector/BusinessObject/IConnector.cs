#region Using Statements

using System;
using Beldavia.Integration.SAP.Connector.DataClasses;
using nint = System.Int64;
using Beldavia.Integration.SAP.Connector.Client;

#endregion

namespace Beldavia.Integration.SAP.Connector.BusinessObject {
	/// <summary>
	/// Defines an object that can connect to any ERP system to exchange data and uses queries 
	/// to communicate.
	/// </summary>
	public interface IConnector {

		/// <summary>
		/// Opens and closes a connection to SAP.
		/// </summary>      
    void TestConnection(string userId, string password);

		/// <summary>
		/// Opens a connection for subsequent calls.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
    void Connect(string userId, string password);

		/// <summary>
		/// Begins a transaction.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void StartTransaction();

		/// <summary>
		/// Closes and commits a transaction.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void CommitTransaction();

		/// <summary>
		/// Closes current connection.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void Disconnect();

		/// <summary>
		/// Creates a function instance.
		/// </summary>
		/// <returns><see cref="IFunction" /></returns>
		IFunction CreateFunction(string functionName);

		/// <summary>
		/// Gets the connection type.
		/// </summary>
		ConnectorType ConnectionType {
			// Read-only: the implementation fixes the type, while callers may replace
			// ConnectionString.
			get;
		}
         
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		string ConnectionString { 
			// Credentials are not part of this member; TestConnection and Connect receive the user
			// ID and password as arguments.
			get;
			set;
		}
	}
}
