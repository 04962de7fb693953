/*
 * Pairs a target field ID with the value read from one mapping query column.
 */
namespace Beldavia.RBI.DataMapping
{
    public class ValuePair
    {
        public string FieldID;
        public object Value;

        public ValuePair(string fieldID, object val)
        {
            FieldID = fieldID;
            Value = val;
        }

    }
}
