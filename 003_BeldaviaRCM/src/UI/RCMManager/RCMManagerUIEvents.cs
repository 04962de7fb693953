/*
 * Declares two option enums, NewRecordBehavior and RCMManagerMode, each with two values and no
 * logic.
 */
using Beldavia.Data;
using Beldavia.Registry.Framework;

namespace Beldavia.RCM.UI.RCMManager
{
    public enum NewRecordBehavior
    {
        ReloadTree,
        PreserveTree
    }

    public enum RCMManagerMode
    {
        Load,
        Create
    }
}
