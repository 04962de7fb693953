/*
 * Runs a named rule of a rules project through IntegrationRuleRunner.Run. Run takes a database
 * name, user, password, project path, the rule's full name and a parameter string, and reports
 * either Results or ErrorMessage. The rule is expected to count the semicolon-separated key=value
 * pairs and sum their values as hours. The last test loads the project class through two
 * RuleUtility variants: one takes the short class name, the other the full name.
 */
using Beldavia.Core.Internals;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Integration.SAP;
using Xunit;

namespace Beldavia.Tests.Integration
{
    /// <summary>
    /// The rule runner and the rule loaders on the Rules Library project of the catalog seed (stubs/RulesLibrary.Integration),
    /// as the user admin of host/Beldavia.Host.settings.
    /// </summary>
    public class IntegrationRuleRunnerTests
    {
        private const string Project = @"Rules Library\Client\SAPInterfaces\IntegrationInterfaces";
        /// <summary>
        /// Namespace, class and rule name in one string; in its error the runner takes the last
        /// part as the rule and the rest as the class.
        /// </summary>
        private const string Rule = "Library.Client.SAPInterfaces.IntegrationRules.SummarizeOperations";

        [Fact]
        public void RunGivesTheRulesResultForItsParameters()
        {
            // Two pairs, 2 + 3.5 = 5.5 hours; a success gives an empty ErrorMessage, not null.
            IntegrationRuleResults results = new IntegrationRuleRunner().Run("BELDAVIA", "admin", "admin", Project, Rule, "0010=2;0020=3.5");

            Assert.Equal(string.Empty, results.ErrorMessage);
            Assert.Equal("2 operations, 5.5 hours, for admin", results.Results);
        }

        [Fact]
        public void RunWithoutAPasswordLogsInAutomatically()
        {
            // An empty password still runs the rule as admin.
            Assert.Equal("1 operations, 4 hours, for admin", new IntegrationRuleRunner().Run("BELDAVIA", "admin", "", Project, Rule, "0010=4").Results);
        }

        [Fact]
        public void AWrongPasswordFailsToLogInEvenAfterTheRightOneRan()
        {
            // A successful log-in comes first, so the next assertion shows it does not make the
            // wrong password pass.
            new IntegrationRuleRunner().Run("BELDAVIA", "admin", "admin", Project, Rule, "0010=1");

            IntegrationRuleResults results = new IntegrationRuleRunner().Run("BELDAVIA", "admin", "wrong", Project, Rule, "0010=1");

            Assert.Contains("Login failed", results.ErrorMessage);
            Assert.Equal(string.Empty, results.Results);
        }

        [Fact]
        public void AnUnknownRuleIsReported()
        {
            IntegrationRuleResults results = new IntegrationRuleRunner().Run("BELDAVIA", "admin", "admin", Project, "Library.Client.SAPInterfaces.IntegrationRules.NoSuchRule", "");

            Assert.Contains("Rule Name 'NoSuchRule' Not Found in Class 'Library.Client.SAPInterfaces.IntegrationRules'", results.ErrorMessage);
        }

        [Fact]
        public void AnUnknownProjectIsReported()
        {
            IntegrationRuleResults results = new IntegrationRuleRunner().Run("BELDAVIA", "admin", "admin", @"Rules Library\Client\Nowhere", Rule, "");

            // The runner puts Public\ before the given path in its message.
            Assert.Contains(@"Project (Public\Rules Library\Client\Nowhere) Not Found", results.ErrorMessage);
        }

        [Fact]
        public void RuleUtilitiesCreateTheNamedClassOfAProject()
        {
            ApplicationUser user = new ApplicationUser("admin");

            Assert.Equal("Library.Client.SAPInterfaces.IntegrationRules", Beldavia.Integration.CMMS.RuleUtility.LoadRuleProject(user, Project, "IntegrationRules").GetType().FullName);
            Assert.Equal("Library.Client.SAPInterfaces.IntegrationRules", Beldavia.Integration.SAP.WorkOrderGeneration.RuleUtility.LoadRuleProject(user, Project, "Library.Client.SAPInterfaces.IntegrationRules").GetType().FullName);
            // The CMMS loader fails to construct a class of this name from the project and throws
            // BeldaviaException.
            BeldaviaException e = Assert.Throws<BeldaviaException>(() => Beldavia.Integration.CMMS.RuleUtility.LoadRuleProject(user, Project, "WorkOrderGenerator"));
            Assert.StartsWith("Constructor for RulesLibrary.Integration", e.Message);
        }
    }
}
