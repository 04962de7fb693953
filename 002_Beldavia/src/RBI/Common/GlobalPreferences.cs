/*
 * Reads four on/off switches for a given user from the MI_RBI_GLOBALPREFERENCES preference
 * category, once in the constructor, and exposes them as read-only flags. LoadGlobalPref can be
 * called again to refresh them.
 */
using System;
using Beldavia.Core.Preferences;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RBI.Common;

namespace Beldavia.RBI.Common
{
    public class GlobalPreferences
    {
        #region Fields

        private bool _riskMitigationEnabled;
        private bool _riskAssessmentEnabled;
        private bool _overrideCalculationEnabled;
        private bool _rbiASMIntegrationEnabled;
        #endregion
        #region constructor
        /// <summary>
        /// Flags are loaded straight away, so a new instance never holds unread defaults, and any
        /// exception from loading leaves the constructor.
        /// </summary>
        public GlobalPreferences(ApplicationUser user)
        {
            LoadGlobalPref(user);
           
        }
        #endregion
        #region Public Methods
        public void LoadGlobalPref(ApplicationUser user)
        {
            try
            {
                PreferenceManager prefManager = new PreferenceManager(user);
                Preference pref = null;
                PreferenceCollection coll = prefManager.GetPreferences("MI_RBI_GLOBALPREFERENCES");
                // With no stored preferences at all, every flag is forced to false. The same false
                // default applies to each key below whose preference is missing, null or empty.
                if (coll == null || coll.Count == 0)
                {
                    _riskAssessmentEnabled = false;
                    _riskMitigationEnabled = false;
                    _overrideCalculationEnabled = false;
                    _rbiASMIntegrationEnabled = false;
                    return;
                }

                pref = coll["MI_RBI_GLOBALPREFERENCES", "Risk Assessment Enabled"];

                if (pref != null && pref.Value != null && string.Empty != Convert.ToString(pref.Value))
                {
                    // Only the exact, case-sensitive string "True" enables a flag, so "true" or
                    // "1" leave it false. A boxed bool true also converts to "True".
                    _riskAssessmentEnabled = "True" == Convert.ToString(pref.Value);
                }
                else
                {
                    _riskAssessmentEnabled = false;
                }
                pref = coll["MI_RBI_GLOBALPREFERENCES", "Risk Mitigation Enabled"];

                if (pref != null && pref.Value != null && string.Empty != Convert.ToString(pref.Value))
                {
                    _riskMitigationEnabled = "True" == Convert.ToString(pref.Value);
                }
                else
                {
                    _riskMitigationEnabled = false;
                }
                // Override is reset first and read only when risk assessment is on, so it stays
                // false whatever is stored. This relies on the assessment flag having been set
                // above.
                _overrideCalculationEnabled = false;
                if (_riskAssessmentEnabled)
                {
                    pref = coll["MI_RBI_GLOBALPREFERENCES", "Override Calculated Unmitigated Risk Enabled"];

                    if (pref != null && pref.Value != null && string.Empty != Convert.ToString(pref.Value))
                    {
                        _overrideCalculationEnabled = "True" == Convert.ToString(pref.Value);
                    }
                }
                
                pref = coll["MI_RBI_GLOBALPREFERENCES", "RBI ASM Integration Enabled"];

                if (pref != null && pref.Value != null && string.Empty != Convert.ToString(pref.Value))
                {
                    _rbiASMIntegrationEnabled = "True" == Convert.ToString(pref.Value);
                }
                else
                {
                    _rbiASMIntegrationEnabled = false;
                }
                }
            catch 
            {
                // Rethrows with the original stack trace, and flags already assigned in this call
                // keep their new values.
                throw;
            }
        }
        #endregion

        #region Properties

        public bool RiskMitigationEnabled
        {
            get { return _riskMitigationEnabled; }
        }

        public bool RiskAssessmentEnabled
        {
            get 
            {
                return _riskAssessmentEnabled; 
            }
        }

        public bool OverrideCalculationEnabled
        {
            get { return _overrideCalculationEnabled; }
        }

        public bool RBIASMIntegrationEnabled
        {
            get { return _rbiASMIntegrationEnabled; }
        }

        #endregion
    }
}
