/*
 * Declares FailureRisk as an EntityWrapper subclass with only a parameterless constructor and a
 * metadata reader field, so any further behaviour it has comes from EntityWrapper.
 */
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Metadata.PropertyAttributes;
using Beldavia.Core.Validation;
using Beldavia.Core.Csla.Server;
using Beldavia.Core.Internals;
using Beldavia.Core.Validation.Validators;
using Beldavia.Core.Security.Authorization;
using Beldavia.Core.FormulaHandler;


namespace Beldavia.RBI.Common
{
    public class FailureRisk : EntityWrapper
    {
        #region Fields

        private Beldavia.Core.Metadata.MetadataReader _reader;

        #endregion

        #region Constructors

        public FailureRisk()
		{
		}

		#endregion
    }
}
