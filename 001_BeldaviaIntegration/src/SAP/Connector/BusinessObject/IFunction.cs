#region Using Statements

using System;
using Beldavia.Integration.SAP.Connector.Client;
using nint=System.IntPtr;

#endregion

#region SAP.Connector.BusinessObject namespace

namespace Beldavia.Integration.SAP.Connector.BusinessObject {
	/// <summary>
	/// Represents an interface for an SAP object.
	/// </summary>
	public interface IFunction {
		/// <summary>
		/// Discovers a function.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void Discover();

		/// <summary>
		/// Executes a function.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void Execute();

		/// <summary>
		/// Executes a function within a transaction.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void ExecuteInTransaction();

		/// <summary>
		/// Gets the output parameters.
		/// </summary>
		/// <exception cref="BeldaviaSAPException" />
		void GetOutputParameters();

		/// <summary>
		/// Sets and gets the function name.
		/// </summary>
		string Name {
			get;
			set;
		}

		/// <summary>
		/// Sets and gets the input parameters.
		/// </summary>
		ParameterCollection InputParameters {
			// Both parameter collections can be replaced as a whole, not only filled in.
			get;
			set;
		}

		/// <summary>
		/// Sets and gets the output parameters.
		/// </summary>
		ParameterCollection OutputParameters {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets the function handle.
		/// </summary>
		nint FunctionHandle {
			// In this file nint aliases System.IntPtr, so the handle is pointer-sized.
			// IConnector.cs aliases the same name to Int64.
			get;
			set;
		}
	}
}
#endregion
