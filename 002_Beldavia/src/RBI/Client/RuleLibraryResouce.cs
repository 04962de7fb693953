/*
 * Maps rule resource enum members to localized strings and images from the client Resources.
 * GetString returns an empty string and GetIcon returns null for any member without a case, so
 * callers get a value rather than an exception for unmapped names.
 */
using System.Drawing;

using Beldavia.RBI.Client.Properties;

namespace Beldavia.RBI.Client
{
    public class RuleLibraryResouce
    {
        /// <summary>
        /// Most names map to the resource of the same name; RETURN_LINK maps to OPEN_ASSET_VIEW and
        /// RETURN_LINK_MANAGERECOMM to MANAGE_RECOMM. A new enum member needs its own case here or
        /// it yields an empty string.
        /// </summary>
        public static string GetString(RuleResourceName nm)
        {
            switch (nm)
            {
                case RuleResourceName.RETURN_LINK:
                    return Resources.OPEN_ASSET_VIEW;
                case RuleResourceName.SHOW_TASK_LINK:
                    return Resources.SHOW_TASK_LINK;
                case RuleResourceName.LINK_TO_TASK:
                    return Resources.LINK_TO_TASK;
                case RuleResourceName.UNLINK_TO_TASK:
                    return Resources.UNLINK_TO_TASK;
                case RuleResourceName.CREATE_WMI:
                    return Resources.CREATE_WMI;
                case RuleResourceName.PROMOTE_TO_ASM:
                    return Resources.PROMOTE_TO_ASM;
                case RuleResourceName.RETURN_LINK_MANAGERECOMM:
                    {
                        return Resources.MANAGE_RECOMM;
                    }
                case RuleResourceName.TASK_LINK_EXISTING_HEADER:
                    {
                        return Resources.TASK_LINK_EXISTING_HEADER;
                    }
                case RuleResourceName.TASK_LINK_EXISTING_MESSAGE:
                    {
                        return Resources.TASK_LINK_EXISTING_MESSAGE;
                    }
                case RuleResourceName.TASK_UNLINK_EXISTING_HEADER:
                    {
                        return Resources.TASK_UNLINK_EXISTING_HEADER;
                    }
                case RuleResourceName.TASK_UNLINK_EXISTING_MESSAGE:
                    {
                        return Resources.TASK_UNLINK_EXISTING_MESSAGE;
                    }
                case RuleResourceName.TASKLINKING_OVERWRITE_HEADER:
                    {
                        return Resources.TASKLINKING_OVERWRITE_HEADER;
                    }
                case RuleResourceName.TASKLINKING_OVERWRITE_MESSAGE:
                    {
                        return Resources.TASKLINKING_OVERWRITE_MESSAGE;
                    }
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Icon members map to image resources with different names, for example CREATE_WMI_ICON to
        /// insertNewTaskIcon; unmapped members return null, so callers that draw the image must
        /// allow for it.
        /// </summary>
        public static Image GetIcon(RuleResourceIcon ic)
        {
            switch (ic)
            {
                case RuleResourceIcon.RETURN_LINK_ICON:
                    return Resources.returnIcon;
                case RuleResourceIcon.SHOW_TASK_LINK_ICON:
                    return Resources.taskIcon;
                case RuleResourceIcon.LINK_TO_TASK_ICON:
                    return Resources.linkTaskIcon;
                case RuleResourceIcon.UNLINK_TO_TASK_ICON:
                    return Resources.unlinkTaskIcon;
                case RuleResourceIcon.CREATE_WMI_ICON:
                    return Resources.insertNewTaskIcon;
                case RuleResourceIcon.PROMOTE_TO_ASM_ICON:
                    return Resources.promotedIcon;
                default:
                    return null;
            }
        }
    }
}
