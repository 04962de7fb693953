/*
 * Bridges SAP-style function parameter collections to a generated web service proxy class through
 * reflection. Discover finds the proxy method whose name is the function name with slashes turned
 * into underscores. It then builds Parameter, Structure and Table descriptions of that method's
 * arguments and return value. Execute creates a proxy instance, applies the stored credential and
 * converts each input Parameter into a typed argument, recursing through BuildStructure and
 * BuildTable for nested objects and arrays. It then invokes the method and writes results back
 * through CopyOutputValues. Execute reads InputParameters and OutputParameters by position, so
 * Discover must have laid them out for the same service type and name.
 */
using System;
using System.Data;
using System.Reflection;
using System.Net;

using Beldavia.Core;
using Beldavia.Core.Internals;
using Beldavia.Core.Client.WebReferences;
using Beldavia.Integration.SAP.Connector.Client;
using Beldavia.Integration.SAP.Connector.DataClasses;

namespace Beldavia.Integration.SAP.Connector.BusinessObject.WebService
{
    /// <summary>
    /// Implements IFunction for one web service method: the caller sets ServiceType, Name and
    /// Credential, Discover fills the parameter collections, and Execute updates them in place.
    /// </summary>
    public class WebServiceFunction : IFunction
	{
		#region Private Memebers

		/// <summary>
		/// Generated proxy type; its assembly also decides which argument types count as structures
		/// in IsTypeDefinedInService.
		/// </summary>
		private Type _service;
		private ParameterCollection _inputParameters;
        private ParameterCollection _outputParameters;
		private IntPtr _functionHandle;
		private string _name;
		private NetworkCredential _networkCredential;
        /// <summary>
        /// Set by Discover and looked up again in Execute, so Execute does not rely on this field's
        /// earlier value.
        /// </summary>
        private MethodInfo _methodInfo;

		#endregion

		#region Public Properties

		public Type ServiceType
		{
			get { return _service; }
			set { _service = value; }
		}

		public NetworkCredential Credential
		{
			get { return _networkCredential; }
			set { _networkCredential = value; }
		}


		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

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

		public IntPtr FunctionHandle
		{
			get { return _functionHandle; }
			set { _functionHandle = value; }
		}

		#endregion


		#region Public Methods

		public void GetOutputParameters()
		{
		}

		public void Discover()
		{
            if (_service == null)
            {
                throw new BeldaviaException("Error: Service class was not found in assembly.");
            }
            // Proxy method names cannot hold slashes, so a name such as "/XY/READ" is looked up as
            // "_XY_READ"; overloads with that name would make GetMethod throw
            // AmbiguousMatchException.
            _methodInfo = _service.GetMethod(_name.Replace("/", "_"));
			if (_methodInfo != null)
			{
				ParameterInfo[] MethodParams = _methodInfo.GetParameters();
                // Both collections are rebuilt from scratch, so calling Discover again discards
                // any values set earlier.
                _outputParameters = new ParameterCollection();
                _inputParameters = new ParameterCollection();
                for (int i = 0; i < MethodParams.Length; i++)
				{
                    // One Parameter is built per argument; a ref argument lands in both
                    // collections as the same object, so values copied back after Execute also
                    // show in InputParameters.
                    Parameter p = BuildParameter(MethodParams[i]);
                    if (IsInputParam(MethodParams[i]))
                    {
                        _inputParameters.Add(p);
                    }
                    if (IsOutputParam(MethodParams[i]))
                    {
                        _outputParameters.Add(p);
                    }
				}
                
                // The return value is appended after all out and ref arguments, which is why
                // Execute copies the returned object into the last output slot.
                if (_methodInfo.ReturnType != null && !_methodInfo.ReturnType.Equals(typeof(void)))
                {
                    _outputParameters.Add(BuildParameter(_methodInfo.ReturnParameter));
				}
			}
			else
			{
                throw new BeldaviaException("Error: Method was not found in assembly.");
			}
		}

		/// <summary>
		/// Delegates to Execute; no transaction handling is added at this level.
		/// </summary>
		public void ExecuteInTransaction()
		{
			this.Execute();
		}

        public void Execute()
        {
            // A new proxy instance per call; nothing about the proxy is kept between executions.
            object obj = Activator.CreateInstance(_service);

            // The service type must expose a writable Credentials property; the stored credential,
            // which may be null, is assigned before the call.
            System.Reflection.PropertyInfo pi = _service.GetProperty("Credentials");

            pi.SetValue(obj, _networkCredential, null);

            _methodInfo = _service.GetMethod(_name.Replace('/', '_'));

            if (_methodInfo != null)
            {
                ParameterInfo[] m_Params = _methodInfo.GetParameters();
                // Slots whose input Value is null stay null, and Invoke passes them as the default
                // value for value-type arguments.
                object[] MethodParams = new object[m_Params.Length];

                for (int i = 0; i < m_Params.Length; i++)
                {
                    // InputParameters is indexed by the method's parameter position; this works
                    // because IsInputParam accepts every parameter, so Discover adds one input per
                    // argument in order.
                    if (InputParameters[i].Value != null)
                    {
                        switch (InputParameters[i].ParamType)
                        {
                            // Char.Parse needs exactly one character, so empty or longer text
                            // throws here, outside the try block below.
                            case DataTypes.Char:
                                MethodParams.SetValue(Char.Parse(InputParameters[i].Value.ToString()), i);
                                break;
                            // Time, I4 and I2 all become Int32, with empty text sent as 0, e.g. ""
                            // gives 0 and "42" gives 42.
                            case DataTypes.Time:
                            case DataTypes.I4:
                            case DataTypes.I2:
                                if (InputParameters[i].Value.ToString() != string.Empty)
                                {
                                    MethodParams.SetValue(Int32.Parse(InputParameters[i].Value.ToString()), i);
                                }
                                else
                                {
                                    MethodParams.SetValue(Int32.Parse("0"), i);
                                }
                                break;
                            case DataTypes.Float:
                                if (InputParameters[i].Value.ToString() != string.Empty)
                                {
                                    MethodParams.SetValue(Single.Parse(InputParameters[i].Value.ToString()), i);
                                }
                                else
                                {
                                    MethodParams.SetValue(Single.Parse("0"), i);
                                }
                                break;
                            // Numeric text is parsed as Byte, so only values from 0 to 255
                            // convert.
                            case DataTypes.Numeric:
                                MethodParams.SetValue(Byte.Parse(InputParameters[i].Value.ToString()), i);
                                break;
                            // DeriveDataType tags bool arguments as Integer, so the text goes
                            // through Boolean.Parse, e.g. "True" or "false"; empty text becomes
                            // false.
                            case DataTypes.Integer:
                                if (InputParameters[i].Value.ToString() != string.Empty)
                                {
                                    MethodParams.SetValue(Boolean.Parse(InputParameters[i].Value.ToString()), i);
                                }
                                else
                                {
                                    MethodParams.SetValue(false, i);
                                }
                                break;
                            // Currency covers decimal and Int64 arguments; the text is converted
                            // to the argument's unwrapped type, with empty text treated as "0".
                            case DataTypes.Currency:
                                if (InputParameters[i].Value.ToString() != string.Empty)
                                {
                                    MethodParams.SetValue(Convert.ChangeType(InputParameters[i].Value.ToString(), GetNonElementType(m_Params[i].ParameterType, 0)), i);
                                }
                                else
                                {
                                    MethodParams.SetValue(Convert.ChangeType("0", GetNonElementType(m_Params[i].ParameterType, 0)), i);
                                }
                                break;
                            // Structure and Table parameters are rebuilt as instances of the
                            // proxy's own types from their nested Parameter trees.
                            case DataTypes.Structure:
                                Structure argStructure = (Structure)InputParameters[i];

                                MethodParams.SetValue(BuildStructure(argStructure, m_Params[i].ParameterType), i);

                                break;
                            case DataTypes.Table:
                                Table argTable = (Table)InputParameters[i];

                                MethodParams.SetValue(BuildTable(argTable, m_Params[i].ParameterType), i);
                                break;
                            // Remaining kinds, such as String and Date, go through
                            // Convert.ChangeType to the argument type with any array or by-ref
                            // wrapper removed.
                            default:
                                MethodParams.SetValue(Convert.ChangeType(InputParameters[i].Value.ToString(), GetNonElementType(m_Params[i].ParameterType, 0)), i);
                                break;
                        }
                    }
                }

                try
                {
                    // Invoke writes out and ref results back into MethodParams, which the loop
                    // below reads.
                    object returnedObj = _methodInfo.Invoke(obj, MethodParams);

                    if (returnedObj != null)
                    {
                        // A null return, including from a void method, leaves the last output
                        // parameter unchanged.
                        CopyOutputValues(_outputParameters[_outputParameters.Count - 1], returnedObj);
                    }

                    //Any user changes to 'in_out' parameters will not get sent back from
                    //the web service; so copy the in_out parameters back to the resulting
                    //function object as well to have proper in_out parameter values in case
                    //a user wants to retrieve the output parameters
                    int outIndex = 0;
                    // outIndex walks OutputParameters in the order Discover added them, so out and
                    // ref arguments fill the leading slots and the return value stays last.
                    for (int i = 0; i < m_Params.Length; i++)
                    {
                        if (IsOutputParam(m_Params[i]))
                        {
                            CopyOutputValues(_outputParameters[outIndex++], MethodParams.GetValue(i));
                        }
                    }
                }
                catch (Exception e)
                {
                    // Invoke wraps exceptions thrown by the service in TargetInvocationException,
                    // so the inner exception passed on is usually the service's own error.
                    throw new BeldaviaException(e.Message, e.InnerException);
                }
            }
            else
            {
                throw new BeldaviaException("Error: Method was not found in assembly.");
            }

        }

        /// <summary>
        /// Copies a proxy result into an existing Parameter tree: tables are refilled row by row
        /// from an object array, structures field by field from the object's properties, and
        /// anything else is stored as is.
        /// </summary>
        private void CopyOutputValues(Parameter currParam, object currValue)
        {
            switch (currParam.ParamType)
            {
                case DataTypes.Table:
                    Table currTable = (Table)currParam;

                    object[] arValues = (object[])currValue;

                    int maxTableRecords = 0;

                    if (arValues != null)
                    {
                        maxTableRecords = arValues.Length;
                    }

                    // Rows are cleared first so repeated calls replace rather than append; a null
                    // array yields an empty table.
                    currTable.Rows.Clear();

                    for (int i = 0; i < maxTableRecords; i++)
                    {
                        Row r = new Row();

                        // Each row gets its own copy of the row definition so rows never share
                        // Parameter objects.
                        r.Columns = CopyRowDefinition(currTable.RowDefinition);

                        //Now wire up the columns, pulling data from the corresponding
                        //property of the object.
                        PropertyInfo[] arProps = arValues.GetValue(i).GetType().GetProperties();

                        // Properties are paired with columns by position, not by name, relying on
                        // the row definition having been built by BuildProperties from the same
                        // type's GetProperties list.
                        for (int j = 0; j < arProps.Length; j++)
                        {
                            PropertyInfo pi = (PropertyInfo)arProps.GetValue(j);

                            if (r.Columns.Properties[j].ParamType == DataTypes.Structure)
                            {
                                CopyOutputValues(r.Columns.Properties[j], pi.GetValue(arValues[i], null));
                            }
                            else if (r.Columns.Properties[j].ParamType == DataTypes.Table)
                            {
                                CopyOutputValues(r.Columns.Properties[j], arValues[i]);
                            }
                            else
                            {
                                r.Columns.Properties[j].Value = pi.GetValue(arValues[i], null);
                            }
                        }

                        currTable.Rows.Add(r);
                    }
                    break;
                case DataTypes.Structure:
                    Structure currStruct = (Structure)currParam;

                    //Now wire up the parameters, pulling data from the corresponding
                    //property of the object.
                    PropertyInfo[] structProps = currValue.GetType().GetProperties();

                    // Same positional pairing as for tables: the j-th property of the returned
                    // object fills the j-th property of the Structure.
                    for (int j = 0; j < structProps.Length; j++)
                    {
                        PropertyInfo pi = (PropertyInfo)structProps.GetValue(j);

                        if (currStruct.Properties[j].ParamType == DataTypes.Structure || 
                            currStruct.Properties[j].ParamType == DataTypes.Table)
                        {
                            CopyOutputValues(currStruct.Properties[j], pi.GetValue(currValue, null));
                        }
                        else
                        {
                            currStruct.Properties[j].Value = pi.GetValue(currValue, null);
                        }
                    }

                    break;
                default:
                    currParam.Value = currValue;
                    break;
            }

        }

		/// <summary>
		/// Turns a Table parameter into a typed array of the proxy's row type, e.g. three rows and
		/// an Item[] argument give an Item[3] with each element filled by BuildStructure.
		/// </summary>
		private object BuildTable(Table currTable, Type paramType)
		{
			//Check for a .net object inside an array.
			paramType = GetNonElementType(paramType, 0);

            Array arTable = Array.CreateInstance(paramType, currTable.Rows.Count);

			for (int j = 0; j < currTable.Rows.Count; j++)
			{
				arTable.SetValue(BuildStructure(currTable.Rows[j].Columns, paramType), j);
			}

			return arTable;
		}

		private object BuildStructure(Structure currStruct, Type paramType)
		{
			// The target type needs a public parameterless constructor for
			// Activator.CreateInstance.
			object userDefinedObj = Activator.CreateInstance(paramType);

			PropertyInfo[] objProps = paramType.GetProperties();

			// Matching is by name; object properties with no same-named Parameter keep their
			// defaults, and the first name match ends the inner search.
			for (int j = 0; j < objProps.Length; j++)
			{
				for (int k = 0; k < currStruct.Properties.Count; k++)
				{
					if (objProps[j].Name == currStruct.Properties[k].Name)
					{
						if (currStruct.Properties[k].ParamType == DataTypes.Table)
						{
							objProps[j].SetValue(userDefinedObj, 
								BuildTable((Table)currStruct.Properties[k], objProps[j].PropertyType), null);

							break;
						}
						else if (currStruct.Properties[k].ParamType == DataTypes.Structure)
						{
							objProps[j].SetValue(userDefinedObj, 
								BuildStructure((Structure)currStruct.Properties[k], objProps[j].PropertyType), null);

							break;
						}
						else
						{
							// A null Value leaves the property at its default instead of assigning
							// null.
							if (currStruct.Properties[k].Value == null)
							{
								break;
							}
							// The raw value is tried first, then its string form; if both fail the
							// property keeps its default and the error is ignored.
							try
							{
								objProps[j].SetValue(userDefinedObj, currStruct.Properties[k].Value, null);
							}
							catch
							{
								try
								{
									objProps[j].SetValue(userDefinedObj, currStruct.Properties[k].Value.ToString(), null);
								}
								catch
								{
									//Just doing this to avoid SAP errors because 
									//of a possible invalid key.
								}
							}

							break;
						}
					}
				}
			}

			return userDefinedObj;
		}

		/// <summary>
		/// Strips array, by-ref and pointer wrappers until a plain type remains, e.g. Item[] and
		/// ref Item[] both give Item.
		/// </summary>
		private Type GetNonElementType(Type t, int currentDepth)
		{
			const int maxDepth = 20;

			if (currentDepth > maxDepth)
			{
				throw new BeldaviaException("Unable to locate non-element type. " +
					"Type " + t.FullName + " not supported.");
			}

			Type ret;

			if (t.HasElementType)
			{
				ret = GetNonElementType(t.GetElementType(), currentDepth++);
			}
			else
			{
				ret = t;
			}

			return ret;
		}

		/// <summary>
		/// Returns the service assembly's type with the same full name as the unwrapped t, or null
		/// when t comes from elsewhere, such as a framework type.
		/// </summary>
		private Type IsTypeDefinedInService(Type t)
		{
			if (t.HasElementType)
			{
				t = GetNonElementType(t, 0);
			}

			return _service.Assembly.GetType(t.FullName);
		}

		/// <summary>
		/// Array checks come first, so an array of a proxy type is a Table rather than a Structure;
		/// unmatched types fall back to String.
		/// </summary>
		private DataTypes DeriveDataType(Type paramType)
		{
			if (paramType.IsArray || paramType.Equals(typeof(Array)) || paramType.HasElementType)
			{
				return DataTypes.Table;
			}
			else if (IsTypeDefinedInService(paramType) != null)
			{
				return DataTypes.Structure;
			}
			else if (paramType.Equals(typeof(String)) || paramType.Equals(typeof(char)))
			{
				return DataTypes.String;
			}
			else if (paramType.Equals(typeof(Int32)))
			{
				return DataTypes.I4;
			}
			else if (paramType.Equals(typeof(bool)))
			{
				return DataTypes.Integer;
			}
			else if (paramType.Equals(typeof(Single)))
			{
				return DataTypes.Float;
			}
			else if (paramType.Equals(typeof(decimal)))
			{
				// Both decimal and Int64 become Currency, which Execute converts back to the
				// argument's own type.
				return DataTypes.Currency;
			}
			else if (paramType.Equals(typeof(Int64)))
			{
				return DataTypes.Currency;
			}
			else if (paramType.Equals(typeof(DateTime)))
			{
				return DataTypes.Date;
			}

			return DataTypes.String;
		}

		/// <summary>
		/// An out argument's ParameterType is also by-ref, so this is true for every parameter.
		/// </summary>
		private bool IsInputParam(ParameterInfo p)
		{
            return p.ParameterType.IsByRef || !p.IsOut;
		}

        /// <summary>
        /// True for out and ref arguments, which are therefore both input and output.
        /// </summary>
        private bool IsOutputParam(ParameterInfo p)
		{
			return p.IsOut || p.ParameterType.IsByRef;
		}

        /// <summary>
        /// Builds one Parameter per public property of the unwrapped type, in GetProperties order,
        /// recursing through BuildParameter for nested structures and tables.
        /// </summary>
        private Parameter[] BuildProperties(Type paramType)
		{
			if (paramType.HasElementType)
			{
				paramType = GetNonElementType(paramType, 0);
			}

			PropertyInfo[] arObjDefinition = paramType.GetProperties();

            Parameter[] arProperties = new Parameter[arObjDefinition.Length];

			for (int i = 0; i < arObjDefinition.Length; i++)
			{
				arProperties[i] = BuildParameter(arObjDefinition[i]);
			}

			return arProperties;
		}

        /// <summary>
        /// Deep-copies a row definition, recursing into nested structures; a Table property inside
        /// a row throws.
        /// </summary>
        private Structure CopyRowDefinition(Structure rowDefinition)
        {
            Structure copy = new Structure();

            copy.Name = rowDefinition.Name;
            copy.ParamType = rowDefinition.ParamType;
            copy.Value = rowDefinition.Value;

            for (int i = 0; i < rowDefinition.Properties.Count; i++)
            {
                Parameter addToStructure = null;

                if (rowDefinition.Properties[i].ParamType == DataTypes.Structure)
                {
                    addToStructure = CopyRowDefinition((Structure)rowDefinition.Properties[i]);
                }
                else if (rowDefinition.Properties[i].ParamType == DataTypes.Table)
                {
                    throw new BeldaviaException("Error: TABLE is not a valid Property Type!");
                }
                else
                {
                    addToStructure = new Parameter();

                    addToStructure.Name = rowDefinition.Properties[i].Name;
                    addToStructure.ParamType = rowDefinition.Properties[i].ParamType;
                    addToStructure.Value = rowDefinition.Properties[i].Value;
                }

                if (addToStructure != null)
                {
                    copy.Properties.Add(addToStructure);
                }
            }

            return copy;
        }

		/// <summary>
		/// Describes one table row as a Structure named after the element type, e.g. Item[] gives a
		/// row definition named "Item".
		/// </summary>
		private Structure BuildRowDefinition(Type paramType)
		{
			//Check for a .net object inside an array.
			if (paramType.HasElementType)
			{
				paramType = GetNonElementType(paramType, 0);
			}

			Structure rowDefinition = new Structure();

			rowDefinition.Name = paramType.Name;
			rowDefinition.ParamType = DataTypes.Structure;
			rowDefinition.Properties.AddRange(BuildProperties(paramType));

			return rowDefinition;
		}

		/// <summary>
		/// A method's return parameter has no name, so its Parameter takes the function name
		/// instead.
		/// </summary>
		private Parameter BuildParameter(ParameterInfo currParameter)
		{
			DataTypes paramType = DeriveDataType(currParameter.ParameterType);

			string fieldName = currParameter.Name;

			if (fieldName == null || fieldName == string.Empty)
			{
				fieldName = _name;
			}

			switch (paramType)
			{
				case DataTypes.Table:
					Table returnTable = new Table();

					returnTable.Name = fieldName;
					returnTable.ParamType = paramType;
					// Value starts as an empty string for every kind of Parameter built here.
					returnTable.Value = String.Empty;

					returnTable.RowDefinition = BuildRowDefinition(currParameter.ParameterType);
					return returnTable;
				case DataTypes.Structure:
					Structure returnStructure = new Structure();

					returnStructure.Name = fieldName;
					returnStructure.ParamType = paramType;
					returnStructure.Value = String.Empty;

					returnStructure.Properties.AddRange(BuildProperties(currParameter.ParameterType));

					return returnStructure;
			}

			Parameter returnParameter = new Parameter();

			returnParameter.Name = fieldName;
			returnParameter.ParamType = paramType;
			returnParameter.Value = String.Empty;

			return returnParameter;
		}

		/// <summary>
		/// Same as the ParameterInfo overload, but for properties of proxy types when building
		/// structure fields and row columns.
		/// </summary>
		private Parameter BuildParameter(PropertyInfo currParameter)
		{
			DataTypes paramType = DeriveDataType(currParameter.PropertyType);

			string fieldName = currParameter.Name;

			if (fieldName == string.Empty)
			{
				fieldName = _name;
			}

			switch (paramType)
			{
				case DataTypes.Table:
					Table returnTable = new Table();

					returnTable.Name = fieldName;
					returnTable.ParamType = paramType;
					returnTable.Value = String.Empty;

					returnTable.RowDefinition = BuildRowDefinition(currParameter.PropertyType);
					return returnTable;
				case DataTypes.Structure:
					Structure returnStructure = new Structure();

					returnStructure.Name = fieldName;
					returnStructure.ParamType = paramType;
					returnStructure.Value = String.Empty;

					returnStructure.Properties.AddRange(BuildProperties(currParameter.PropertyType));

					return returnStructure;
			}

			Parameter returnParameter = new Parameter();

			returnParameter.Name = fieldName;
			returnParameter.ParamType = paramType;
			returnParameter.Value = String.Empty;

			return returnParameter;
		}

		#endregion
	}
}
