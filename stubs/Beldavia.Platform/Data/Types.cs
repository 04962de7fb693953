// Stand-in for the host platform's records-layer enumerations (Beldavia.Core.Internals.DataType,
// Beldavia.Core.DataManager.RowsetMode/UpdateMode/RelationshipProperty/MI and
// Beldavia.Core.DataManager.DataClasses.EntityDeleteAction). The parts spell several members in
// more than one way; every spelling is here. The store behaves alike for all rowset and update modes.
namespace Beldavia.Core.Internals
{
    /// <summary>Data types of fields and command parameters.</summary>
    public enum DataType
    {
        String, Character, Text, Code,
        Double, Numeric, Number, Decimal,
        Integer, Long, LongInteger,
        Logical, Boolean,
        DateTime, DateTimeTz, Date
    }
}

namespace Beldavia.Core.DataManager
{
    public enum RowsetMode
    {
        Normal, ReadOnly, Disconnected, Dynamic, Fill, ForwardOnlyReadOnly, Full, Insertable,
        IsolatedReadOnly, KeysOnly, LazyLoadFalse, Live, MetaWithoutBlob, MultipleRowsets, NonForwardOnly,
        NonScrolling, Nonscrollable, OpenForUpdate, Pageable, Query, ROW_OBJECT_INDEPENDENT_ROWSET,
        ReturnAllRowsets, Scroll, Scrollable, ServerSide, Single, Static, View, BackwardCompatibility
    }

    public enum UpdateMode
    {
        Normal, Default, Complete, Detailed, Full, GenerateKey, Immediate, Save, Strict, SuppressErrors
    }

    /// <summary>What a relationship is matched on in RelationshipCollection.Find.</summary>
    public enum RelationshipProperty
    {
        RelationshipFamilyName, RelationshipFamilyID, RelationshipFamily, Family, FamilyID, FamilyId,
        RELATIONSHIP_ID, RELATIONSHIP_FAMILY_KEY, DefinitionKey, RelationshipDefID,
        SuccessorFamilyID, PredecessorID
    }

    /// <summary>Parameter types named after the kind of value they carry.</summary>
    public static partial class MI
    {
        public const Beldavia.Core.Internals.DataType Key = Beldavia.Core.Internals.DataType.LongInteger;
    }
}

namespace Beldavia.Core.DataManager.DataClasses
{
    /// <summary>How a record marked for delete goes: every action deletes the record and its links.</summary>
    public enum EntityDeleteAction
    {
        Delete, ArchiveThenDelete, Cascade, CascadeAll, DeleteRelationships, DeleteWithRelationshipsAndPredecessors
    }
}
