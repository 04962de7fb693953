// Stand-in for the host platform's metadata (Beldavia.Core.Metadata): a field's default value,
// which a new record of its family starts with (metadata.txt: default=<value>).
namespace Beldavia.Core.Metadata
{
    public partial class MetadataField
    {
        public string DefaultValue { get; internal set; }
    }
}
