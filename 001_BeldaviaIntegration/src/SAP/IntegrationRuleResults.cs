/*
 * Carries one rule run's outcome: IntegrationRuleRunner fills Results with the method's return
 * text, or ErrorMessage with exception text; both start empty.
 */
namespace Beldavia.Integration.SAP {

  public class IntegrationRuleResults {

    private string _errorMessage = string.Empty;
    private string _ruleResults = string.Empty;

    public IntegrationRuleResults() {
    }

    public string ErrorMessage {
      get {
        return _errorMessage;
      }
      set {
        _errorMessage = value;
      }
    }

    public string Results {
      get {
        return _ruleResults;
      }
      set {
        _ruleResults = value;
      }
    }

  }
}
