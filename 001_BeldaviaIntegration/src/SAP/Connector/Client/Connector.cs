using System;

using Beldavia.Core.Internals;
using Beldavia.Core.DataManager;
using Beldavia.Core.InstalledModuleManager.DataClasses;

using Beldavia.Core.Client.WebReferences;
using Beldavia.Integration.SAP.Connector.DataClasses;

namespace Beldavia.Integration.SAP.Connector.Client
{
    /// <summary>
	/// SAP Connector class
	/// </summary>
	public class Connector
	{
        #region Attributes
        // Technical system attributes names
        private const string SAP_SYSTEM_NAME_FIELD = "MI_SAPSYSTM_NAME_C";
        private const string SAP_SYSTEM_TYPE_FIELD = "MI_SAPSYSTM_CONN_TYPE_C";
        private const string SAP_SYSTEM_CONN_STRING_FIELD = "MI_SAPSYSTM_CONN_STRING_C";
        private const string SAP_SYSTEM_USER_ID_FIELD = "MI_SAPSYSTM_USER_ID_C";
        private const string SAP_SYSTEM_ENCR_PASS_FIELD = "MI_SAPSYSTM_ENCR_PASS_C";
        private const string SAP_SYSTEM_ITS_URL = "MI_SAPSYSTM_ITS_URL_C";
        private const string SAP_SYSTEM_DEFAULT = "MI_SAPSYSTM_DEFAULT_SYSTEM_F";
        private const string SAP_SYSTEM_ASI_PREFIX = "MI_SAPSYSTM_ASI_FM_PREFIX_C";

        // Encryption key
        private const string ENCRYPTION_KEY = "<encryption-key>";

        // Class attributes
        private string _connectionString;
        private string _userID;
        private string _password;
        private Beldavia.Core.Security.ApplicationUser.ApplicationUser _user;
        private ConnectorType _connectionType;

        // Remoting Connector
        private ISAPConnector _system;

        // Technical system entity
        private Entity _sapSystem;

        #endregion

        #region Constructor
        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="connType">The SAP Connection type</param>
        /// <param name="connString">The SAP Connection string</param>
        public Connector(ConnectorType connType, string connString, Beldavia.Core.Security.ApplicationUser.ApplicationUser currUser)
        {
            // The proxy endpoint comes from the given user. User ID and password start empty until
            // set through their properties.
            _system = (ISAPConnector)Beldavia.Core.Proxies.ProxyCoordinator.GetProxy(currUser.EndPoint,
                typeof(ISAPConnector));

            _connectionType = connType;
            _connectionString = connString;
            _user = currUser;
            _userID = string.Empty;
            _password = string.Empty;
        }

        /// <summary>
        /// Constructor that creates an instance of the <c>Connector</c> class from an existing
        /// technical system.
        /// </summary>
        /// <param name="system">The technical system</param>
        internal Connector(Entity system)
        {
            // With a technical system record, the connection type, connection string, user ID,
            // password and user are all read from the record. The fields set by the other
            // constructor stay unset.
            _system = (ISAPConnector)Beldavia.Core.Proxies.ProxyCoordinator.GetProxy(system.ApplicationUser.EndPoint,
                typeof(ISAPConnector));

            _sapSystem = system;
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Create the connector instance from an existing technical system
        /// </summary>
        /// <param name="system">The existing SAP technical system</param>
        /// <returns>Instance of <c>Connector</c></returns>
        public static Connector LoadExisting(Entity system)
        {
            return new Connector(system);
        }

        /// <summary>
        /// Retrieves the technical system connector based on the passed in user.
        /// </summary>
        /// <param name="user">The application user for whom we want to retrieve the technical system</param>
        /// <returns>Instance of <c>Connector</c></returns>
        public static Connector RetrieveConnector(Beldavia.Core.Security.ApplicationUser.ApplicationUser user)
        {
            // First query the DB to see if the logged in user has been assigned a technical system
            string sqlSelectCusSystem = "SELECT [MI_SAPSYSTM].ENTY_KEY, [MI_SAPSYSTM].* " +
                "FROM [MI_SAPSYSTM] JOIN_PRED [MI Security User] " +
                "ON {MI User Assignment} " +
                "WHERE [MI Security User].[SEUS_ID] = (? :s)";
            Connector connector = null;
            Entity sapSystem = null;
            // The system assigned to the user wins, and the system flagged as default is the
            // fallback. Only the first row of either query is used, and null is returned when
            // neither query finds a row.
            Command cmdSelect = new Command(user);
            cmdSelect.CommandText = sqlSelectCusSystem;
            cmdSelect.Parameters.Add(new CommandParameter(DataType.String, user.UserID));

            Rowset rs = cmdSelect.Execute(RowsetMode.ReadOnly);
            
            if (rs.Rows.Count > 0)
            {
                // Column 0 is ENTY_KEY, the first column in both SELECT lists.
                sapSystem = Entity.ExistingEntity(user, Convert.ToInt64(rs.Rows[0][0]));
            }
            else
            {
                // Otherwise get the default technical system
                cmdSelect.CommandText = "SELECT [MI_SAPSYSTM].ENTY_KEY, [MI_SAPSYSTM].* " + 
                    "FROM [MI_SAPSYSTM] WHERE [MI_SAPSYSTM].[MI_SAPSYSTM_DEFAULT_SYSTEM_F] = 'Y'";
                                    
                rs = cmdSelect.Execute(RowsetMode.ReadOnly);
                
                if (rs.Rows.Count > 0)
                {
                    sapSystem = Entity.ExistingEntity(user, Convert.ToInt64(rs.Rows[0][0]));
                }
            }

            if (sapSystem != null)
            {
                connector = LoadExisting(sapSystem);
            }
            else
            {
                return null;
            }

            return connector;
        }

        /// <summary>
        /// Appends the proper connection-string args for the RFC connector
        /// </summary>
        /// <param name="user">The user instance used to set language based on PROT AppUser culture value</param>
        /// <param name="connString">The incoming connection-string</param>
        /// <returns>Updated connection-string</returns>
        public static string PreProcessRFCConnectionString(Beldavia.Core.Security.ApplicationUser.ApplicationUser user, string connString)
        {
            string userCulture = "";
            string[] options;

            // The string is a '|'-separated list of key=value pairs. If a LANG key is already
            // present (any case, spaces trimmed), the string is returned unchanged.
            foreach(string connArgs in connString.Split('|'))
            {
                options = connArgs.Split('=');
                if(options[0].Trim().ToUpperInvariant() == "LANG")
                {
                    return connString;
                }
            }
            // get the language from the app user and append it to conn-string
            if (user.Culture != null && user.Culture.TwoLetterISOLanguageName != null)
            {
                // The language comes from the application user's culture, then the current UI
                // culture, then EN. For example, "A=1|B=2" for a user with a German culture
                // becomes "A=1|B=2|LANG=DE".
                userCulture = user.Culture.TwoLetterISOLanguageName.ToUpperInvariant();
                connString += "|LANG=" + userCulture;
            }
            else
            {
                // get lang from ui thread and append it to conn-string
                userCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
                if(userCulture != null && userCulture.Trim() != String.Empty)
                {
                    connString += "|LANG=" + userCulture;
                }
                else
                {
                    connString += "|LANG=EN";
                }
            }
            return connString;
        }
        #endregion

        #region Public Methods

		/// <summary>
		/// Credentials are resolved through the properties on every call, so with a record the
		/// stored password is decrypted again each time.
		/// </summary>
		public void TestConnection()
		{
			_system.TestConnection(User.SessionID.ToString(), ConnectionType, ConnectionString,
				UserId, Password);
		}

		public Function CreateFunction(string name)
		{
            return CreateFunction(name, BeldaviaModule.UNKNOWN);
		}

        /// <summary>
        /// If discovery returns null, a Function carrying only the name is returned, with no
        /// discovered parameters.
        /// </summary>
        public Function CreateFunction(string name, BeldaviaModule module)
        {
            Function function = DiscoverFunction(name, module);

            if (function != null)
            {
                return function;
            }

            return new Function(name);
        }

		public ParameterCollection Execute(Function function)
		{
			// Runs the single function as a one-element batch and returns its output collection.
			return Execute(new Function[] { function })[0];
		}

        /// <summary>
        /// Executes an array of functions with the same parameters on each.
        /// Uses the same password for each function; though you can change 
        /// the password to be different for each function.
        /// </summary>
        /// <param name="functions">Funtion[] to Execute</param>
        /// <returns>The output after running an array of functions</returns>
        /// <exception cref="System.Exception">System.Exception</exception>
        public ParameterCollection[] Execute(Function[] functions)
        {
            // The array that will be returned by the webMethod.
            Function[] functionsReturned = _system.ExecuteFunctions(User.SessionID.ToString(),
                ConnectionType, ConnectionString, UserId, Password, functions);

            // One output collection per returned function, in the order the service returns them.
            ParameterCollection[] paramsReturned = new ParameterCollection[functionsReturned.Length];

            for (int i = 0; i < functionsReturned.Length; i++)
            {
                paramsReturned[i] = functionsReturned[i].OutputParameters;
            }

            return paramsReturned;
        }

		public ParameterCollection[] ExecuteInTransaction(Function[] functions)
		{
            // The array that will be returned by the webMethod.
            Function[] functionsReturned = _system.ExecuteFunctionsInTransaction(User.SessionID.ToString(),
                ConnectionType, ConnectionString, UserId, Password, functions);

            ParameterCollection[] paramsReturned = new ParameterCollection[functionsReturned.Length];

            for (int i = 0; i < functionsReturned.Length; i++)
            {
                paramsReturned[i] = functionsReturned[i].OutputParameters;
            }

            return paramsReturned;
		}

        public Function DiscoverFunction(string name)
		{
            return DiscoverFunction(name, BeldaviaModule.UNKNOWN);
        }

        public Function DiscoverFunction(string name, BeldaviaModule module)
        {
            string functionName = name;
            // For the ASI module the function name gets a prefix taken from the system record,
            // defaulting to "/MIAPM/". A prefix containing "{0}" is a format template that
            // receives the name; otherwise the prefix is prepended, so "/MIAPM/" and "GET" give
            // "/MIAPM/GET". Names that already start with the prefix are left as they are.
            if (module == BeldaviaModule.ASI)
            {
                string functionPrefix = GetFieldValue<string>(SAP_SYSTEM_ASI_PREFIX, string.Empty);

                if (functionPrefix == string.Empty)
                {
                    functionPrefix = "/MIAPM/";
                }

                if (!functionName.StartsWith(functionPrefix))
                {
                    if (functionPrefix.Contains("{0}"))
                    {
                        functionName = string.Format(functionPrefix, name);
                    }
                    else
                    {
                        functionName = string.Format("{0}{1}", functionPrefix, name);
                    }
                }
            }

            return _system.DiscoverFunction(User.SessionID.ToString(), ConnectionType, ConnectionString,
                UserId, Password, functionName);
        }
		#endregion

		#region Public Properties

		public string ConnectionString
		{
			get 
            {
                if (_sapSystem != null)
                {
                    // Respect the sap system record if set.
                    string conn = GetFieldValue<string>(SAP_SYSTEM_CONN_STRING_FIELD, string.Empty);
                    // RFC connection strings get a LANG argument added each time they are read.
                    switch(ConnectionType)
                    {
                        case ConnectorType.RFC:
                            return PreProcessRFCConnectionString(this.User, conn);
                        case ConnectorType.WebService:
                            return conn;
                    }
                }
  
                // Otherwise just use the passed in value
                return _connectionString; 
            }
			set { _connectionString = value; }
		}

		public ConnectorType ConnectionType
		{
			get 
            {
                if (_sapSystem != null)
                {
                    // Respect the sap system record if set.
                    string connType = GetFieldValue<string>(SAP_SYSTEM_TYPE_FIELD, string.Empty);

                    // Any value other than RFC, in any case and including an empty field, selects
                    // WebService.
                    switch (connType.ToUpperInvariant())
                    {
                        case "RFC":
                            return ConnectorType.RFC;
                        default:
                            return ConnectorType.WebService;
                    }
                }

                // Otherwise just use the passed in value
                return _connectionType; 
            }
			set { _connectionType = value; }
		}

        private Beldavia.Core.Security.ApplicationUser.ApplicationUser User
        {
            get
            {
                // The record's user takes precedence, and the record-based constructor never sets
                // _user.
                if (_sapSystem != null)
                {
                    return this._sapSystem.ApplicationUser;
                }

                return _user;
            }
        }

		public string UserId
		{
            get 
            {
                if (_sapSystem != null)
                {
                    // Respect the sap system record if set.
                    return GetFieldValue<string>(SAP_SYSTEM_USER_ID_FIELD, string.Empty);
                }

                // Otherwise just use the passed in value
                return _userID; 
            }
			set { _userID = value; }
		}

		public string Password
		{
			get 
            {
                // The stored password is decrypted with Triple DES on every read.
                if (_sapSystem != null)
                {
                    // Respect the sap system record if set.
                    SymmetricEncryption sym = new SymmetricEncryption(new System.Security.Cryptography.TripleDESCryptoServiceProvider());

                    return sym.DecryptString(GetFieldValue<string>(SAP_SYSTEM_ENCR_PASS_FIELD, string.Empty), 
                        ENCRYPTION_KEY);
                }

                // Otherwise just use the passed in value
                return _password; 
            }
			set { _password = value; }
		}

        public string URL
        {
            get { return ConnectionString; }
        }
        #endregion

        /// <summary>
        /// Retrievs the value from the specified field and does error handling as well as<br/>
        /// converting the value returned to the specified type.
        /// </summary>
        /// <typeparam name="T">The type to which to convert to value returned from Catalyst.</typeparam>
        /// <param name="field">The name of the field whose value will be retrieved.</param>
        /// <param name="valueOnDBNull">The value to return if the DB value is null.</param>
        /// <returns>Typed instance of <typeparamref name="T"/>,  <paramref name="valueOnDBNull"/> 
        /// if the type is a nullable type</returns>
        private T GetFieldValue<T>(String field, T valueOnDBNull)
        {
            // Falls back to valueOnDBNull when there is no record, no field set, or a DBNull
            // value.
            if (_sapSystem == null)
            {
                return valueOnDBNull;
            }
            else if (_sapSystem.Fields == null)
            {
                return valueOnDBNull;
            }
            else if (_sapSystem.Fields[field].Value == DBNull.Value)
            {
                return valueOnDBNull;
            }
            else
            {
                return (T)ConvertType(_sapSystem.Fields[field].Value, typeof(T));
            }
        }

        /// <summary>
        /// Converts the given value to the specified type.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="conversionType">The type to which the value is to be converted.</param>
        /// <returns>Instance of <paramref name="conversionType"/> or null if the value is null and<br/>
        /// <paramref name="conversionType"/>is a nullable type.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="conversionType"/> is null.
        /// </exception>
        private object ConvertType(object value, Type conversionType)
        {
            if (conversionType == null)
            {
                throw new ArgumentNullException();
            }

            // Convert.ChangeType cannot target Nullable<T>, so the underlying type is used
            // instead, and a null value yields null.
            if (conversionType.IsGenericType)
            {
                if (conversionType.GetGenericTypeDefinition().Equals(typeof(Nullable)) ||
                    conversionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    if (value == null)
                    {
                        return null;
                    }

                    conversionType = Nullable.GetUnderlyingType(conversionType);
                }
            }

            return Convert.ChangeType(value, conversionType);
        }
    }
}
