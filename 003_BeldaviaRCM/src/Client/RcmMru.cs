/*
 * Keeps a short most-recently-used list that can be stored as a Base64 string. Enqueue moves or
 * appends an item to the end and drops the oldest item from the front once Count exceeds Length.
 * Base64Mru serializes the list with BinaryFormatter, and the string constructor reads it back
 * through a binder that accepts only a few built-in types.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Beldavia.RCM.Client
{
    public class RcmMru
    {
        private ArrayList _myQ;
        private int _length = 4;

        public RcmMru()
        {
            _myQ = new ArrayList(_length);
        }

        /// <summary>
        /// Only the list is restored; Length starts again at its default of 4.
        /// </summary>
        public RcmMru(string base64)
        {
            Base64Stream stream = new Base64Stream(base64);
            BinaryFormatter binFormatter = new BinaryFormatter();
            binFormatter.Binder = new MruBinder();
            _myQ = (ArrayList) binFormatter.Deserialize(stream);
        }

        public string Base64Mru()
        {
            Base64Stream stream = new Base64Stream();
            BinaryFormatter binFormatter = new BinaryFormatter();
            binFormatter.Serialize(stream, _myQ);

            return stream.ToBase64();
        }

        /// <summary>
        /// With [a,b,c,d] and Length 4, Enqueue(b) gives [a,c,d,b]; Enqueue(e) then gives five
        /// items, so Deque drops a, leaving [c,d,b,e].
        /// </summary>
        public void Enqueue(object element)
        {
            _myQ.Remove(element);
            _myQ.Add(element);
            if (_myQ.Count > _length)
            {
                Deque();
            }
        }

        public object Deque()
        {
            // On an empty list this indexer throws ArgumentOutOfRangeException.
            object element = _myQ[0];
            _myQ.Remove(element);
            return element;
        }

        public int Count
        {
            get { return _myQ.Count; }
        }

        public int Length
        {
            get { return _length; }
            set 
            { 
                // Values of zero or less are ignored; lowering Length trims nothing until the next
                // Enqueue, which removes at most one item.
                if (value > 0)
                {
                    _length = value;
                }
            }
        }

        private sealed class MruBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // A type that cannot be resolved, or that is outside the listed set, throws
                // SerializationException and stops deserialization.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null ||
                    !(type.IsPrimitive || type == typeof(string) || type == typeof(decimal) ||
                      type == typeof(DateTime) || type == typeof(Guid) ||
                      type == typeof(ArrayList) || type == typeof(object[])))
                {
                    throw new SerializationException("Unexpected type in the MRU list: " + typeName);
                }

                return type;
            }
        }
    }

    public class Base64Stream : MemoryStream
    {
        public Base64Stream()
        {
        }

        public Base64Stream(string encoded)
            : base(Convert.FromBase64String(encoded))
        {
        }

        public string ToBase64()
        {
            // ToArray returns the whole buffer whatever the stream position.
            return Convert.ToBase64String(ToArray());
        }
    }
}
