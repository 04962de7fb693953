/*
 * Two enums of resource keys: one names link, task and message resources, the other names icons.
 * The icon enum has one entry for each of the first six names, in the same order, with an _ICON
 * suffix.
 */
using Beldavia.Core.Security;

namespace Beldavia.RBI.Client
{
    public enum RuleResourceName
    {
        RETURN_LINK,
        SHOW_TASK_LINK,
        LINK_TO_TASK,
        UNLINK_TO_TASK,
        CREATE_WMI,
        PROMOTE_TO_ASM,
        RETURN_LINK_MANAGERECOMM,
        TASK_UNLINK_EXISTING_MESSAGE,
        TASK_LINK_EXISTING_MESSAGE,
        TASKLINKING_OVERWRITE_HEADER,
        TASKLINKING_OVERWRITE_MESSAGE,
        TASK_LINK_EXISTING_HEADER,
        TASK_UNLINK_EXISTING_HEADER
    }

    public enum RuleResourceIcon
    {
        RETURN_LINK_ICON,
        SHOW_TASK_LINK_ICON,
        LINK_TO_TASK_ICON,
        UNLINK_TO_TASK_ICON,
        CREATE_WMI_ICON,
        PROMOTE_TO_ASM_ICON        
    }
}
