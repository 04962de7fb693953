using System;
using Beldavia.Registry.Framework;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using System.Windows.Forms;
using Beldavia.RBI.DataMapping;
using Beldavia.Common.Protocol;

namespace Beldavia.RBI.DataMapping
{
    public class Launcher : IBeldaviaUrlLaunchable
	{
        /// <summary>
        /// URL parameter names; keys matching these names, ignoring case, are not forwarded to
        /// Record Manager.
        /// </summary>
        public enum Parameter { Action, SourceEntityKeys, DataMappingGroupID, Options };
        public enum Action { CreateEntityBasedOnDataMapping, CreateRBIAnalysis, Update };
        [Flags()]public enum Options { SuppressRecordManager };

        /// <summary>
        /// {0} receives comma-joined entity keys and {1} their family keys, in the same order.
        /// </summary>
        private const string RECORD_MANAGER_URL = "beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}";

        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            ApplicationUser user = BeldaviaApplicationContext.Current.User;
            BeldaviaUri mUri = new BeldaviaUri(url, false);

            //Determines the source Entity Keys
            string[] sourceEntityValues = mUri.Parameters.GetValues(Parameter.SourceEntityKeys.ToString());
            long[] sourceEntityKeys;
            // GetValues returns null when the parameter is absent, so a link without
            // SourceEntityKeys leaves sourceEntityKeys null.
            if (sourceEntityValues != null && sourceEntityValues.Length > 0) sourceEntityKeys = CopyStringArrayToLongArray(sourceEntityValues);
            else sourceEntityKeys = null;

            //Determine the Data Mapping Group ID.
            string groupID = mUri.Parameters[Parameter.DataMappingGroupID.ToString()];
            
            //Determine the function to perform.
            string actionStr = mUri.Parameters[Parameter.Action.ToString()];
            // A link without an Action does nothing.
            if (actionStr == null) return;
            Action action;
            // The action name is matched ignoring case; an unknown name becomes an
            // ApplicationException with the InvalidAction text.
            try{ action = (Action)Enum.Parse(typeof(Action), actionStr, true); }
            catch { throw new ApplicationException(string.Format(UIResource.InvalidAction, actionStr)); }

            //Determines the options needed.
            string optionsStr = mUri.Parameters[Parameter.Options.ToString()];
            bool supressRecordManager = false;
            if (optionsStr != null)
            {
                try
                {
                    // Options are joined with '+'. For "SuppressRecordManager+Other", the first
                    // name sets the flag and "Other" throws into the empty catch, so any names
                    // after an unknown one are never checked.
                    string[] opStrs = optionsStr.Split('+');
                    for (int i = 0; i < opStrs.Length; i++)
                    {
                        Options op = (Options)Enum.Parse(typeof(Options), opStrs[i], true);
                        if (op == Options.SuppressRecordManager)
                            supressRecordManager = true;
                    }
                }
                catch { }
            }

            //Determine additional parameters from the URL to pass along to Record Manager.
            string options = string.Empty;
            // Each key that Enum.Parse rejects is appended as key=value. For example,
            // "Action=Update&Tab=2" leaves options as "Tab=2".
            for (int i = 0; i < mUri.Parameters.AllKeys.Length; i++)
            {
                string key = mUri.Parameters.Keys[i];

                try
                {
                    Parameter p = (Parameter)Enum.Parse(typeof(Parameter), key, true);
                }
                catch
                {
                    if (options != string.Empty)
                        options += "&";
                    
                    options += key + "=" + mUri.Parameters[key];
                }
            }
            
            string familyList = string.Empty;
            string entityKeyList = string.Empty;
            
            switch (action)
            {
                case Action.CreateEntityBasedOnDataMapping:
                case Action.CreateRBIAnalysis:
                    familyList = string.Empty;
                    entityKeyList = string.Empty;
                    // Runs one DataMapping call per source key; these actions need
                    // SourceEntityKeys to be present.
                    for (int i = 0; i < sourceEntityKeys.Length; i++)
                    {
                        long sourceEntityKey = sourceEntityKeys[i];

                        Entity[] entityArray = null;

                        switch (action)
                        {
                            case Action.CreateEntityBasedOnDataMapping:
                                entityArray = DataMapping.CreateEntityBasedOnDataMapping(user, sourceEntityKey, groupID);
                                break;
                            case Action.CreateRBIAnalysis:
                                entityArray = DataMapping.CreateAnalysisAndOnlyCreateRelatedEntitiesForSubsequentialAnalysis(user, sourceEntityKey, groupID);
                                break;
                        }

                        if (entityArray != null)
                        {
                            foreach (Entity entity in entityArray)
                            {
                                // The separator depends on whether the list already holds a value,
                                // so these lists stay comma-joined however many records each call
                                // returns.
                                familyList += (familyList == string.Empty ? "" : ",") + entity.Family.Key.ToString();
                                entityKeyList += (entityKeyList == string.Empty ? "" : ",") + entity.Key.ToString();
                            }
                        }
                    }

                    // One Record Manager link covers the entities from every source key, with
                    // pass-through parameters added after '&'.
                    if (!supressRecordManager)
                    {
                        if (options == string.Empty)
                            BeldaviaApplicationContext.Current.Navigate(string.Format(RECORD_MANAGER_URL, entityKeyList, familyList));
                        else
                            BeldaviaApplicationContext.Current.Navigate(string.Format(RECORD_MANAGER_URL, entityKeyList, familyList) + "&" + options);
                    }
                    break;

                case Action.Update:
                    //Only allow single select for Update.

                    long sourceEntityKey2 = sourceEntityKeys[0];
                    // Source and target are both the first key, so the record is updated from its
                    // own values and any further keys are ignored.
                    long targetEntityKey = sourceEntityKeys[0];

                    Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, sourceEntityKey2);

                    DataMapping.Update(BeldaviaApplicationContext.Current.User, sourceEntityKey2, targetEntityKey, groupID);
                    break;
            }
        }

        /// <summary>
        /// Parses each value with long.Parse, so a non-numeric key throws FormatException. Returns
        /// null for a null or empty input.
        /// </summary>
        private long[] CopyStringArrayToLongArray(string[] stringValues)
        {
            if (stringValues == null || stringValues.Length == 0) return null;

            long[] longValues = new long[stringValues.Length];
            for (int i = 0; i < stringValues.Length; i++)
            {
                longValues[i] = long.Parse(stringValues[i]);
            }
            return longValues;
        }
	}
}
