/*
 * Holds an application user in a settable CurrentUser property, the property IntegrationRuleRunner
 * sets on rule instances.
 */
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Integration.SAP {

  public class IntegrationBase {

    private ApplicationUser _currentUser;

    public IntegrationBase() {
    }

    public ApplicationUser CurrentUser {
      get {
        return _currentUser;
      }
      set {
        _currentUser = value;
      }
    }

  }
}
