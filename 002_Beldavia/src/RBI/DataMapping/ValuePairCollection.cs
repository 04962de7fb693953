/*
 * Ordered list of ValuePair items from one mapping query, carrying that query's catalog path for
 * error messages.
 */
using System.Collections;

namespace Beldavia.RBI.DataMapping
{
    public class ValuePairCollection : System.Collections.CollectionBase
    {
        public string QueryPath = string.Empty;
        public ValuePairCollection(string queryPath)
        {
            QueryPath = queryPath;
        }
        public void Add(ValuePair vp)
        {
            base.List.Add(vp);
        }
    }
}
