// Stand-in for the host platform's query results (Beldavia.Core.DataManager.Rowset): a column
// that is a logical field gives true or false (the store keeps Y or N).
using System;
using System.Collections.Generic;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;

namespace Beldavia.Core.DataManager
{
    public partial class Rowset
    {
        private void ReadLogicalColumns(List<string> names, List<object[]> data)
        {
            for (int i = 0; i < _visible; i++)
            {
                if (!IsLogicalField(names[i])) continue;
                foreach (object[] row in data)
                    if (row[i] is string) row[i] = (string)row[i] == "Y";
            }
        }

        private static bool IsLogicalField(string id)
        {
            foreach (Family family in MetadataReader.Current.EntityFamilies)
            {
                MetadataField field = family is EntityFamily ? ((EntityFamily)family).Fields.FindItem(id) : null;
                if (field != null) return field.DataType == DataType.Logical;
            }
            return false;
        }
    }
}
