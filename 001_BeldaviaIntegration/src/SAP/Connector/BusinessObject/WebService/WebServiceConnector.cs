using Beldavia.Core.Internals;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Beldavia.Core;
using Microsoft.CSharp;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using System.Web.Services.Description;
using System.Web.Services;

namespace Beldavia.Integration.SAP.Connector.BusinessObject.WebService
{
	/// <summary>
	/// Calls SOAP services through a proxy compiled at runtime from the WSDL at the connection
	/// string URL. Proxies are cached per connection string for the life of this instance.
	/// </summary>
	public class WebServiceConnector : IConnector
	{
		private Assembly _serviceAssembly;
		private Type _serviceType;
		private NetworkCredential _networkCredentials;
		private Hashtable _assemblies;
		private Hashtable _serviceNames;

		private string _connectionString = String.Empty;

		#region Constructors
		
		public WebServiceConnector()
		{
			_assemblies = new Hashtable();
			_serviceNames = new Hashtable();
		}

		#endregion

		#region IConnection Members

		/// <summary>
		/// On a cached connection string, Connect sends no request, so the credentials are checked
		/// only on the first connect.
		/// </summary>
		public void TestConnection(string userId, string password)
		{
			Connect(userId, password);
		}

		public void Connect(string userId, string password)
		{
			// Check to see if this is the first time this particular connection has been
			// made.  The reason we do this is because when first creating the service, the assembly
			// and identity have to be externally discovered, i.e. you have to call services on the
			// server.  However subsequent calls (for the same connection) can use the same assembly and type
			// that was discovered previously

			// Since we have not created an assembly or identity for this session, we do it here
			if (_assemblies[_connectionString] == null)
			{
				Stream serviceDescriptionStream;
				// Built outside the try blocks, so a malformed connection string throws
				// UriFormatException rather than a BeldaviaException.
				Uri serviceUrl = new Uri(_connectionString);

				_networkCredentials = new NetworkCredential(userId, password);

				_networkCredentials.UserName = userId;
				_networkCredentials.Password = password;

				// If this is our first time using this particular connection, then we need to go
				// get all of the WSD schema information and discover the assembly.
				try
				{
					WebRequest serviceDescriptionRequest = WebRequest.Create(serviceUrl);
					serviceDescriptionRequest.Credentials = _networkCredentials;
					serviceDescriptionStream = serviceDescriptionRequest.GetResponse().GetResponseStream();
				}
				catch (Exception e)
				{
					throw new BeldaviaException(string.Format("Error Getting WSDL: {0}", e.ToString()));
				}

				try
				{
					ServiceDescription serviceDescription = ServiceDescription.Read(serviceDescriptionStream);
					// Only the first service in the WSDL is used. A WSDL without services fails
					// here and is reported as Error Creating Assembly.
					string serviceName = serviceDescription.Services[0].Name;
					ServiceDescriptionImporter serviceDescriptionImporter = new ServiceDescriptionImporter();

					serviceDescriptionImporter.AddServiceDescription(serviceDescription, String.Empty, String.Empty);
					serviceDescriptionImporter.ProtocolName = "Soap";
					serviceDescriptionImporter.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;

					// Discover other imports
					ParseServiceDescriptionImports(serviceDescription);

					// The namespace has no name, so the generated types are top level and GetType
					// below finds them by the bare service name.
					CodeNamespace serviceNamespace = new CodeNamespace();
					CodeCompileUnit serviceCodeCompileUnit = new CodeCompileUnit();

					serviceCodeCompileUnit.Namespaces.Add(serviceNamespace);
					ServiceDescriptionImportWarnings serviceDescriptionImportWarnings = serviceDescriptionImporter.Import(serviceNamespace, serviceCodeCompileUnit);

					// Any import warning aborts. The exception is caught below and rewrapped as
					// Error Creating Assembly.
					if (serviceDescriptionImportWarnings == 0)
					{
						StringWriter stringWriter = new StringWriter(CultureInfo.CurrentCulture);
						CSharpCodeProvider codeProvider = new CSharpCodeProvider();
						codeProvider.GenerateCodeFromNamespace(serviceNamespace, stringWriter, new CodeGeneratorOptions());

						string[] assemblies = { "System.Web.Services.dll", "System.Xml.dll" };
						CompilerParameters parameters = new CompilerParameters(assemblies);
						parameters.GenerateExecutable = false;
						parameters.GenerateInMemory = true;
						parameters.TreatWarningsAsErrors = false;
						parameters.WarningLevel = 4;

						CompilerResults results = new CompilerResults(new TempFileCollection());
						results = codeProvider.CompileAssemblyFromDom(parameters, serviceCodeCompileUnit);

						// Setup the proxy class.
						Assembly proxyAssembly = results.CompiledAssembly;
						// GetType returns null when no generated type matches. _serviceType is
						// then null and no error is raised here.
						_serviceType = proxyAssembly.GetType(serviceName.Replace("_-", "_"));
						_serviceAssembly = proxyAssembly;

						// Now that we have the objects, lets store them in a hashtable
						_assemblies.Add(_connectionString, _serviceAssembly);
						_serviceNames.Add(_connectionString, serviceName);

					}
					else
					{
						throw new BeldaviaException(string.Format("WSDL import returned warnings: {0}", serviceDescriptionImportWarnings));
					}
				}
				catch (Exception e)
				{
					throw new BeldaviaException(string.Format("Error Creating Assembly: {0}", e.ToString()));
				}
			}
			else // Otherwise, use the existing type and assembly
			{
				Assembly proxyAssembly = (Assembly)_assemblies[_connectionString];
				string serviceName = (string)_serviceNames[_connectionString];

				_serviceType = proxyAssembly.GetType(serviceName.Replace("_-", "_"));
				_serviceAssembly = proxyAssembly;
				// Disconnect cleared the credentials; the functions created now call the service with them.
				_networkCredentials = new NetworkCredential(userId, password);
			}
		}

		/// <summary>
		/// Must run after AddServiceDescription, which puts the description in the importer's
		/// collection. Imported documents join that same collection, so Import sees them. Uses
		/// _networkCredentials, which Connect sets earlier.
		/// </summary>
		private void ParseServiceDescriptionImports(ServiceDescription serviceDescription)
		{
			foreach (Import import in serviceDescription.Imports)
			{
				ParseImport(import, serviceDescription);
			}
		}

		private void ParseImport(Import import, ServiceDescription serviceDescription)
		{
			WebRequest importWebRequest = WebRequest.Create(import.Location);
			importWebRequest.Credentials = _networkCredentials;
			Stream serviceDescriptionStream = importWebRequest.GetResponse().GetResponseStream();
			ServiceDescription importedserviceDescription = ServiceDescription.Read(serviceDescriptionStream);

			if (serviceDescription.ServiceDescriptions != null)
			{
				serviceDescription.ServiceDescriptions.Add(importedserviceDescription);
			}

			// Nested imports are followed recursively, and a location is fetched every time it is
			// referenced.
			foreach (Import tempImport in importedserviceDescription.Imports)
			{
				ParseImport(tempImport, serviceDescription);
			}
		}

		/// <summary>
		/// Both transaction calls are no-ops. ExecuteFunctionsInTransaction therefore runs each
		/// call with no surrounding transaction on this connector.
		/// </summary>
		public void StartTransaction()
		{
			// Do nothing
		}

		public void CommitTransaction()
		{
			// Do nothing
		}

		/// <summary>
		/// Clears only the active proxy and credentials. The cached assemblies stay, so the next
		/// Connect reuses them.
		/// </summary>
		public void Disconnect()
		{
			_serviceAssembly = null;
			_serviceType = null;
			_networkCredentials = null;
		}

		/// <summary>
		/// Call after Connect. After Disconnect, the function gets a null service type and null
		/// credentials.
		/// </summary>
		public IFunction CreateFunction(string functionName)
		{
			return new WebServiceFunction()
			{
				ServiceType = _serviceType,
				Credential = _networkCredentials,
				Name = functionName
			};
		}

		#endregion

		#region IConnection Properties

		public ConnectorType ConnectionType
		{
			get
			{
				return ConnectorType.WebService;
			}
		}

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		#endregion

	}
}
