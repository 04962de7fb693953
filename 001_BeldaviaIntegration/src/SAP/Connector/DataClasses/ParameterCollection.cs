using System;
using System.Collections.Generic;
using Beldavia.Integration.SAP.Connector.DataClasses;

namespace Beldavia.Integration.SAP.Connector.Client
{
	/// <summary>
	/// The parameters of a function, or the fields of a structure, in their defined order.
	/// </summary>
	[Serializable]
	public class ParameterCollection : List<Parameter>
	{
	}
}
