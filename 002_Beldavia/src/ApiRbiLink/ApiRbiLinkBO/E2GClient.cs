/*
 * Reads and writes corporation, plant, unit, equipment, component, damage, inspection and
 * calculation data on a remote service through one shared web-service proxy, which logs on lazily
 * with credentials taken from user preferences. Requests name a record with tab-delimited
 * key/value text built from an analysis entity's fields. Replies come back as comma-separated
 * "key=value" text, which is filtered into Hashtables or ArrayLists, or as tab-separated lists
 * that String2Array splits. Save calls flatten entity fields into the same tab-delimited form,
 * converting dates and booleans, and converting units for metric data. Static state is shared by
 * all callers: the proxy, the enabled-tab flags that BuildEnabledTabsHashTable must fill before
 * GetDamage or GetThinningSupplemental runs, a queue of unread inspection-history pieces, and an
 * error marker used by GetValidValues.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Web.Services;
using System.Reflection;
using System.Data.SqlClient;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.ServiceManager;
using Beldavia.Core.Internals;
using Beldavia.Utilities.SRTool;
using Beldavia.UserInterface.BeldaviaMsgBox;
using Beldavia.UserInterface.Common;
using APIRBIProxyService = Beldavia.ApiRbiLink.ApiRbiLinkBO.APIRBIProxy.ApiRbiLinkWSImplService;
using Beldavia.UserInterface.CommandManager;
using Beldavia.Core.DataManager.DataTypes;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.Uom;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
	/// <summary>
	/// Summary description for E2GClient.
	/// </summary>
	public class E2GClient
	{
        /// <summary>
        /// The single proxy shared by every caller. Logon creates it on first use and later calls
        /// reuse it, so its Url comes from the preference read at creation time.
        /// </summary>
        static private APIRBIProxyService _webService; 
        /// <summary>
        /// Key of the entity whose valid-value lookup last threw. Together with _gotIntfError it
        /// lets GetValidValues answer later lookups for that same entity with empty lists instead
        /// of repeating the failing call.
        /// </summary>
        static private string _currentEntityKey;
        /// <summary>
        /// Set in GetValidValues' catch. It is cleared when a lookup for another entity starts or
        /// when a lookup succeeds.
        /// </summary>
        static private bool _gotIntfError = false;
        /// <summary>
        /// Comma-split pieces of the last inspection-history reply that have not yet been handed
        /// out. GetInspectionHistory refills it only when it is null or empty, and removes pieces
        /// from the front as it returns records.
        /// </summary>
        static private ArrayList _inspHistReplyCache;

        /// <summary>
        /// Maps a damage-type name to the one-character flag returned by the service. GetDamage and
        /// GetThinningSupplemental treat a missing name or "1" as enabled and any other flag as
        /// disabled. BuildEnabledTabsHashTable replaces the whole table and must run before those
        /// lookups.
        /// </summary>
        public static Hashtable EnabledTabs;

        /// <summary>
        /// Guards the check-and-create of _webService and the logon performed in WebService.
        /// </summary>
        private static readonly object _lockInstance = new object();
		/// <summary>
		/// Returns the shared proxy after making sure this user's session is logged on. The lock
		/// serialises calls made through this method, so two threads here cannot both create a
		/// proxy or log on at once. The boolean from Logon is ignored, so when preferences are
		/// incomplete the proxy is returned without a new logon.
		/// </summary>
		public static APIRBIProxyService WebService(ApplicationUser user)
		{
			lock(_lockInstance)
			{
                //Logon will check to see if its logged in and logon if necessary!
                Logon(user);
            }
            return _webService;
        }
        

        /// <summary>
        /// Logs the given session off, but only if the service still reports it as logged in, and
        /// then disposes the proxy. If no proxy has been created yet, it does nothing. The
        /// credentials come from the caller rather than from preferences.
        /// </summary>
        public static void ResetWebService(ApplicationUser user, string userE2G, string pswd, string host, string port, string svce, string umgr)
        {
            if (_webService != null)
            {
                if (_webService.getClientStatus(user.SessionID))
                {
                    _webService.ClientLogoff(userE2G, pswd, host, port, svce, umgr, user.SessionID);
                }

                _webService.Dispose();
            }
        }

        /// <summary>
        /// Builds a proxy whose Url comes from the service-URL preference when that preference is
        /// non-empty; otherwise the proxy keeps its own default Url.
        /// </summary>
        private static APIRBIProxyService CreateApiRbiLinkWSImplServiceInstance(ApplicationUser user)
        {
            PreferenceUtility pref = new PreferenceUtility(user);
            string localUrl = string.Empty;

            APIRBIProxyService newProxy = new APIRBIProxyService();
           
            // The call with the extra true argument serves only as the non-empty test; the value
            // actually used is read by the second call.
            if (pref.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL", true).ToString() != string.Empty)
            {
                newProxy.Url = pref.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL").ToString();
            }
            return newProxy;
        }

        /// <summary>
        /// Creates the proxy on first use, then asks the service whether this SessionID is still
        /// logged on, and runs a full logon only when it is not. Returns true when the session was
        /// already active. Otherwise it returns the private overload's result, which is false when
        /// a logon preference is empty.
        /// </summary>
        public static bool Logon(ApplicationUser user)
        {
            try
            {
                if (_webService==null)
                {
                    _webService = CreateApiRbiLinkWSImplServiceInstance(user);
                }

                //check to see if phantom logged in from last time to reset the service.  ( LinkProxyServlet )
                if (!_webService.getClientStatus(user.SessionID))
                {
                    return Logon(_webService, user);
                }
            }
            catch (Exception e)
            {
                // A message containing a known phrase becomes a BeldaviaException with resource
                // text; any other message is rethrown as a plain Exception with the same text. In
                // both cases the new exception carries the caught exception's InnerException, not
                // the caught exception itself. The same translation recurs in the catch blocks
                // below.
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads six logon values and then the service URL from the "E2G Client Config"
        /// preferences, in a fixed order. It returns false at the first empty one without
        /// contacting the service. Only when all seven are set does it call ClientLogin for the
        /// user's SessionID. It then stores the host string the service reports back into the Host
        /// preference, so later logons send that value.
        /// </summary>
        private static bool Logon(APIRBIProxyService wS, ApplicationUser oUser)
        {
            PreferenceUtility preferenceUtility = new PreferenceUtility(oUser);

            /* ARGUMENTS FOR LOGON:
             *
             * User
             * Password
             * Host
             * Port
             * ServiceInterface
             * UserManager
             *
             */

            string sUser = string.Empty;
            string sPswd = string.Empty;
            string sHost = string.Empty;
            string sPort = string.Empty;
            string sServiceInterface = string.Empty;
            string sUserManager = string.Empty;

            string localUrl = string.Empty;

            // Each preference is loaded twice: once with the extra true argument for the emptiness
            // test, and again without it for the value that is kept.
            if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference User", true).ToString() != string.Empty)
            {
                sUser = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference User").ToString();
            }
            else
            {
                return false;
            }

            if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Password", true).ToString() != string.Empty)
            {
                sPswd = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Password").ToString();
            }
            else
            {
                return false;
            }

            if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Host", true).ToString() != string.Empty)
            {
                sHost = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Host").ToString();
            }
            else
            {
                return false;
            }

            if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Port", true).ToString() != string.Empty)
            {
                sPort = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Port").ToString();
            }
            else
            {
                return false;
            }

            if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Service Interface", true).ToString() != string.Empty)
            {
                sServiceInterface = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Service Interface").ToString();
            }
            else
            {
                return false;
            }

            if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference User Manager", true).ToString() != string.Empty)
            {
                sUserManager = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference User Manager").ToString();
            }
            else
            {
                return false;
            }

			// A missing service URL also stops the logon with false, just like a missing
			// credential.
			if (preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL", true).ToString() != string.Empty)
			{
                localUrl = preferenceUtility.LoadPreference("E2G Client Config", "E2G Client Config Preference Service URL").ToString();
			}
			else
			{
				return false;
			}

            try
            {
                // If ClientLogin throws, the next line is skipped and the stored Host preference
                // stays as it was.
                wS.ClientLogin(sUser, sPswd, sHost, sPort, sServiceInterface, sUserManager, oUser.SessionID);
                preferenceUtility.SavePreference("E2G Client Config", "E2G Client Config Preference Host", wS.getHostString(oUser.SessionID));
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
			return true;

        }

        /// <summary>
        /// Checks, level by level, that the analysis's corporation, plant and unit exist on the
        /// service, then its equipment, then its component. When every check passes this costs
        /// three service requests: the corporation lookup, the equipment list and the component
        /// list. At the first missing level it shows an error box and returns false. Service and
        /// lookup failures are translated and rethrown instead.
        /// </summary>
        public static bool ExistsInE2G(Entity analysis, ApplicationUser user)
        {
            try
            {
                string entityCorp;
                string entityPlant;
                string entityUnit;
                string entityEquip;
                string entityComp;
                // The corporation reply is filtered by GetHashValuesFromReturnResultString, so it
                // holds only known field IDs. If "Corporation", "Plant" or "Unit" is absent, the
                // ToString call below throws and the catch rethrows the error.
                Hashtable corp = GetCorporation(analysis);

                entityCorp = ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString();
                entityPlant = ((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString();
                entityUnit = ((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString();
                // Each comparison is exact and case-sensitive: a reply plant of "P1" does not
                // match an entity plant of "p1".
                if (corp["Corporation"].ToString() != entityCorp || corp["Plant"].ToString() != entityPlant || corp["Unit"].ToString() != entityUnit)
                {
                    Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Resources.Retrieve("CORP_NOT_EXIST", entityCorp, entityPlant, entityUnit), Resources.Retrieve("IMPORT_FAILED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.OK);
                    return false;
                }

                //get the list of equipments and check if entity equip is in the list
                entityEquip = ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_EQUIP_C").Value.ToString();
                ArrayList equipArray = E2GClient.GetEquipmentList(entityCorp, entityPlant, entityUnit, user);

                bool equipFound = false;
                // A linear scan using exact string equality; the list arrives with its keys
                // already stripped, so each element is a bare name.
                foreach (object o in equipArray)
                {
                    if (o.ToString() == entityEquip)
                    {
                        equipFound = true;
                        break;
                    }
                }
                if (!equipFound)
                {
                    Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Resources.Retrieve("EQUIP_NOT_EXIST", entityEquip), Resources.Retrieve("IMPORT_FAILED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.OK);
                    return false;
                }

                //get the list of components and check if entity comp is in the list
                entityComp = ((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_COMP_C").Value.ToString();
                // The component list is scoped to the equipment just confirmed, so a component
                // with the same name under another equipment does not count.
                ArrayList compArray = E2GClient.GetComponentList(entityCorp, entityPlant, entityUnit, entityEquip, user);

                bool compFound = false;
                foreach (object o in compArray)
                {
                    if (o.ToString() == entityComp)
                    {
                        compFound = true;
                        break;
                    }
                }

                if (!compFound)
                {
                    Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Resources.Retrieve("COMP_NOT_EXIST", entityComp), Resources.Retrieve("IMPORT_FAILED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Error, 250, BeldaviaMsgBoxButton.OK);
                    return false;
                }

                //return true if everything is in place
                return true;

            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


        /// <summary>
        /// The same exact-match scan as in ExistsInE2G, but with no message box. Errors from
        /// GetEquipmentList arrive already translated, and an empty list gives false.
        /// </summary>
        public static bool EquipmentExists(string corp, string plant, string unit , string equipment, ApplicationUser user)
        {
            ArrayList equipArray = E2GClient.GetEquipmentList(corp, plant, unit, user);

            foreach (object o in equipArray)
            {
                if (o.ToString() == equipment)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends the corporation-level identifier and returns only the reply pairs whose keys
        /// appear in E2GFieldIDsHashtable. ExistsInE2G relies on the Corporation, Plant and Unit
        /// entries of this result.
        /// </summary>
        public static Hashtable GetCorporation(Entity analysis)
        {
            try
            {
                string data = GetCorporationIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getCorporation(data, analysis.ApplicationUser.SessionID);
                return E2GClient.GetHashValuesFromReturnResultString(result_string);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// This reply is a tab-separated list rather than key=value pairs, so it goes through
        /// String2Array. A null reply gives null and an empty reply gives an empty list.
        /// </summary>
        public static ArrayList GetAllCorporations(ApplicationUser user)
        {
            try
            {
                string result_string = WebService(user).getAllCorporations(user.SessionID);
                return E2GClient.String2Array(result_string);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


        /// <summary>
        /// Works with any entity whose record carries the analysis field IDs read by
        /// GetEquipmentIdentifierString. The reply is filtered the same way as in GetCorporation.
        /// </summary>
        public static Hashtable GetEquipment(Entity componentForAnalysis)
        {
            try
            {
                string data = GetEquipmentIdentifierString(componentForAnalysis);
                string result_string = WebService(componentForAnalysis.ApplicationUser).getEquipment(data, componentForAnalysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


        /// <summary>
        /// Builds by hand, from plain strings, the same text that GetCorporationIdentifierString
        /// builds from an entity. The reply's keys are dropped; only the values of known keys are
        /// kept, in reply order.
        /// </summary>
        public static ArrayList GetEquipmentList(string corporation, string plant, string unit, ApplicationUser user)
        {
            try
            {
                char delimiter = '\t';
                string data = "Corporation" + delimiter + corporation + delimiter
                            + "Plant" + delimiter + plant + delimiter
                            + "Unit" + delimiter + unit;

                string result_string = WebService(user).getEquipmentList(data, user.SessionID);
                ArrayList equipList = E2GClient.GetArrayListFromReturnResultString(result_string);
                return equipList;
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


        /// <summary>
        /// Component-level lookup: the identifier adds Equipment and Component pairs to the
        /// corporation-level ones.
        /// </summary>
        public static Hashtable GetComponent(Entity analysis)
        {
            try
            {
                string data = GetComponentIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getComponent(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// The three CalcResults methods differ only in identifier depth: corporation here, then
        /// equipment and component below.
        /// </summary>
        public static Hashtable GetCorporationCalcResults(Entity analysis)
        {
            try
            {
                string data = GetCorporationIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getCorporationCalcResults(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Equipment-level results, identified down to the equipment pair.
        /// </summary>
        public static Hashtable GetEquipmentCalcResults(Entity analysis)
        {
            try
            {
                string data = GetEquipmentIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getEquipmentCalcResults(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Component-level results. In this class, CalculateComponent is the call that asks the
        /// service to calculate a component.
        /// </summary>
        public static Hashtable GetComponentCalcResults(Entity analysis)
        {
            try
            {
                string data = GetComponentIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getComponentCalcResults(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Uses the component identifier, and filters the reply to known field IDs like the other
        /// Get methods.
        /// </summary>
        public static Hashtable GetTotalRiskForm(Entity analysis)
        {
            try
            {
                string data = GetComponentIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getTotalRiskForm(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch (Exception e)
            {
                string s = E2GClient.CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Adds an Equipment pair to the text GetEquipmentList builds, so components are listed for
        /// that one equipment only.
        /// </summary>
        public static ArrayList GetComponentList(string corporation, string plant, string unit, string equipment, ApplicationUser user)
        {
            try
            {
                char delimiter = '\t';
                string data = "Corporation" + delimiter + corporation + delimiter
                            + "Plant" + delimiter + plant + delimiter
                            + "Unit" + delimiter + unit + delimiter
                            + "Equipment" + delimiter + equipment;

                string result_string = WebService(user).getComponentList(data, user.SessionID);
                ArrayList compList = E2GClient.GetArrayListFromReturnResultString(result_string);
                return compList;
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// True while pieces of the last inspection-history reply are still queued. This lets a
        /// caller keep calling GetInspectionHistory until the queue is drained.
        /// </summary>
        public static bool MoreInspHistories
        {
            get
            {
                return _inspHistReplyCache.Count > 0;
            }
        }

        /// <summary>
        /// Hands out one inspection record per call from a single service reply. When the queue is
        /// empty it fetches the reply, strips the "Table_Data=" prefix and every bracket and brace,
        /// splits on commas, and queues the pieces. It then adds pairs to a Hashtable until a key
        /// repeats. Hashtable.Add throws on the duplicate, and the catch removes the pieces used so
        /// far and returns the record. Unlike GetHashValuesFromReturnResultString, this method does
        /// not filter keys against E2GFieldIDsHashtable.
        /// </summary>
        public static Hashtable GetInspectionHistory(Entity analysis)
        {
            try
            {
                if (E2GClient._inspHistReplyCache == null || E2GClient._inspHistReplyCache.Count == 0)
                {
                    string data = GetComponentIdentifierString(analysis);
                    string result_string = WebService(analysis.ApplicationUser).getInspectionHistory(data, analysis.ApplicationUser.SessionID);
                    // Removing every bracket and brace flattens the nested reply into one comma
                    // list. A value that itself contains a comma, bracket or brace is cut or
                    // altered by this step.
                    result_string = result_string.Replace("Table_Data=", ""); result_string = result_string.Replace("[", "");
                    result_string = result_string.Replace("]", ""); result_string = result_string.Replace("{", "");
                    result_string = result_string.Replace("}", "");
                    string[] result_pairs = result_string.Split(',');
                    E2GClient._inspHistReplyCache = new ArrayList(result_pairs);
                }

                Hashtable e2gProperties = new Hashtable();
                // Example: "Table_Data=[{A=1, B=2},{A=3, B=4}]" becomes the pieces "A=1", " B=2",
                // "A=3", " B=4". The first call adds A and B, fails on the second A, removes 2
                // pieces and returns {A=1, B=2}. The second call takes the other two, reaches the
                // end, removes them and returns {A=3, B=4}, leaving the queue empty.
                int processed_pairs = 0;
                foreach (string s in E2GClient._inspHistReplyCache)
                {
                    //don't ask why they return string[][] !!!!!!!
                    if (s.IndexOf("=") > 0)
                    {
                        // A piece with more than one '=' keeps only the text between the first and
                        // second '=' as its value.
                        string[] key_value = s.Split('=');
                        try
                        {
                            e2gProperties.Add(key_value[0].Trim(), key_value[1].Trim());
                            processed_pairs += 1;
                        }
                        catch (Exception e)
                        {
                            //return the values that have been processed anyway to avoid huge fails
                            //could cause some problems int he calc after - not terminal, just maybe wrong values

                            // take off the processed pairs
                            E2GClient._inspHistReplyCache.RemoveRange(0, processed_pairs);
                            // RemoveRange runs just before the return, so the foreach is never
                            // advanced after the list has changed.
                            return e2gProperties;
                        }

                    }
                    else
                    {
                        // Pieces with no '=' after their first character are still counted, so
                        // they are removed along with the rest, but they add nothing to the
                        // record.
                        processed_pairs += 1;
                    }
                }

                // when all pairs are processed remove them
                E2GClient._inspHistReplyCache.RemoveRange(0, processed_pairs);

                return e2gProperties;
            }
            catch (Exception e)
            {
                string s = E2GClient.CheckErrorCodes(e.Message);
                if (s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        public static Hashtable GetInspectionPlanning(Entity analysis)
        {
            try
            {
                string data = GetComponentIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getInspectionPlanning(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                return e2gProperties;
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Fetches one damage section, keyed by the damageType string. That string must match a
        /// name in EnabledTabs to be gated; an unknown name counts as enabled. Returns null when
        /// the tab is disabled, so callers must handle null. EnabledTabs must already be built,
        /// because indexing a null table throws here. The reply goes through the overload that
        /// treats "Equipment Linings" specially.
        /// </summary>
        public static Hashtable GetDamage(Entity analysis, string damageType)
        {
            try
            {
                //we get the damage only if it is enabled on E2G
                if (E2GClient.EnabledTabs[damageType] == null || E2GClient.EnabledTabs[damageType].ToString() == "1")
                {
                    string data = GetDamageIdentifierString(analysis, damageType);
                    string result_string = WebService(analysis.ApplicationUser).getDamage(data, analysis.ApplicationUser.SessionID);
                    Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string, damageType);
                    return e2gProperties;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);    
                }
            }
        }

        /// <summary>
        /// Supplies pick-list values for a field from the service's reference lists. After one
        /// lookup for an entity throws, later calls for the same entity key return an empty list at
        /// once. For example, if field A of entity K fails, field B of K returns empty without a
        /// service call, while any field of entity L clears the marker and calls again. Listed
        /// field IDs map to named lists; all other fields go through the family's
        /// field-to-reference table.
        /// </summary>
        public static System.Collections.ArrayList GetValidValues(string fieldID, Entity entity)
        {
            try //we start by comparing the entity key and the static key used to detect an intf error
            {
                if (E2GClient._currentEntityKey == entity.Key.ToString() && E2GClient._gotIntfError)
                {
                    //array of blank values to allow default layout
                    return new ArrayList();
                }
                else
                {
                    E2GClient._currentEntityKey = string.Empty;
                    E2GClient._gotIntfError = false;
                }

                //two special exceptions to E2G reference schema
                //MI_ARANAL00_CORP_C was changed to MI_ARANAL00
                if (entity.Family.ID == "MI_ARANAL00" && fieldID == "MI_CRITANAL_COMP_TP_C")
                {
                    string refStr = WebService(entity.ApplicationUser).serverGetReference("Component_Type", entity.ApplicationUser.SessionID);
                    E2GClient._gotIntfError = false;
                    // String2Array returns null when the service returned null, so callers can
                    // receive null as well as a list.
                    return String2Array(refStr);
                }

                else if (entity.Family.ID == "MI_AR_T_SPL" && fieldID == "MI_AR_T_SPL_CORROSION_TYPE_C")
                {
                    string refStr = WebService(entity.ApplicationUser).serverGetReference("Corrosion_Type", entity.ApplicationUser.SessionID);
                    E2GClient._gotIntfError = false;
                    return String2Array(refStr);
                }
                //2 E2G fields that has event rules associated with them MI_RBICOMPO_COMPO_TYPE_C
                else if (fieldID == "MI_RBICOMPO_COMPO_TYPE_C")
                {
                    string refStr = WebService(entity.ApplicationUser).serverGetReference("Component_Type", entity.ApplicationUser.SessionID);
                    E2GClient._gotIntfError = false;
                    return String2Array(refStr);
                }
                else if (fieldID == "MI_RBICOMPO_EQUIP_TYPE_C")
                {
                    string refStr = WebService(entity.ApplicationUser).serverGetReference("Equipment_Type", entity.ApplicationUser.SessionID);
                    E2GClient._gotIntfError = false;
                    return String2Array(refStr);
                }
				//2 new database configuration controlled by E2G
				else if (fieldID == "MI_RBICOMPO_PROCE_FLUID_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Process_Fluid", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_RBICOMPO_DESIG_CODE_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Design_Code", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_ARBICOMP_GEOME_TYPE_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Geometry_Type", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_RBICOMPO_TOXIC_MODEL_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Toxic_Model", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_RBICOMPO_INIT_FLU_PHASE_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Initial_Fluid_Phase", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_ARBICOMP_DETEC_SYSTE_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Detection_System", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_ARBICOMP_MITIG_SYSTE_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Mitigation_System", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else if (fieldID == "MI_RBICOMPO_INSUL_C")
				{
					string refStr = WebService(entity.ApplicationUser).serverGetReference("Insulation", entity.ApplicationUser.SessionID);
					E2GClient._gotIntfError = false;
					return String2Array(refStr);
				}
				else
				{
					// For an entity with no mapped family, an empty list comes back without a
					// service call.
					ApiRbiFamily e2gFamily = APIRBIAction.GetApiRbiFamilyFromBeldaviaEntity(entity);

					if (e2gFamily != ApiRbiFamily.None)
					{
						Hashtable fieldToId = APIRBIAction.GetHashTableFromAPIRBIFamily(e2gFamily, false);
						string refStr = string.Empty;

						// A field missing from the family table leaves refStr empty, which
						// String2Array turns into an empty list without a service call.
						if (fieldToId[fieldID] != null)
						{
							string id = fieldToId[fieldID].ToString();
							refStr = WebService(entity.ApplicationUser).serverGetReference(id, entity.ApplicationUser.SessionID);
						}
						E2GClient._gotIntfError = false;
						return String2Array(refStr);
					}
					else
					{
						E2GClient._gotIntfError = false;
						return new ArrayList();
					}
				}
            }
            catch (Exception e)
            {
                // The key is recorded before the error is translated, so the next lookups for this
                // entity short-circuit at the top of the method.
                E2GClient._currentEntityKey = entity.Key.ToString();
                E2GClient._gotIntfError = true;
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {

                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Returns only the Component_Type value for a component named by plain strings. If the
        /// filtered reply lacks that key, ToString on null throws, and the error is rethrown
        /// through CheckErrorCodes.
        /// </summary>
        public static string GetComponentType(string corporation, string plant, string unit, string equipment, string component, ApplicationUser user)
        {
            try
            {
                string data = string.Format("Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}\tComponent\t{4}", corporation, plant, unit, equipment, component);
                string result_string = WebService(user).getComponent(data, user.SessionID);
				Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
				return e2gProperties["Component_Type"].ToString();
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Reads Metric_Flag from the corporation reply. "", "F" and "N" give false, and "Y" gives
        /// true. Anything else goes to Convert.ToBoolean, which accepts "True" or "False" in any
        /// case and throws FormatException for a value such as "T"; the catch then rethrows that
        /// error.
        /// </summary>
        public static bool GetMetricFlag(Entity analysis)
        {
            try
            {
                string data = GetCorporationIdentifierString(analysis);
                string result_string = WebService(analysis.ApplicationUser).getCorporation(data, analysis.ApplicationUser.SessionID);
                Hashtable e2gProperties = E2GClient.GetHashValuesFromReturnResultString(result_string);
                string value = e2gProperties["Metric_Flag"].ToString();

                if (value == "" || value == "F" || value == "N") return false;
                else if (value == "Y") return true;
                else return System.Convert.ToBoolean(value);
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException); 
                }
            }
        }

        /// <summary>
        /// Extends the component identifier with Damage_Type "Thinning Damage" and the given
        /// Corrosion_Type. The same corrosionType string is the EnabledTabs key, so to be gated it
        /// must match a name such as "HF Corrosion" used in BuildEnabledTabsHashTable. An unknown
        /// name counts as enabled, and a disabled one returns null.
        /// </summary>
        public static Hashtable GetThinningSupplemental(Entity damage, Entity analysis, string corrosionType)
        {
            try
            {
                string componentIdStr = GetComponentIdentifierString(analysis);
                string specialThinIdStr = componentIdStr + "\tDamage_Type\tThinning Damage\tCorrosion_Type\t" + corrosionType;

                if (E2GClient.EnabledTabs[corrosionType] == null || E2GClient.EnabledTabs[corrosionType].ToString() == "1")
                {
                    string resultStr = WebService(analysis.ApplicationUser).getThinningSupplemental(specialThinIdStr, analysis.ApplicationUser.SessionID);
                    return E2GClient.GetHashValuesFromReturnResultString(resultStr);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

        /// <summary>
        /// Joins the five hierarchy names with '|', for example "C1|P1|U1|E1|K1". It reads the
        /// component record's own field IDs, not the analysis field IDs that the identifier
        /// builders use.
        /// </summary>
        private static string GetHierarchyString(Entity componentForAnalysis)
        {
            string retVal = string.Empty;
            //corporation plant unit equipment component
            retVal = retVal + ((DataRecord)componentForAnalysis).Fields.FindItem("MI_ARBICOMP_CORPO_C").Value.ToString() + "|";
            retVal = retVal + ((DataRecord)componentForAnalysis).Fields.FindItem("MI_RBICOMPO_PLANT_C").Value.ToString() + "|";
            retVal = retVal + ((DataRecord)componentForAnalysis).Fields.FindItem("MI_RBICOMPO_PROCE_UNIT_C").Value.ToString() + "|";
            retVal = retVal + ((DataRecord)componentForAnalysis).Fields.FindItem("MI_RBICOMPO_EQUIP_C").Value.ToString() + "|";
            retVal = retVal + ((DataRecord)componentForAnalysis).Fields.FindItem("MI_RBICOMPO_COMPO_C").Value.ToString();
            return retVal;
        }

        public static string BuildE2GClientArguments(Entity analysis)
        {
            return null;
        }

         /// <summary>
         /// Sends only the corporation identifier, so no other corporation fields are written.
         /// Unlike most methods here, failures reach the caller untranslated.
         /// </summary>
         public static string SaveEGCorporation(Entity analysis, bool metricFlag)
         {
            string idStr = GetCorporationIdentifierString(analysis);
			return WebService(analysis.ApplicationUser).saveCorporation(idStr, analysis.ApplicationUser.SessionID);
        }

        /// <summary>
        /// The message is only the mapped field pairs from EquipmentToE2G, with no identifier
        /// prefix. msg is filled through the ref parameter, and the return value is not used.
        /// Failures are not translated.
        /// </summary>
        public static string SaveEGEquipment(Entity analysis, bool metricFlag)
        {
            string msg = string.Empty;
            GetMapStringFromEntityUsingHashTable(analysis, ref msg, APIRBITypeHashTables.EquipmentToE2G, metricFlag);
			return WebService(analysis.ApplicationUser).saveEquipment(msg, analysis.ApplicationUser.SessionID);
        }

		/// <summary>
		/// Concatenates the mapped fields of the analysis and, when given, of the consequence and
		/// inspection-plan entities into one tab-delimited message, each using its own family
		/// table. Example: "A\t1" plus "B\t2" gives "A\t1\tB\t2".
		/// </summary>
		public static string SaveEGComponent(Entity analysis, Entity consequence, Entity inspectionPlan, bool metricFlag)
		{
            try
            {
                char delim = '\t';
				string msgToE2G = GetMapStringFromEntity(analysis, ApiRbiFamily.Component, metricFlag);

                if (consequence != null)
                {
					msgToE2G = msgToE2G + delim + GetMapStringFromEntity(consequence, ApiRbiFamily.ConsequenceComponent, metricFlag);
                }

                if (inspectionPlan != null)
                {
					msgToE2G = msgToE2G + delim + GetMapStringFromEntity(inspectionPlan, ApiRbiFamily.InspectionPlanning, metricFlag);
                }


				//concat consequence and inspection plan when necessary
				return WebService(analysis.ApplicationUser).saveComponent(msgToE2G, analysis.ApplicationUser.SessionID);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


		/// <summary>
		/// The damage entity's family both selects its field table and supplies the Damage_Type
		/// value, which is the enum member name produced by apiFamily.ToString().
		/// </summary>
		public static string SaveEGDamage(Entity analysis, Entity damage, bool metricFlag)
		{
            try
            {
				//the family on the damage entity identifies what type of damage it is
				ApiRbiFamily apiFamily = APIRBIAction.GetApiRbiFamilyFromBeldaviaEntity(damage);
                string idStr = GetDamageIdentifierString(analysis, apiFamily.ToString());
				string msgDamage = idStr + "\t" + GetMapStringFromEntity(damage, apiFamily, metricFlag);
				//can only send one type of damage to e2g at the time
				return WebService(analysis.ApplicationUser).saveDamage(msgDamage, analysis.ApplicationUser.SessionID);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

		/// <summary>
		/// Damage_Type is fixed to "Thinning Damage", while the field table comes from the
		/// supplemental entity's own family.
		/// </summary>
		public static string SaveEGThinningSupplemental(Entity analysis, Entity thinSupplemental, bool metricFlag)
		{
            try
            {				
				ApiRbiFamily apiFamily = APIRBIAction.GetApiRbiFamilyFromBeldaviaEntity(thinSupplemental);
				string idStr = GetDamageIdentifierString(analysis, "Thinning Damage");
				string msgThinSupplemental = idStr + "\t" + GetMapStringFromEntity(thinSupplemental, apiFamily, metricFlag);
				return WebService(analysis.ApplicationUser).saveThinningSupplemental(msgThinSupplemental, analysis.ApplicationUser.SessionID);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

		/// <summary>
		/// Although the parameter is named component, the identifier is read with the same analysis
		/// field IDs used everywhere else.
		/// </summary>
		public static string SaveEGInspectionHistory(Entity component, Entity inspHistory, bool metricFlag)
		{
            try
            {
				string idStr = GetComponentIdentifierString(component);
				string msgInspHistory = idStr + "\t" + GetMapStringFromEntity(inspHistory, ApiRbiFamily.InspectionHistory, metricFlag);
				return WebService(component.ApplicationUser).saveInspectionHistory(msgInspHistory, component.ApplicationUser.SessionID);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }

		/// <summary>
		/// The planning fields follow the component identifier, separated from it by a tab.
		/// </summary>
		public static string SaveEGInspectionPlanning(Entity analysis, Entity inspPlanning, bool metricFlag)
		{
            try
            {
				string idStr = GetComponentIdentifierString(analysis);
				string msgInspPlanning = idStr + "\t" + GetMapStringFromEntity(inspPlanning, ApiRbiFamily.InspectionPlanning, metricFlag);
				return WebService(analysis.ApplicationUser).saveInspectionPlanning(msgInspPlanning, analysis.ApplicationUser.SessionID);
            }
            catch(Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


		/// <summary>
		/// Asks the service to calculate the component. The reply is not used; the calculated
		/// values are fetched by the CalcResults methods.
		/// </summary>
		public static void CalculateComponent(Entity analysis)
		{
            try
            {
                string data = GetComponentIdentifierString(analysis);
				string result_string = WebService(analysis.ApplicationUser).calculateComponent(data, analysis.ApplicationUser.SessionID);
            }
            catch (Exception e)
            {
                string s = CheckErrorCodes(e.Message);
                if(s != string.Empty)
                {
                    throw new BeldaviaException(s, e.InnerException);
                }
                else
                {
                    throw new Exception(e.Message, e.InnerException);
                }
            }
        }


		/// <summary>
		/// Identifier text alternates keys and values, all tab-separated. Example: corporation
		/// "C1", plant "P1" and unit "U1" give "Corporation\tC1\tPlant\tP1\tUnit\tU1". Values are
		/// inserted as they are, so a tab inside a name would shift every later key/value pair.
		/// </summary>
		private static string GetCorporationIdentifierString(Entity analysis)
		{
			return string.Format("Corporation\t{0}\tPlant\t{1}\tUnit\t{2}",	((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString(), 
																			((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString(),
																			((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString());
		}

		/// <summary>
		/// Adds the Equipment pair to the corporation-level text.
		/// </summary>
		private static string GetEquipmentIdentifierString(Entity analysis)
		{
			return string.Format("Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}", ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString(), 
																							((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString(),
																							((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString(),
																							((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_EQUIP_C").Value.ToString());
		}

		/// <summary>
		/// Adds Equipment and Component pairs; most component-level requests and saves use this
		/// text.
		/// </summary>
		private static string GetComponentIdentifierString(Entity analysis)
		{
			return string.Format("Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}\tComponent\t{4}", ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString(), 
																										((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString(),
																										((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString(),
																										((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_EQUIP_C").Value.ToString(),
																										((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_COMP_C").Value.ToString());
		}

		/// <summary>
		/// Appends Damage_Type with the caller's text as its value, for example
		/// "...\tComponent\tK1\tDamage_Type\tThinning Damage".
		/// </summary>
		private static string GetDamageIdentifierString(Entity analysis, string damageType)
		{
			return string.Format("Corporation\t{0}\tPlant\t{1}\tUnit\t{2}\tEquipment\t{3}\tComponent\t{4}\tDamage_Type\t{5}", ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString(), 
																																((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString(),
																																((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString(),
																																((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_EQUIP_C").Value.ToString(),
																																((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_COMP_C").Value.ToString(),
																																damageType);
		}

		/// <summary>
		/// For "Equipment Linings" the reply is filtered by EquipmentLiningFromE2G instead of the
		/// general field table. There is no catch here, so a duplicate key throws to the caller.
		/// Every other damage type uses the general parser.
		/// </summary>
		private static Hashtable GetHashValuesFromReturnResultString(string r, string damageType)
		{
            //special cases
            if (damageType == "Equipment Linings")
            {
                string[] result_pairs = r.Split(',');
                Hashtable e2gProperties = new Hashtable();
                foreach (string s in result_pairs)
                {
                    //don't ask why they return string[][] !!!!!!!
                    if (s.IndexOf("=") > 0)
                    {
                        string[] key_value = s.Split('=');
                        if ( APIRBITypeHashTables.EquipmentLiningFromE2G[key_value[0].Trim()] != null )
                        {
                            e2gProperties.Add(key_value[0].Trim(), key_value[1].Trim());
                        }
                    }
                }
                return e2gProperties;
            }
            else
            {
                return GetHashValuesFromReturnResultString(r);
            }
        }

		/// <summary>
		/// Turns a comma list of "key=value" pieces into a Hashtable, trimming both sides and
		/// keeping only keys listed in E2GFieldIDsHashtable. Pieces with no '=' after the first
		/// character are skipped. A repeated key makes Add throw; the empty catch then returns what
		/// was gathered and drops the rest. Example: "Corporation=C1, X=9, Plant=P1" yields
		/// Corporation and Plant when X is not a known field ID.
		/// </summary>
		private static Hashtable GetHashValuesFromReturnResultString(string r)
		{
			string[] result_pairs = r.Split(',');
			Hashtable e2gProperties = new Hashtable();
			try
			{
				foreach (string s in result_pairs)
				{
					//don't ask why they return string[][] !!!!!!!
					if (s.IndexOf("=") > 0)
					{
						string[] key_value = s.Split('=');

						/*    check to see if its a Metadata field       */
						string key = key_value[0].Trim();
						if (E2GFieldHashtable.E2GFieldIDsHashtable[key] != null)
						{
							e2gProperties.Add(key, key_value[1].Trim());
						}
					}
				}
			}
			catch
			{
				//return the values that have been processed anyway to avoid huge fails
				//could cause some problems int he calc after - not terminal, just maybe wrong values
			}
			return e2gProperties;
		}

		/// <summary>
		/// Applies the same filtering as the Hashtable parser but keeps only values, so repeated
		/// keys are allowed: "Equipment=E1, Equipment=E2" gives E1 and E2 in that order.
		/// </summary>
		protected static ArrayList GetArrayListFromReturnResultString(string r)
		{
			string[] result_pairs = r.Split(',');
			ArrayList e2gProperties = new ArrayList();

			foreach (string s in result_pairs)
			{
				//don't ask why they return string[][] !!!!!!!
				if (s.IndexOf("=") > 0)
				{
					string[] key_value = s.Split('=');

					/*    check to see if its a Metadata field       */
					string key = key_value[0].Trim();
					if (E2GFieldHashtable.E2GFieldIDsHashtable[key] != null)
					{
						e2gProperties.Add(key_value[1].Trim());
						
					}
				}
			}

			return e2gProperties;
		}


        /// <summary>
        /// Splits a tab-separated reply into a list. Empty entries are kept, so "A\t\tB" gives "A",
        /// "", "B". A null input returns null rather than an empty list.
        /// </summary>
        public static ArrayList String2Array(string s)
        {

			//if result string is null the service could not be reached
			if (s == null)
			{
				return null;
			}

			// if result string is "" then exact match or returntype not compatible with requested type
			if (s == "")
			{
				return new ArrayList();
			}
			char delimiter = '\t';

			string[] result = s.Split(delimiter);

			ArrayList retVal = new ArrayList();

			for (int iter = 0; iter < result.Length; iter++)
			{
				retVal.Add(result[iter]);
			}

			return retVal;
        }

		/// <summary>
		/// Starts from an empty message, so the result holds only this entity's pairs, mapped
		/// through the family's table from field ID to remote ID.
		/// </summary>
		protected static string GetMapStringFromEntity(Entity entity, ApiRbiFamily family, bool metricFlag)
		{
			//props 
			string msgToE2G = string.Empty;
			
			//get hash table of the family beldavia -> e2g id
			Hashtable validFields = APIRBIAction.GetHashTableFromAPIRBIFamily(family, false);

			return GetMapStringFromEntityUsingHashTable(entity, ref msgToE2G, validFields, metricFlag);
		}

		/// <summary>
		/// Walks the record's fields in their own order and appends "remoteId\tvalue" for each
		/// field listed in validFields that has a non-null value. Empty Nominal_Thickness and
		/// Furnished_Thk values are skipped. The text is appended to the incoming msgToE2G, which
		/// is both updated through ref and returned.
		/// </summary>
		protected static string GetMapStringFromEntityUsingHashTable(Entity entity, ref string msgToE2G, Hashtable validFields, bool metricFlag)
		{
			char delim = '\t';

            // One reader is created per call and reused for every metric conversion below.
            UomReader uomReader = UomReader.CreateInstance(entity.ApplicationUser);

			//iterate over the fields
			foreach (DataField dField in ((DataRecord)entity).Fields)
			{
				//is the field we are iterating a valid field for the entity? (fieldId),(e2gId)
				if (validFields[dField.ID] != null && dField.Value != null)
				{
                    //skip empty thickness values
                    if (validFields[dField.ID].ToString() == "Nominal_Thickness" && dField.Value.ToString() == "")
                    {

                    }
                    else if (validFields[dField.ID].ToString() == "Furnished_Thk" && dField.Value.ToString() == "")
                    {

                    }
                    else
                    {
						//we found the field its a valid field and we got the value
						//the wire protocol only supports strings but the numeric values on the DataRecord are double so no Convert is necessary					
						//add the E2G id for the field
						string e2gValueString;

						// Dates are sent as a four-digit year, month and day, with no time part.
						if(typeof(System.DateTime).IsAssignableFrom(dField.Value.GetType()))
						{
							e2gValueString = ((DateTime)dField.Value).ToString("yyyy-MM-dd");
						}
						else if(typeof(System.Boolean).IsAssignableFrom(dField.Value.GetType()))
						{
							// Booleans become "Y" or "N", the same letters GetMetricFlag reads
							// back.
							bool booleanValue = (bool)dField.Value;
							if(booleanValue)
							{
								e2gValueString = "Y";
							}
							else
							{
								e2gValueString = "N";
							}
						}
						else if(typeof(System.Double).IsAssignableFrom(dField.Value.GetType()))
						{
							//we need to check to see if the set is metric or english, and adjust it to the
							//db base units
							if(metricFlag)
							{
								//does the field have an UOM
								Beldavia.Core.Uom.Uom fromUom = dField.MetadataField.UnitOfMeasure;
								// Converts only when the field has a unit and E2GUom names a
								// target unit for the field's remote ID; otherwise the base value
								// is sent unconverted. The type test is made on Value, but the
								// number sent is BaseValue.
								if(fromUom != null && APIRBITypeHashTables.E2GUom[validFields[dField.ID]] != null)
								{
									string fromUomId = fromUom.ID;
									string toUomId = APIRBITypeHashTables.E2GUom[validFields[dField.ID]].ToString();

									double e2gValueDouble = uomReader.ConvertValue(Convert.ToDouble(dField.BaseValue),fromUomId,toUomId.ToUpperInvariant());
									// Numbers are written with the invariant culture, so the
									// decimal separator is always a point.
									e2gValueString = e2gValueDouble.ToString(CultureInfo.InvariantCulture);
								}
								else
								{
									//store the BA in the e2g fields
									e2gValueString = Convert.ToString(dField.BaseValue, CultureInfo.InvariantCulture);
								}
							}
							else
							{
								//store the BA in the e2g fields
								e2gValueString = Convert.ToString(dField.BaseValue, CultureInfo.InvariantCulture);
							}
						}
						else
						{
							// Other values, strings among them, are sent through ToString
							// unchanged, so a tab or comma inside such a value enters the message
							// as it is.
							e2gValueString = dField.Value.ToString();
						}

						// Only the first pair has no leading tab. Example: after "A\t1", adding
						// field B with true gives "A\t1\tB\tY".
						if (msgToE2G == string.Empty)
						{
							msgToE2G = validFields[dField.ID].ToString() + delim + e2gValueString;

						}
						else
						{
							msgToE2G = msgToE2G + delim + validFields[dField.ID].ToString() + delim + e2gValueString;
						}
					}
				}
			}

			return msgToE2G;
		}

		/// <summary>
		/// Fills EnabledTabs from four flag strings, one character per damage type in a fixed
		/// order. All four service calls happen before the table is replaced, so a failed call
		/// leaves the previous table in place. The strings must be at least 4, 10, 4 and 16
		/// characters long; a shorter one makes Substring throw after the new table is assigned,
		/// leaving it partly filled. Errors here are not passed through CheckErrorCodes.
		/// </summary>
		public static void BuildEnabledTabsHashTable(Entity analysis)
		{
            string corp = ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_CORP_C").Value.ToString();
            string plant = ((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PLANT_C").Value.ToString();
            string unit = ((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_PROC_UNIT_C").Value.ToString();
            string equip = ((DataRecord)analysis).Fields.FindItem("MI_ARANAL00_EQUIP_C").Value.ToString();
            string comp = ((DataRecord)analysis).Fields.FindItem("MI_CRITANAL_COMP_C").Value.ToString();
            string sid = ((DataRecord)analysis).ApplicationUser.SessionID;

            string brittleEnabledTabs = WebService(analysis.ApplicationUser).getBrittleFracturePanelTabIndexes(corp, plant, unit, equip, comp, sid);
            string crackingEnabledTabs = WebService(analysis.ApplicationUser).getCrackingPanelTabIndexes(corp, plant, unit, equip, comp, sid);
            string externalEnabledTabs = WebService(analysis.ApplicationUser).getExternalPanelTabIndexes(corp, plant, unit, equip, comp, sid);
            string thinningEnabledTabs = WebService(analysis.ApplicationUser).getThinningPanelTabIndexes(corp, plant, unit, equip, comp, sid);

            // build the array 
            E2GClient.EnabledTabs = new Hashtable();
            // Position 0 of each string maps to the first name listed for it. Example: a thinning
            // string starting "101" enables Thinning Damage and Equipment Linings but not Thinning
            // Supplement. These names are the keys GetDamage and GetThinningSupplemental look up.
            E2GClient.EnabledTabs.Add("885 F Embrittlement", brittleEnabledTabs.Substring(0, 1));
            E2GClient.EnabledTabs.Add("Low Temperature Brittle Fracture", brittleEnabledTabs.Substring(1, 1));
            E2GClient.EnabledTabs.Add("Sigma Phase Embrittlement", brittleEnabledTabs.Substring(2, 1));
            E2GClient.EnabledTabs.Add("Temper Embrittlement", brittleEnabledTabs.Substring(3, 1));
            E2GClient.EnabledTabs.Add("Amine Cracking", crackingEnabledTabs.Substring(0, 1));
            E2GClient.EnabledTabs.Add("Carbonate Cracking", crackingEnabledTabs.Substring(1, 1));
            E2GClient.EnabledTabs.Add("Caustic Cracking", crackingEnabledTabs.Substring(2, 1));
            E2GClient.EnabledTabs.Add("Chloride Cracking", crackingEnabledTabs.Substring(3, 1));
            E2GClient.EnabledTabs.Add("HIC SOHIC H2S", crackingEnabledTabs.Substring(4, 1));
            E2GClient.EnabledTabs.Add("HIC SOHIC HF", crackingEnabledTabs.Substring(5, 1));
            E2GClient.EnabledTabs.Add("HSC HF", crackingEnabledTabs.Substring(6, 1));
            E2GClient.EnabledTabs.Add("Polythionic Acid Cracking", crackingEnabledTabs.Substring(7, 1));
            E2GClient.EnabledTabs.Add("SSC H2S", crackingEnabledTabs.Substring(8, 1));
            E2GClient.EnabledTabs.Add("Other Cracking", crackingEnabledTabs.Substring(9, 1));
            E2GClient.EnabledTabs.Add("CUI Austenitic Stainless Steels", externalEnabledTabs.Substring(0, 1));
            E2GClient.EnabledTabs.Add("CUI Carbon & Low Alloy Steels", externalEnabledTabs.Substring(1, 1));
            E2GClient.EnabledTabs.Add("External SCC Of Austenitic Stainless Steels", externalEnabledTabs.Substring(2, 1));
            E2GClient.EnabledTabs.Add("External Corrosion Carbon & Low Alloy Steels", externalEnabledTabs.Substring(3, 1));
            E2GClient.EnabledTabs.Add("Thinning Damage", thinningEnabledTabs.Substring(0, 1));
            E2GClient.EnabledTabs.Add("Thinning Supplement", thinningEnabledTabs.Substring(1, 1));
            E2GClient.EnabledTabs.Add("Equipment Linings", thinningEnabledTabs.Substring(2, 1));
            E2GClient.EnabledTabs.Add("Amine Corrosion", thinningEnabledTabs.Substring(3, 1));
            E2GClient.EnabledTabs.Add("H2S/H2 Corrosion", thinningEnabledTabs.Substring(4, 1));
            E2GClient.EnabledTabs.Add("HCL Corrosion", thinningEnabledTabs.Substring(5, 1));
            E2GClient.EnabledTabs.Add("HF Corrosion", thinningEnabledTabs.Substring(6, 1));
            E2GClient.EnabledTabs.Add("High Temperature Oxidation Corrosion", thinningEnabledTabs.Substring(7, 1));
            E2GClient.EnabledTabs.Add("Sour Water Corrosion", thinningEnabledTabs.Substring(8, 1));
            E2GClient.EnabledTabs.Add("Sulfuric Acid Corrosion", thinningEnabledTabs.Substring(9, 1));
            E2GClient.EnabledTabs.Add("Sulfidic/Napthinic Acid Corrosion", thinningEnabledTabs.Substring(10, 1));
            E2GClient.EnabledTabs.Add("Acid Sour Water Corrosion", thinningEnabledTabs.Substring(11, 1));
            E2GClient.EnabledTabs.Add("CO2 Corrosion", thinningEnabledTabs.Substring(12, 1));
            E2GClient.EnabledTabs.Add("Cooling Water Corrosion", thinningEnabledTabs.Substring(13, 1));
            E2GClient.EnabledTabs.Add("Soil Corrosion", thinningEnabledTabs.Substring(14, 1));
            E2GClient.EnabledTabs.Add("Tank Floor Corrosion", thinningEnabledTabs.Substring(15, 1));

		}

        //parse message for RBI errors thrown by E2G and return more meaningfull messages to client
        public static string CheckErrorCodes(string errorMessage)
        {
            // Tests phrases in a fixed order and returns on the first match; an empty result means
            // no phrase matched, and the caller rethrows a plain Exception. For MISSING_FIELDS,
            // the phrase and the three characters after it are skipped, and the remainder is
            // appended to the resource text. For example, "MISSING_FIELDS : Unit, Plant" yields
            // the resource text, ": " and "Unit, Plant". The phrase must be followed by at least
            // three characters, or Substring throws.
            if (errorMessage.IndexOf("MISSING_FIELDS") != -1)
            {

                //unique phrase in exception message from webservice proxy
                int beginMsg = errorMessage.IndexOf("MISSING_FIELDS") + "MISSING_FIELDS".Length + 3;
                errorMessage = Resources.Retrieve("MISSING_FIELDS") + ": "
                                                    + errorMessage.Substring(beginMsg);
                return errorMessage;
            }
            else if (errorMessage.IndexOf("SERVICE_NOT_RUNNING") != -1)
            {
                errorMessage = Resources.Retrieve("SERVICE_NOT_RUNNING");
                return errorMessage;
            }
            else if (errorMessage.IndexOf("UNABLE_TO_LOG_ON") != -1)
            {
                errorMessage = Resources.Retrieve("UNABLE_TO_LOG_ON");
                return errorMessage;
            }
            else if (errorMessage.IndexOf("The underlying connection was closed: Unable to connect to the remote server.") != -1)
            {
                // After this mapping the message equals the TOMCAT_DOWN resource text. Such an
                // exception can be caught again, for example when thrown by Logon inside
                // WebService and caught by GetCorporation. The equality test below then returns
                // the text unchanged, so it stays a BeldaviaException.
                errorMessage = Resources.Retrieve("TOMCAT_DOWN");
                return errorMessage;
            }
            else if (errorMessage == Resources.Retrieve("TOMCAT_DOWN"))
            {
                // we already handled an exception of this type
                return errorMessage;
            }
            else if (errorMessage.IndexOf("The operation has timed-out.") != -1)
            {
                errorMessage = Resources.Retrieve("TIME_OUT");
                return errorMessage;
            }
            //restart tomcat if reponse code is 500
            else if (errorMessage.IndexOf("RESTART_TOMCAT") != -1)
            {
                errorMessage = Resources.Retrieve("RESTART_TOMCAT");
                return errorMessage;
            }
            // Unknown messages give an empty string, which every caller in this class tests for.
            return string.Empty;
        }
	}
}
