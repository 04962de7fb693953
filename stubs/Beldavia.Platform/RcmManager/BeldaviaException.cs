// Stand-in for the host platform's exception type (Beldavia.Core.Internals): the message given
// as a format with its arguments.
namespace Beldavia.Core.Internals
{
    public partial class BeldaviaException
    {
        public BeldaviaException(string format, params object[] args) : base(string.Format(format, args)) { }
    }
}
