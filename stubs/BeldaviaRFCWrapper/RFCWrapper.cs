// Stand-in for the SAP RFC library's wrapper class (BeldaviaRFCWrapper.RFCWrapper): logs on to the
// SAP system stand-in (SapSystem.cs), discovers and runs its function modules, and runs the functions
// of a transaction as one unit on commit, keeping each one's outputs under its handle.
using System;
using System.Collections.Generic;
using System.Threading;
using Beldavia.Integration.SAP.Connector.Client;
using Beldavia.Integration.SAP.Connector.DataClasses;

namespace BeldaviaRFCWrapper
{
	public partial class RFCWrapper
	{
		private static int _lastHandle;
		private bool _connected;
		private List<Function> _transaction;
		private readonly Dictionary<IntPtr, ParameterCollection> _outputs = new Dictionary<IntPtr, ParameterCollection>();

		/// <summary>Logs on with the connection's name/value pairs; false when the user or password is wrong.</summary>
		public bool Connect(Array names, Array values)
		{
			string user = null;
			string password = null;
			for (int i = 0; i < names.Length; i++)
			{
				string name = Convert.ToString(names.GetValue(i)).Trim();
				if (name.Equals("user", StringComparison.OrdinalIgnoreCase)) user = Convert.ToString(values.GetValue(i));
				else if (name.Equals("passwd", StringComparison.OrdinalIgnoreCase)) password = Convert.ToString(values.GetValue(i));
			}
			_connected = SapSystem.IsUser(user, password);
			return _connected;
		}

		/// <summary>Closes the logon; false when there was none.</summary>
		public bool Disconnect()
		{
			bool wasConnected = _connected;
			_connected = false;
			_transaction = null;
			return wasConnected;
		}

		public Function DiscoverFunction(string name)
		{
			CheckConnected();
			return SapSystem.Define(name);
		}

		public Function Execute(Function function)
		{
			CheckConnected();
			function.OutputParameters = SapSystem.RunOne(function)[0];
			return function;
		}

		public void CreateTransaction()
		{
			CheckConnected();
			_transaction = new List<Function>();
		}

		/// <summary>Queues the function in the open transaction and gives it a handle; it runs on commit.</summary>
		public Function ExecuteInTransaction(Function function)
		{
			CheckConnected();
			if (_transaction == null) throw new InvalidOperationException("No transaction is open");
			SapSystem.Define(function.Name);
			function.FunctionHandle = new IntPtr(Interlocked.Increment(ref _lastHandle));
			_transaction.Add(function);
			return function;
		}

		public void CommitTransaction()
		{
			CheckConnected();
			if (_transaction == null) throw new InvalidOperationException("No transaction is open");
			List<Function> functions = _transaction;
			_transaction = null;
			ParameterCollection[] outputs = SapSystem.RunAll(functions);
			for (int i = 0; i < functions.Count; i++)
				_outputs[functions[i].FunctionHandle] = outputs[i];
		}

		/// <summary>Fills the function's outputs from the committed run under its handle.</summary>
		public void GetOutputParameters(Function function)
		{
			CheckConnected();
			ParameterCollection outputs;
			if (!_outputs.TryGetValue(function.FunctionHandle, out outputs))
				throw new InvalidOperationException("No committed function has handle " + function.FunctionHandle);
			function.OutputParameters = outputs;
		}

		private void CheckConnected()
		{
			if (!_connected) throw new InvalidOperationException("RFC_ERROR_COMMUNICATION: not logged on");
		}
	}
}
