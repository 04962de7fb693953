/*
 * Turns a beldavia URL into a screen in the framework window. ProcessUrl parses the URL, stores
 * any EntityKeys values as longs in _entityKeys, maps the Module parameter case-insensitively to
 * an Action, and then opens the page for that action, passing the original URL along. For
 * SystemScreen an optional Action parameter can override the choice, and this is the only route to
 * CreateNewRBISystem. That branch creates a system and navigates to a new URL instead of opening a
 * page itself.
 */
using System;
using Beldavia.Common.Protocol;
using Beldavia.Core.DataManager;
using Beldavia.Registry.Framework;
using Beldavia.RBI.Common;
using Beldavia.RBI.Client.Properties;

namespace Beldavia.RBI.Client
{
    /// <summary>
    /// Routes a beldavia URL to a screen. The Module parameter picks the screen; a missing or
    /// unrecognised Module falls through to the start page.
    /// </summary>
    public class Launcher : IBeldaviaUrlLaunchable
    {
        /// <summary>
        /// Keys parsed from the current URL's EntityKeys values; replaced on each ProcessUrl call
        /// and null when the URL carries none.
        /// </summary>
        private long[] _entityKeys;
        #region Enumerations
        /// <summary>
        /// Screen choices; the SystemScreen branch parses the Action URL parameter into this enum
        /// by member name, so renaming a member changes which URL values are accepted.
        /// </summary>
        private enum Action
        {
            StartPage,Admin,System,Component,Analysis,SystemScreen,ComponentScreen,CreateNewRBISystem, ManageRecommendation
        }

        /// <summary>
        /// Members are turned into URL parameter names with ToString, so renaming one changes the
        /// query key that is read.
        /// </summary>
        public enum Parameter
        {
            EntityKeys, Action, AnalysisState
        }
        #endregion
		#region Constructors
		public Launcher()
        {
        }
		#endregion
		#region Methods

		public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            string moduleParam = "Module";
            string moduleText = string.Empty;
            Action action = Action.StartPage;
            //Declare Variables		
			BeldaviaUri uri;
            string actionVal;

			uri = new BeldaviaUri(url, false);


            
            // Parsed before the module switch, so a non-numeric key throws from Int64.Parse here,
            // before any page is opened.
            _entityKeys = this.parseEntityKeys(uri);


            if (uri.Parameters[moduleParam] != null)
            {
                moduleText = uri.Parameters[moduleParam].ToString();

                // The comparison ignores case, so Module=systemscreen and Module=SystemScreen both
                // match; an unknown value leaves action at StartPage.
                switch (moduleText.ToUpperInvariant())
                {
                    case "ADMINPREFERENCES":
                        action = Action.Admin;
                        break;
                    case "SYSTEM":
                        action = Action.System;
                        break;
                    case "COMPONENT":
                        action = Action.Component;
                        break;
                    case "ANALYSIS":
                        action = Action.Analysis;
                        break;
                    case "SYSTEMSCREEN":
                        action = Action.SystemScreen;
                        // The Action parameter may replace the SystemScreen choice with any Action
                        // member; for example
                        // Module=SystemScreen&Action=CreateNewRBISystem&EntityKeys=42 selects the
                        // system-creation branch below.
                        actionVal = uri.Parameters[Parameter.Action.ToString()];

                        if (actionVal == null)
                        {
                            action = Action.SystemScreen;
                        }
                        else
                        {
                            // Parsing ignores case and Enum.Parse also accepts numeric strings;
                            // text that is not an Action member makes it throw, and the failure is
                            // reported with the offending value.
                            try { action = (Action)Enum.Parse(typeof(Action), actionVal, true); }
                            catch { throw new ApplicationException(string.Format(Resources.INVALID_ACTION, actionVal)); }
                        }
                        break;

                    case "COMPONENTSCREEN":
                        action = Action.ComponentScreen;
                        break;

                    case "MANAGERECOMMENDATION":
                        action = Action.ManageRecommendation;
                        break;
                }
            }
            
            #region Switch Action
            switch (action)
            {
                case Action.StartPage:
                    frameworkWindow.ActivateNewPage(new StartPage(), url);
                    break;
                case Action.Admin:
                    frameworkWindow.ActivateNewPage(new GlobalPreferences(), url);
                    break;
                case Action.System:
                    frameworkWindow.ActivateNewPage(new SystemListScreen(), url);
                    break;
                case Action.Component:
                    frameworkWindow.ActivateNewPage(new ComponentListScreen(false), url);
                    break;
                case Action.Analysis:
                    frameworkWindow.ActivateNewPage(new AnalysisListScreen(), url);
                    break;
                // Without entity keys no page is opened and the call ends without changing the
                // window.
                case Action.SystemScreen:
                    if (_entityKeys != null)
                    {
                        frameworkWindow.ActivateNewPage(new UnitPerspective(), url);
                        return;
                    }
                    break;
                case Action.ComponentScreen:
                    if (_entityKeys != null)
                    {
                        frameworkWindow.ActivateNewPage(new AssetPerspective(), url);
                        return;
                    }
                    break;
                case Action.CreateNewRBISystem:
                    
                    if (_entityKeys != null && _entityKeys.Length == 1)
                    {
                        EntitySession currentSession;
                        RBISystem system;
                        string equipmentKey;
                        currentSession = new EntitySession(BeldaviaApplicationContext.Current.User);
                        system = UnitPerspective.CreateNewRBISystem(currentSession, BeldaviaApplicationContext.Current.User, _entityKeys[0]);
                        equipmentKey = string.Empty;
                        // A null result means no system was created, and then no navigation
                        // happens.
                        if (system != null)
                        {
                            equipmentKey = system.Entity.Key.ToString();
                            BeldaviaApplicationContext.Current.Navigate("beldavia://RBICLIENT?Module=SystemScreen&EntityKeys=" + equipmentKey);
                        }
                    }
                    break;

                case Action.ManageRecommendation:
                    frameworkWindow.ActivateNewPage(new ComponentListScreen(true), url);
           
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Returns null rather than an empty array when no EntityKeys value is present, which is
        /// what the SystemScreen, ComponentScreen and CreateNewRBISystem branches test for.
        /// </summary>
        private long[] parseEntityKeys(BeldaviaUri uri)
        {
            long[] values = null;  
            string[] stringValues =  uri.Parameters.GetValues(Parameter.EntityKeys.ToString());

            if (stringValues != null && stringValues.Length > 0)
            {
                values = CopyStringArrayToLongArray(stringValues);
            }
            else
            {
                values = null;
            }
            return values;
        }
        /// <summary>
        /// Converts each string with Int64.Parse in order, so outputs keep their input positions; a
        /// blank, non-numeric or out-of-range value throws rather than being skipped.
        /// </summary>
        private long[] CopyStringArrayToLongArray(String[] stringValues)
        {
            if (stringValues == null || stringValues.Length == 0)
            {
                return null;
            }

            long[] values = new long[stringValues.Length];

            for (int index = 0; index < stringValues.Length; index++)
            {
                values[index] = Int64.Parse(stringValues[index]);
            }

            return values;
        }

        #endregion
    }
}
