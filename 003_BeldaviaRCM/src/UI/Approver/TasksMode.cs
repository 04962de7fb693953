using System;

namespace Beldavia.RCM.UI.Approver
{
    /// <summary>
    /// Stored as a byte, so values must stay within 0 to 255.
    /// </summary>
    public enum TasksMode : byte
    {
        /// <summary>
        /// This value indicates a mode used for classifying tasks that exist in an 
        /// analysis.
        /// </summary>
        Analysis = 0x00,

        /// <summary>
        /// Obsolete.  Do not use.
        /// </summary>
        GroupingActions,
        /// <summary>No tasks: the navigation bar is hidden.</summary>
        None
    }
}
