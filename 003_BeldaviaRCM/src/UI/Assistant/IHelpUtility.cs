/*
 * Declares a contract with one parameterless method, ShowContextHelp, that returns nothing.
 */
using Beldavia.Common.Help;
using System.Resources;

namespace Beldavia.RCM.UI.Assistant {
    public interface IHelpUtility {
        void ShowContextHelp();

    }
}
