// Stand-in for the host platform's record events (Beldavia.Core.DataManager): the argument of
// DataRecord.RecordRefreshedAfterServerUpdate, naming the record just written.
namespace Beldavia.Core.DataManager
{
    public partial class RecordEventArgs : System.EventArgs
    {
        public RecordEventArgs(DataRecord record) { Record = record; }

        public DataRecord Record { get; private set; }
    }

    public delegate void RecordEventHandler(RecordEventArgs e);
}
