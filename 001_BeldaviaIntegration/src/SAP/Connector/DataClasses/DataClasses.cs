using System;
using System.Collections.Generic;
using Beldavia.Integration.SAP.Connector.Client;

namespace Beldavia.Integration.SAP.Connector.DataClasses
{
	/// <summary>
	/// How the connector reaches SAP: through the RFC library or through a SOAP web service.
	/// </summary>
	[Serializable]
	public enum ConnectorType
	{
		RFC,
		WebService
	}

	/// <summary>
	/// The SAP data type of a parameter, a structure field or a table column.
	/// </summary>
	[Serializable]
	public enum DataTypes
	{
		String,
		Char,
		Time,
		I4,
		I2,
		Float,
		Numeric,
		Integer,
		Currency,
		Date,
		Structure,
		Table
	}

	/// <summary>
	/// A named value passed to or returned from a SAP function.
	/// </summary>
	[Serializable]
	public class Parameter
	{
		public string Name { get; set; }
		public DataTypes ParamType { get; set; }
		public object Value { get; set; }
	}

	/// <summary>
	/// A parameter made of named fields.
	/// </summary>
	[Serializable]
	public class Structure : Parameter
	{
		private ParameterCollection _properties = new ParameterCollection();

		public Structure()
		{
			ParamType = DataTypes.Structure;
		}

		public ParameterCollection Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}
	}

	/// <summary>
	/// One row of a table; its columns are the fields of a structure.
	/// </summary>
	[Serializable]
	public class Row
	{
		public Structure Columns { get; set; }
	}

	/// <summary>
	/// A parameter holding rows that all follow the row definition.
	/// </summary>
	[Serializable]
	public class Table : Parameter
	{
		private List<Row> _rows = new List<Row>();

		public Table()
		{
			ParamType = DataTypes.Table;
		}

		public Structure RowDefinition { get; set; }

		public List<Row> Rows
		{
			get { return _rows; }
			set { _rows = value; }
		}
	}

	/// <summary>
	/// A SAP function: its name, its input and output parameters and, once it has run inside a
	/// transaction, the handle under which its outputs are fetched.
	/// </summary>
	[Serializable]
	public class Function
	{
		private ParameterCollection _inputParameters = new ParameterCollection();
		private ParameterCollection _outputParameters = new ParameterCollection();

		public Function()
			: this(string.Empty)
		{
		}

		public Function(string name)
		{
			Name = name;
		}

		public string Name { get; set; }

		public ParameterCollection InputParameters
		{
			get { return _inputParameters; }
			set { _inputParameters = value; }
		}

		public ParameterCollection OutputParameters
		{
			get { return _outputParameters; }
			set { _outputParameters = value; }
		}

		public IntPtr FunctionHandle { get; set; }
	}
}
