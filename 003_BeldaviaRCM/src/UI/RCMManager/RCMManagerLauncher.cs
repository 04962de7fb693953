/*
 * Opens RCM Manager from a framework URL by reading its query parameters, choosing a mode,
 * checking the entity keys and building an RCMManagerForm that is shown as a new page. Load mode,
 * the default, accepts at most one EntityKey and confirms through a database query that the
 * analysis types of all given keys agree. It then picks a form constructor by priority:
 * DatasheetID, then TemplateKey, then the bare keys. Other modes build the form from the Type
 * parameter alone. A wait cursor is shown for the whole call and restored in a finally block, even
 * when an error is thrown.
 */
using System;

using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

using Beldavia.Common.Protocol;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Querying;
using Beldavia.Registry.Framework;
using Beldavia.RCM.BusinessLogic;
using Beldavia.RCM.Client.AnalysisComparison.GeneratedTypes;
using Beldavia.RCM.Client.Configuration;
using AnalysisType = Beldavia.RCM.Client.AnalysisType;
using Strings = Beldavia.Common.Utility.StringSupport.Strings;
namespace Beldavia.RCM.UI.RCMManager
{
    /// <summary>
    /// The object through which RCM Manager can be launched via URL.
    /// </summary>
    public class  RCMManagerLauncher : IBeldaviaUrlLaunchable
	{
        #region Constructors
        #endregion

        #region Private methods
        /// <summary>
        /// Copies each element of a given string array to a long array
        /// </summary>
        /// <param name="stringValues">string array to be copied</param>
        private long[] CopyStringArrayToLongArray(string[] stringValues)
        {
            // A value that is not a valid long throws FormatException or OverflowException, which
            // ProcessUrl reports as a bad EntityKey format. An empty input gives an empty result.
            long[] returnValue = new long[stringValues.Length];
            for (int i = 0; i < stringValues.Length; i++)
            {
                returnValue[i] = long.Parse(stringValues[i]);
            }

            return returnValue;
        }

        private string ConvertLongArrayToString(long[] values)
        {
            // Commas go only between values, so {12, 34} becomes "12,34" and an empty array
            // becomes "". The result is spliced into the SQL IN list in AnalysesTypeMatch.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append(values[i].ToString());
            }

            return sb.ToString();
        }

        private AnalysisType getAnalysisType(string param)
        {
            // Matching is case-insensitive, and null or any unrecognised value falls back to RCM.
            // For example "fmea" gives FMEA, while "xyz" gives RCM.
            AnalysisType retVal = AnalysisType.RCM;

            if (param == null)
            {
                retVal = AnalysisType.RCM;
            }
            else
            {
                if (param.ToUpperInvariant() == AnalysisType.RCM.ToString())
                {
                    retVal = AnalysisType.RCM;
                }
                else if (param.ToUpperInvariant() == AnalysisType.FMEA.ToString())
                {
                    retVal = AnalysisType.FMEA;
                }
            }

            return retVal;
        }
        private AnalysisType StringToAnalysisType(string type)
        {
            // Unlike getAnalysisType, this is a case-sensitive exact match, and anything other
            // than the RCM name, such as "rcm", maps to FMEA.
            AnalysisType returnValue = AnalysisType.FMEA;

            if (type == AnalysisType.RCM.ToString())
            {
                returnValue = AnalysisType.RCM;
            }
            return returnValue;
        }
        private bool AnalysesTypeMatch(long[] entityKeys)
        {
            // The keys are numbers parsed by CopyStringArrayToLongArray, so the IN list holds only
            // numeric text.
            string entityKeysString = ConvertLongArrayToString(entityKeys);

            Command command = new Command(BeldaviaApplicationContext.Current.User);
            command.CommandText = string.Format("SELECT analy.[{0}] FROM [{1}] analy "+
                                       "WHERE analy.ENTY_KEY IN ({2})",
                                       "MI_AN_ANALY_TYPE_CHR",
                                       "MI_RCMANALY",
                                       entityKeysString);
            Rowset rowSet = command.Execute(RowsetMode.BackwardCompatibility);
            // If none of the keys is found in the analysis table, there is nothing to compare, so
            // the check passes.
            if (rowSet.Rows.Count == 0)
            {
                return true;
            }
            // Each later row is compared with the first row's type, and the method returns false
            // at the first difference. For rows RCM, RCM, FMEA, it stops at the third row.
            AnalysisType firstAnalysisType = StringToAnalysisType(rowSet.Rows[0][0].ToString());
            for (int i = 1; i < rowSet.Rows.Count; i++)
            {
                if (firstAnalysisType != this.StringToAnalysisType(rowSet.Rows[i][0].ToString()))
                {
                    return false;
                }
            }
            return true;
        }
            #endregion
        #region IBeldaviaUrlLaunchable Members
        /// <summary>
        /// These are the names of the URL query parameters looked up in BeldaviaUri.Parameters.
        /// </summary>
        private const string MODE_PARAM_NAME = "Mode";
        private const string TYPE_PARAM_NAME = "Type";
        private const string ENTY_KEY_PARAM_NAME = "EntityKey";
        private const string FMLY_KEY_PARAM_NAME = "FamilyKey";
        private const string FMLY_ID_PARAM_NAME = "FamilyID";
        private const string EXPL_PATH_PARAM_NAME = "ExplorerPath";
        private const string DSHT_ID_PARAM_NAME = "DatasheetID";
        private const string AUTOEXPAND_PARAM_NAME = "AutoExpand";
        private const string PAGE_NAME_PARAM = "PageName";
        private const string PAGE_HELP_TEXT = "PageHelpText";

        private const string TMPLT_PARAM_NAME = "TemplateKey";
        private const string SLCTD_PARAM_NAME = "SelectedKey";
        #endregion

        #region IBeldaviaUrlLaunchable Members
        public void ProcessUrl(MainFrameworkWindow frameworkWindow, 
                               string url)
        {
            try
            {
                // The cursor changes before the context check, so the finally block must restore
                // it on every exit path.
                cursorChangeStart();
                if (BeldaviaApplicationContext.Current == null)
                {
                    throw new BeldaviaException(Strings.Retrieve(Resources.RecMgrMustBeRunInFramework));
                }

                BeldaviaUri beldaviaUri = new BeldaviaUri(url);

                // If Mode is missing, Load is used. Otherwise the value is parsed
                // case-insensitively, so "load" works, and a value that cannot be parsed becomes a
                // bad-format error that wraps the original exception.
                string modeParam = beldaviaUri.Parameters[MODE_PARAM_NAME];
                string autoExpandParam = beldaviaUri.Parameters[AUTOEXPAND_PARAM_NAME];
                RCMManagerMode mode;
                if(modeParam == null){
                    mode = RCMManagerMode.Load;
                }else{
                    try{
                        mode = (RCMManagerMode)Enum.Parse(typeof(RCMManagerMode), modeParam, true);
                    }
                    catch(Exception e){
						throw new BeldaviaException(Strings.Retrieve(Resources.BadParameterFormatInUrl, Strings.Retrieve(Resources.Mode)), e);
					}
                }
                if(autoExpandParam != null){
                    bool autoExpand = autoExpandParam.ToUpperInvariant() == "TRUE";
                }
                
                // When EntityKey is absent but TemplateKey is present, an empty array stands in so
                // that the Load-mode null check does not reject a template-only URL. With neither
                // parameter, param stays null.
                string[] param = beldaviaUri.Parameters.GetValues(ENTY_KEY_PARAM_NAME) ?? (beldaviaUri.Parameters[TMPLT_PARAM_NAME] != null ? new string[0] : null);
                string[] datasheetId = beldaviaUri.Parameters.GetValues(DSHT_ID_PARAM_NAME);
                string[] templateKey = beldaviaUri.Parameters.GetValues(TMPLT_PARAM_NAME);
                long[] entityKeys = new long[0];
                RCMManagerForm form = null;
                if(mode == RCMManagerMode.Load){
                    // Because param is multi valued
                    if(param == null)
                    {
						throw new BeldaviaException(Strings.Retrieve(Resources.ParameterNotFound, Strings.Retrieve(Resources.EntityKey)));
                    }

                    // The ArgumentException messages here are resource keys, which
                    // Strings.Retrieve turns into user text. This catch must come before the
                    // general one, which wraps parse and query failures as a bad EntityKey format.
                    try
                    {
                        // We cannot load more than one analysis into RCM Manager at any time.
                        if (param.Length > 1)
                        {
                            throw new ArgumentException("AnalysisCount");
                        }

                        entityKeys = CopyStringArrayToLongArray(param);
                        // The type query runs only when keys exist, so a template-only launch
                        // skips the database call.
                        if (entityKeys.Length > 0 && !AnalysesTypeMatch(entityKeys))
                        {
                            throw new ArgumentException("AnalysisTypeMismatch");
                        }
                    }
                    catch (ArgumentException argumentException)
                    {
                        throw new BeldaviaException(Strings.Retrieve(argumentException.Message));
                    }
					catch (Exception exception)
					{
						throw new BeldaviaException(Strings.Retrieve(Resources.BadParameterFormatInUrl, Strings.Retrieve(Resources.EntityKey)), exception);
					}

                    // DatasheetID takes priority over TemplateKey, and only the first TemplateKey
                    // value is used. Keys alone are the fallback.
                    if (datasheetId != null && datasheetId.Length > 0)
                    {
                        form = new RCMManagerForm(entityKeys, datasheetId);
                    }else if(templateKey != null && templateKey.Length > 0){
                        form = new RCMManagerForm(long.Parse(templateKey[0]));
                    }
                    else
                    {
                        form = new RCMManagerForm(entityKeys);
                    }
                }else{
                    // Modes other than Load ignore entity, template and datasheet parameters. A
                    // missing or unknown Type gives an RCM analysis.
                    form = new RCMManagerForm(getAnalysisType(beldaviaUri.Parameters[TYPE_PARAM_NAME]));
                }    
                
                // Create a page that holds the RCM Manager.
                form.ActivateAsNewPage(frameworkWindow, url);
            }
            finally
            {
                cursorChangeFinish();
            }
        }

        void cursorChangeFinish()
        {
            // This resets the wait cursor set by cursorChangeStart. ProcessUrl calls it from its
            // finally block.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        void cursorChangeStart()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }
        #endregion
    }
}
