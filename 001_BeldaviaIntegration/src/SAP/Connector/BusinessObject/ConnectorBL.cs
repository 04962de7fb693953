/*
 * Runs remote functions for callers through one IConnector that is created on first use, kept in a
 * field and reused by every later call on this instance. Each public method makes sure the
 * connector exists, connects with the given credentials, does its work, and disconnects in a
 * finally block, so the connection is closed even when a call throws. Results go back to the
 * caller on the Function objects it passed in: output parameters, and for transactions also
 * function handles.
 */
namespace Beldavia.Integration.SAP.Connector.BusinessObject
{
	using Beldavia.Core.Internals;
	using Beldavia.Integration.SAP.Connector.Client;
	using Beldavia.Integration.SAP.Connector.DataClasses;

	public class ConnectorBL : BackendComponent, ISAPConnector
	{
		/// <summary>
		/// Built from the connector type and connection string of the first call that finds it
		/// null; later calls reuse it and their own type and string are not used.
		/// </summary>
		private IConnector connector;

		#region Constructors

		public ConnectorBL()
		{
		}

		#endregion

		#region Public Methods

		public void TestConnection(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password)
		{
			if (connector == null)
			{
				connector = ConnectionFactory.CreateConnection(connectorType, connectionString);
			}
			connector.TestConnection(userId, password);
		}

		/// <summary>
		/// Discovery copies the name and the parameter collections from the connector's function
		/// into a new Function, which is the object returned to the caller.
		/// </summary>
		public Function DiscoverFunction(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password, string functionName)
		{
			Function discoveredFunction;

			if (connector == null)
			{
				connector = ConnectionFactory.CreateConnection(connectorType, connectionString);
			}
			connector.Connect(userId, password);

			try
			{
				IFunction function = connector.CreateFunction(functionName);
				function.Discover();
				discoveredFunction = new Function();
				discoveredFunction.Name = function.Name;
				discoveredFunction.InputParameters = function.InputParameters;
				discoveredFunction.OutputParameters = function.OutputParameters;
			}
			finally
			{
				connector.Disconnect();
			}

			return discoveredFunction;
		}

		public Function[] ExecuteFunctionsInTransaction(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password, Function[] functions)
		{
			if (connector == null)
			{
				connector = ConnectionFactory.CreateConnection(connectorType, connectionString);
			}
			connector.Connect(userId, password);

			try
			{
				// Every function run in the first loop belongs to this transaction; with an empty
				// array the transaction is still started and committed.
				connector.StartTransaction();

				// Execute all of the functions in transaction mode
				for (int i = 0; i < functions.Length; i++)
				{
					IFunction currentFunction = connector.CreateFunction(functions[i].Name);
					currentFunction.InputParameters = functions[i].InputParameters;
					currentFunction.OutputParameters = functions[i].OutputParameters;

					// Executes in transaction mode but does not return any
					// output.  It stores the function handle so that we can call it later,
					// if need be
					currentFunction.ExecuteInTransaction();

					// The handle is stored on the caller's Function because the second loop builds
					// new IFunction objects and needs it to reach this execution again.
					functions[i].FunctionHandle = currentFunction.FunctionHandle;
					functions[i].OutputParameters = currentFunction.OutputParameters;
				}

				connector.CommitTransaction();

				// Loop thru the functions again and this time get the output parameters
				for (int i = 0; i < functions.Length; i++)
				{
					// Outputs are read only after the commit, using the saved handle; this pass
					// overwrites the output parameters that the first pass stored.
					IFunction currentFunction = connector.CreateFunction(functions[i].Name);
					currentFunction.InputParameters = functions[i].InputParameters;
					currentFunction.OutputParameters = functions[i].OutputParameters;
					currentFunction.FunctionHandle = functions[i].FunctionHandle;

					currentFunction.GetOutputParameters();

					functions[i].OutputParameters = currentFunction.OutputParameters;
				}
			}
			finally
			{
				connector.Disconnect();
			}

			// The array passed in is returned, updated in place.
			return functions;
		}

		public Function[] ExecuteFunctions(string sessionId, ConnectorType connectorType, string connectionString, string userId, string password, Function[] functions)
		{
			if (connector == null)
			{
				connector = ConnectionFactory.CreateConnection(connectorType, connectionString);
			}
			connector.Connect(userId, password);

			try
			{
				for (int i = 0; i < functions.Length; i++)
				{
					// Each function runs as soon as it is set up, outside any transaction, so a
					// failure partway leaves the earlier calls done and the later ones not run;
					// the exception then leaves through the finally.
					IFunction currentFunction = connector.CreateFunction(functions[i].Name);
					currentFunction.InputParameters = functions[i].InputParameters;
					currentFunction.OutputParameters = functions[i].OutputParameters;

					// Executes in non-transaction mode
					currentFunction.Execute();

					functions[i].OutputParameters = currentFunction.OutputParameters;
				}
			}
			finally
			{
				connector.Disconnect();
			}

			return functions;
		}
		#endregion
	}
}
