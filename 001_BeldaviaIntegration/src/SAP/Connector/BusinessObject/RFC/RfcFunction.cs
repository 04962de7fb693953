/*
 * Adapts one remote function to IFunction by holding a Function data object and an RFCWrapper. The
 * properties read and write straight through to that object. Discover, Execute and
 * ExecuteInTransaction hand it to the wrapper and replace it with the object the wrapper returns.
 * Name must be set before Discover. Every failure, including the checks made here, reaches the
 * caller as a BeldaviaException with a prefixed message.
 */
using System;
using Beldavia.Integration.SAP.Connector.DataClasses;
using Beldavia.Integration.SAP.Connector.Client;
using BeldaviaRFCWrapper;
using Beldavia.Core.Internals;

namespace Beldavia.Integration.SAP.Connector.BusinessObject.RFC
{
    public class RfcFunction : IFunction
    {
        /// <summary>
        /// Starts with an empty name; only the constructor and the wrapper's return values assign
        /// it.
        /// </summary>
        private Function _function;
        private RFCWrapper _rfcWrapper;

        public RfcFunction(RFCWrapper rfcWrapper)
        {
            _rfcWrapper = rfcWrapper;
            _function = new Function(string.Empty);
        }
          
        #region IFunction Members

        public void Discover()
        {
            try
            {
                // An empty name is rejected, and the constructor leaves it empty until Name is
                // set.
                if (null != _function && _function.Name != string.Empty) 
                {
					// Only the name is passed, so any parameters set before this call are replaced
					// by those the wrapper returns.
					_function = _rfcWrapper.DiscoverFunction(_function.Name);
                }
                else
                {
                    throw new BeldaviaException("Function not defined");
                }
            }
            catch (Exception e)
            {
                throw new BeldaviaException(string.Format("Error Discovering Function: {0}", e.Message));
            }
        }

        public void Execute()
        {
            try
            {
                if (null != _function)
                {
					// The returned object carries the results, which the OutputParameters getter
					// then exposes.
					_function = _rfcWrapper.Execute(_function);
                }
                else
                {
                    throw new BeldaviaException("Function not defined");
                }
            }
            catch (Exception e)
            {
                throw new BeldaviaException(string.Format("Error Executing Function: {0}", e.Message));
            }
        }

        public void ExecuteInTransaction()
        {
            try
            {
                if (null != _function)
                {
                    // The returned object replaces the current one, and ConnectorBL reads
                    // FunctionHandle from it after this call so it can fetch outputs after the
                    // commit.
                    _function = _rfcWrapper.ExecuteInTransaction(_function);
                }
                else
                {
                    throw new BeldaviaException("Function not defined");
                }
            }
            catch (Exception e)
            {
                throw new BeldaviaException(string.Format("Error Executing Function: {0}", e.Message));
            }
        }

        public void GetOutputParameters()
        {
            try
            {
                if (null != _function)
                {
                    // Unlike Execute, the field is not reassigned here; the wrapper is given the
                    // Function, which carries the handle set through FunctionHandle.
                    _rfcWrapper.GetOutputParameters(_function);
                }
                else
                {
                    throw new BeldaviaException("Function not defined");
                }
            }
            catch (Exception e)
            {
                throw new BeldaviaException(string.Format("Error Executing Function: {0}", e.Message));
            }
        }

        #endregion

        #region Function Properties

        public string Name
        {
            get
            {
                return _function.Name;
            }
            set
            {
                _function.Name = value;
            }
        }

        public ParameterCollection InputParameters
        {
            get
            {
                return _function.InputParameters;
            }
            set
            {
                _function.InputParameters = value;
            }
        }

        public ParameterCollection OutputParameters
        {
            get
            {
                return _function.OutputParameters;
            }
            set
            {
                _function.OutputParameters = value;
            }
        }

        /// <summary>
        /// The native handle lives on the Function, so a later RfcFunction for the same name can be
        /// pointed at an earlier execution made in a transaction.
        /// </summary>
        public IntPtr FunctionHandle
        {
            get
            {
                return _function.FunctionHandle;
            }
            set
            {
                _function.FunctionHandle = value;
            }
        }

        #endregion
    }
}
