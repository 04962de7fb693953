// Stand-in for the host platform's exception type (Beldavia.Core.Internals).
using System;

namespace Beldavia.Core.Internals
{
    [Serializable]
    public partial class BeldaviaException : ApplicationException
    {
        public BeldaviaException() { }
        public BeldaviaException(string message) : base(message) { }
        public BeldaviaException(string message, Exception inner) : base(message, inner) { }
    }
}
