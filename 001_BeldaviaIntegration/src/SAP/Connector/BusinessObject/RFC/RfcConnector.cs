/*
 * Talks to the remote system through an RFCWrapper. ConnectionString holds pipe-separated
 * name=value pairs, and Connect parses them into parallel name and value arrays, appends user and
 * password, and opens a new wrapper with them. The transaction, disconnect and function methods
 * all act on that wrapper, so Connect must run first. Each function from CreateFunction keeps the
 * wrapper that was current when it was created.
 */
using System;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Beldavia.Integration.SAP.Connector.Client;
using BeldaviaRFCWrapper;
using Beldavia.Core.Internals;
using Beldavia.Core;
using Beldavia.Integration.Properties;

namespace Beldavia.Integration.SAP.Connector.BusinessObject.RFC
{
	public class RfcConnector : IConnector
	{
		private RFCWrapper _rfcWrapper;
		/// <summary>
		/// Holds only the most recent function from CreateFunction; each call replaces it.
		/// </summary>
		private RfcFunction _rfcFunction;
		private string[] _nameValuePair;
		private string[] _pName;
		private string[] _pValue;
		private int _pArrayLength;
		private string _connectionString = String.Empty;

		#region IConnection Members

		/// <summary>
		/// Discovers and runs RFC_PING as the test; the finally disconnects even when the ping
		/// fails.
		/// </summary>
		public void TestConnection(string userId, string password)
		{
			Connect(userId, password);
			try
			{
				IFunction rfcPing = CreateFunction("RFC_PING");
				rfcPing.Discover();
				rfcPing.Execute();
			}
			finally
			{
				Disconnect();
			}
		}

		public void Connect(string userId, string password)
		{
			// A new wrapper on every Connect, so functions created before a reconnect keep the
			// previous wrapper.
			_rfcWrapper = new RFCWrapper();

			if (_connectionString != String.Empty)
			{
				formatConnectionString(_connectionString);
			}
			else
			{
				throw new BeldaviaException("Error: Connection String Not Defined");
			}

			// Convert name arrays to accommodate user and password
			Array nameArrayWithUSer = Array.CreateInstance(typeof(string), _pName.Length + 2);
			Array valueArrayWithUser = Array.CreateInstance(typeof(string), _pValue.Length + 2);

			_pName.CopyTo(nameArrayWithUSer, 0);
			_pValue.CopyTo(valueArrayWithUser, 0);

			nameArrayWithUSer.SetValue("user", nameArrayWithUSer.Length - 2);
			// Both arrays have the same length, so the value array's last index is also the name
			// array's last slot.
			nameArrayWithUSer.SetValue("passwd", valueArrayWithUser.Length - 1);
			valueArrayWithUser.SetValue(userId, valueArrayWithUser.Length - 2);
			valueArrayWithUser.SetValue(password, valueArrayWithUser.Length - 1);
        
			try
			{
				if(!_rfcWrapper.Connect(nameArrayWithUSer, valueArrayWithUser))
				{
					throw new BeldaviaException("Error: Connection Failed");
				}
			}
			catch (Exception e)
			{
				// Every exception raised in the try, including the one thrown for a false return
				// just above, is rewrapped with the resource message text.
				throw new BeldaviaException(
					string.Format(
						Resources.SYSTEM_CONNECTION_ERROR
						, e.Message
						, e.InnerException));
			}
		}

        public void StartTransaction()
        {
            // Throws when Connect has never run on this instance.
            if (null == _rfcWrapper)
            {
                throw new BeldaviaException("Error: Wrapper Not initialized");
            }
            _rfcWrapper.CreateTransaction();
        }

        public void CommitTransaction()
        {
            if (null == _rfcWrapper)
            {
                throw new BeldaviaException("Error: Wrapper Not initialized");
            }
            _rfcWrapper.CommitTransaction();
        }

		public void Disconnect()
		{
			if (null == _rfcWrapper)
			{
				throw new BeldaviaException("Error: Wrapper Not initialized");
			}
			if (!_rfcWrapper.Disconnect())
			{
				throw new BeldaviaException("Error: Connection Close Failed");
			}

		}

		public IFunction CreateFunction(string functionName)
		{
			_rfcFunction = new RfcFunction(_rfcWrapper);
			_rfcFunction.Name = functionName;
			return _rfcFunction;
		}

		#endregion

		#region IConnection Properties

		public ConnectorType ConnectionType
		{
			get
			{
				return ConnectorType.RFC;
			}
		}

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		public void formatConnectionString(String pConnectionString)
		{
			String[] x = new String[2];
			try
			{
                // Example: "a=1|b=2" gives names [a, b] and values [1, 2]. A pair without "="
                // leaves x with one element, so x[1] throws and is reported as a parse error.
                _nameValuePair = pConnectionString.Split(System.Convert.ToChar("|"));
				_pName = new String[_nameValuePair.Length];
				_pValue = new String[_nameValuePair.Length];
				_pArrayLength = _nameValuePair.Length;

				for (int i = 0; i < _nameValuePair.Length; i++)
				{
					x = _nameValuePair[i].Split(System.Convert.ToChar("="));
					_pName[i] = x[0];
					_pValue[i] = x[1];
				}
			}
			catch (System.Exception)
			{
				throw new BeldaviaException("An error occurred while parsing the connection string.");
			}
		}// formatConnectionString

		#endregion
	}
}
