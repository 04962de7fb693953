// Stand-in for the host platform's record fields (Beldavia.Core.DataManager.DataField): a value
// written as the field shows it.
using System;
using System.Globalization;

namespace Beldavia.Core.DataManager
{
    public partial class DataField
    {
        /// <summary>The value as text in the current culture (empty for no value).</summary>
        public string GetFormattedFieldValue(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            return Convert.ToString(ToFieldType(value, MetadataField.DataType), CultureInfo.CurrentCulture);
        }
    }
}
