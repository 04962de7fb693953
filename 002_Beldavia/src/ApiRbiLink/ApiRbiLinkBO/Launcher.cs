/*
 * Carries out a record action named in a framework URL for each entity key the URL lists, with a
 * progress window shown during the loop and closed in a finally block. ProcessUrl parses the
 * action, resolves each key to an analysis, and dispatches to the calculator engine, an external
 * client process, cloning or deletion. An analysis comes from the record itself, from a
 * component's driving-risk analysis, or from a plan when recommendations are generated. Cloning
 * runs CloneEntity, which copies the analysis and its related records through CopyRelated and Copy
 * in one Updater batch, and then SynchInspHistLOE, which merges inspection-effectiveness data into
 * inspection histories by date.
 */
using System.Windows.Forms;
using System;
using System.Diagnostics;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.DataClasses;
using Beldavia.Core.Metadata;
using Beldavia.Registry.Framework;
using Beldavia.Registry.RecordManager.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.ApiRbiLink;
using DialogResult =System.Windows.Forms.DialogResult;
using MessageBox = Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox;
using Beldavia.RBI.buss;
using Beldavia.Common.Protocol;
using System.Threading;

namespace Beldavia.ApiRbiLink.ApiRbiLinkBO
{
    /// <summary>
    /// Holds no fields, so each ProcessUrl call works from its URL and the application context
    /// alone.
    /// </summary>
    public class Launcher : IBeldaviaUrlLaunchable
    {
        /// <summary>
        /// ProcessUrl matches the URL's Action parameter against these names without regard to
        /// case. GenerateRecommendations is handled after the switch, because it starts from a plan
        /// record rather than an analysis.
        /// </summary>
        public enum Action
        {
            Analyze,
            ReceiveResults,
            SendData,
            SendAnalyzeReceive,
            ComponentCalculate,
            LaunchAPIRBI,
            CreateInspectionTask,
            GenerateRecommendations,
            CreateNewFrom,
            Delete
        }

        [Flags]
        enum Options
        {
            xxx
        }

        /// <summary>
        /// ProcessUrl turns these member names into URL parameter names with ToString. EntityKeys
        /// is read with GetValues, so one URL can carry several keys.
        /// </summary>
        public enum Parameter
        {
            Action,
            EntityKeys,
            Options,
            Hierarchy
        }

        public Launcher()
        {
        }

        public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
        {
            BeldaviaUri mUri = new BeldaviaUri(url, false);
            // Every value of the EntityKeys parameter is collected here; each one is later parsed
            // as a long record key.
            string[] analysisKeys = mUri.Parameters.GetValues(Parameter.EntityKeys.ToString());
            long[] keys;

            // Created before the try block so that the finally block can close it on every path
            // out of the method.
            APIRBIProgress apiRbiProgress = new APIRBIProgress();

            try
            {
                // With no keys nothing else runs, and the progress window is never shown.
                if (analysisKeys.Length > 0)
                {
                    // Parsing happens before the progress window is shown. A non-numeric or
                    // out-of-range key throws here, and the finally block finds the window not
                    // visible.
                    keys = CopyStringArrayToLongArray(analysisKeys);

                    string oper = mUri.Parameters[Parameter.Action.ToString()];

                    Action action;
                    RecordManagerForm recordManagerForm = null;

                    try
                    {
                        // The last argument makes the match ignore case, so "senddata" and
                        // "SENDDATA" both give SendData. An unknown name fails, and its full
                        // exception text is rethrown inside an ApplicationException.
                        action = (Action)Enum.Parse(typeof(Action), oper, true);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(ex.ToString());
                    }

                    FrameworkWindowCollection frameWorkWindows = BeldaviaApplicationContext.Current.FrameworkWindows;

                    // Only the most recently added framework window is checked; with three windows
                    // that is index 2. When its current window is a RecordManagerForm, that form's
                    // session loads the entities and its tree is reloaded after the changes.
                    if (frameWorkWindows != null && frameWorkWindows.Count > 0)
                    {
                        MainFrameworkWindow frame = frameWorkWindows[frameWorkWindows.Count - 1];
                        if (typeof(RecordManagerForm).IsAssignableFrom(frame.CurrentWindow.GetType()))
                        {
                            recordManagerForm = (RecordManagerForm)frame.CurrentWindow;
                        }
                    }
                    // Refresh forces the window to paint at once, before the keys are processed
                    // one by one below.
                    apiRbiProgress.Show();
                    apiRbiProgress.Refresh();

                    #region Analyze
                    // Keys are handled independently. A key whose record is skipped or refused
                    // shows its own message box, and the loop moves on to the next key.
                    foreach (long key in keys)
                    {
                        Entity entity = null, analysis = null, component = null;

                        // The entity loads through the form's session when a record manager is
                        // open; otherwise it loads through the application user.
                        if (recordManagerForm != null)
                            entity = Entity.ExistingEntity(recordManagerForm.ExplorerControl.CurrentSession, key);
                        else
                            entity = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User, key);

                        // An MI_ARANAL00 record is its own analysis. A record in one of the six
                        // component families is mapped to its analysis by query. Any other family
                        // leaves analysis null, so the switch is skipped for it.
                        if (entity.Family.ID == "MI_ARANAL00")
                        {
                            analysis = entity;
                        }
                        else if (entity.Family.ID == "MI_ARBIFFC0" ||
                                 entity.Family.ID == "MI_ARPIPCOM" ||
                                 entity.Family.ID == "MI_ARBIPCC0" ||
                                 entity.Family.ID == "MI_ARBISHC0" ||
                                 entity.Family.ID == "MI_ARBITBC0" ||
                                 entity.Family.ID == "MI_ARBITBCO")
                        {
                            component = entity;

                            Command command = new Command(BeldaviaApplicationContext.Current.User);

                            // Finds analyses linked to this component through MIR_CMT_ANS whose
                            // driving-risk flag is 'Y'. The component key is a long, so appending
                            // it gives a plain number in the text.
                            command.CommandText = "SELECT [MI_AR_ANLYS].ENTY_KEY " +
                                                  "FROM [MI_AR_CMPNT] " +
                                                  "JOIN {MIR_CMT_ANS} ON [MI_AR_CMPNT].ENTY_KEY = {MIR_CMT_ANS}.PRED_ENTY_KEY " +
                                                  "JOIN [MI_AR_ANLYS] ON {MIR_CMT_ANS}.SUCC_ENTY_KEY = [MI_AR_ANLYS].ENTY_KEY " +
                                                  "WHERE [MI_AR_ANLYS].[MI_CRITANAL_EQ_DRIVE_RISK_F] = 'Y' AND " +
                                                  "[MI_AR_CMPNT].ENTY_KEY = " + component.Key;

                            Rowset rowset = command.Execute();

                            // When several analyses match, the first row returned is used.
                            if (rowset.Rows.Count > 0)
                            {
                                analysis = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User,
                                                                 Convert.ToInt64(rowset.Rows[0][0]));
                            }
                            else
                            {
                                // With no driving-risk analysis, analysis stays null, and this key
                                // gets the warning and no action.
                                MessageBox.Show(Resources.Retrieve("NO_DRIVING_RISK_FOUND", component.ID), Resources.Retrieve("NO_DRIVING_RISK_FOUND_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                            }
                        }

                        if (analysis != null)
                        {
                            // Each calculator case reads the completed flag first. An analysis
                            // already marked complete gets a warning instead of being sent,
                            // calculated or read back.
                            switch (action)
                            {
                                case Action.SendAnalyzeReceive:
                                    {
                                        // Send, calculate and read back run in that order, each
                                        // waiting for the previous one to return.
                                        if (!Convert.ToBoolean(analysis.Fields.FindItem("MI_CRITANAL_EQ_RSK_COMPLETED_F").Value))
                                        {
                                            APIRBICalculatorEngine.SendData(analysis);
                                            APIRBICalculatorEngine.Calculate(analysis);
                                            // Passed by ref, so the engine may replace the
                                            // analysis instance. The selected tree node is then
                                            // reloaded to show the returned values.
                                            APIRBICalculatorEngine.GetData(ref analysis);
                                            if (recordManagerForm != null)
                                            {
                                                recordManagerForm.ExplorerControl.ReloadSelectedNode();
                                                recordManagerForm.Refresh();
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(Resources.Retrieve("ACTION_INVALID_RISK_COMP"), Resources.Retrieve("ACTION_INVALID_RISK_COMP_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                        }

                                        break;
                                    }
                                case Action.SendData:
                                    {
                                        if (!Convert.ToBoolean(analysis.Fields.FindItem("MI_CRITANAL_EQ_RSK_COMPLETED_F").Value))
                                        {
                                            APIRBICalculatorEngine.SendData(analysis);
                                        }
                                        else
                                        {
                                            MessageBox.Show(Resources.Retrieve("ACTION_INVALID_RISK_COMP"), Resources.Retrieve("ACTION_INVALID_RISK_COMP_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                        }

                                        break;
                                    }
                                case Action.Analyze:
                                    {
                                        if (!Convert.ToBoolean(analysis.Fields.FindItem("MI_CRITANAL_EQ_RSK_COMPLETED_F").Value))
                                        {
                                            APIRBICalculatorEngine.Calculate(analysis);
                                        }
                                        else
                                        {

                                            MessageBox.Show(Resources.Retrieve("ACTION_INVALID_RISK_COMP"), Resources.Retrieve("ACTION_INVALID_RISK_COMP_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                        }

                                        break;
                                    }
                                case Action.ReceiveResults:
                                    {
                                        // In C#, continue here moves the enclosing foreach to its
                                        // next key. When ExistsInE2G returns false, the key is
                                        // skipped without any message.
                                        if (!E2GClient.ExistsInE2G(analysis, BeldaviaApplicationContext.Current.User))
                                        {
                                            continue;
                                        }

                                        if (!Convert.ToBoolean(analysis.Fields.FindItem("MI_CRITANAL_EQ_RSK_COMPLETED_F").Value))
                                        {
                                            APIRBICalculatorEngine.GetData(ref analysis);

                                            if (recordManagerForm != null)
                                            {
                                                recordManagerForm.ExplorerControl.ReloadSelectedNode();
                                                recordManagerForm.Refresh();
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(Resources.Retrieve("ACTION_INVALID_RISK_COMP"), Resources.Retrieve("ACTION_INVALID_RISK_COMP_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                        }
                                        break;
                                    }
                                case Action.LaunchAPIRBI:
                                    {
                                        // Starts ApirbiClient with arguments built from the
                                        // analysis, from the fixed working directory below.
                                        // ExecuteProcess blocks until the client exits, so the
                                        // remaining keys wait for it.
                                        string E2GPath = @"ApirbiClient";
                                        string E2GArguments = E2GClient.BuildE2GClientArguments(analysis);
                                        ProcessStartInfo psi = new ProcessStartInfo(E2GPath, E2GArguments);
                                        psi.WorkingDirectory = @"C:\Apirbi_Installation";
                                        ExecuteProcess(psi);
                                        break;
                                    }
                                case Action.CreateNewFrom:
                                    {
                                        // CloneEntity saves the copy and its related records.
                                        // SynchInspHistLOE then adds or updates inspection
                                        // histories on the copy and returns that same instance,
                                        // which the tree then loads.
                                        Entity analysisCopy = CloneEntity(analysis);
                                        analysisCopy = SynchInspHistLOE(analysisCopy,
                                                               MetadataReader.CreateInstance(
                                                                   BeldaviaApplicationContext.Current.User));
                                       
                                        if (recordManagerForm != null)
                                        {

                                            recordManagerForm.ExplorerControl.LoadTree(analysisCopy);
                                        }
                                        break;
                                    }
                                case Action.Delete:
                                    {
                                        

                                        Command command = new Command(BeldaviaApplicationContext.Current.User);

                                        // Looks for recommendations under any plan of this
                                        // analysis. Deletion is offered only when none are found.
                                        command.CommandText = "SELECT [MI_APIRECOM].ENTY_KEY " +
                                                              "FROM [MI_ARANAL00] " +
                                                              "JOIN_SUCC [MI_API_PLAN] " +
                                                              "JOIN_SUCC [MI_APIRECOM] ON {MI Has Recommendations} ON {MIR_HSINSPLN} " +
                                                              "WHERE  [MI_ARANAL00].ENTY_KEY  = " + analysis.Key;

                                        Rowset rowset = command.Execute();
                                        if (rowset.Rows.Count == 0)
                                        {
                                            // The record is removed only after the user answers
                                            // Yes; a No leaves it unchanged.
                                            DialogResult result = MessageBox.ShowMessage(Resources.Retrieve("CONFIRM_RECORD_DELETE", analysis.ID.ToString()), Resources.Retrieve("CONFIRM_RECORD_DELETE_HDR"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                                            if (result == DialogResult.Yes)
                                            {

                                                DeleteAnalysis(analysis);
                                            }
                                        }
                                        else
                                        {
                                            // The progress window is closed before the warning.
                                            // Later keys then run without it, and the finally
                                            // block skips Close because Visible is false.
                                            if (apiRbiProgress.Visible)
                                            {
                                                apiRbiProgress.Close();
                                            }
                                            MessageBox.Show(Resources.Retrieve("DELETE_RECOMMENDATION"), Resources.Retrieve("OPERATION_NOT_ALLOWED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                        }
                                        break;
                                    }
                            }
                        }

                        // This check is separate from the switch above. It needs the URL record
                        // itself to be an MI_API_PLAN, whose analysis is then found through
                        // MIR_HSINSPLN.
                        if (action == Action.GenerateRecommendations && (entity.Family.ID == "MI_API_PLAN"))
                        {
                            Command command = new Command(BeldaviaApplicationContext.Current.User);

                            command.CommandText = "SELECT [MI_ARANAL00].ENTY_KEY " +
                                                  "FROM [MI_ARANAL00] " +
                                                  "JOIN_SUCC [MI_API_PLAN] ON {MIR_HSINSPLN} " +
                                                  "WHERE [MI_API_PLAN].ENTY_KEY = " + entity.Key;

                            Rowset rowset = command.Execute();
                            // Recommendations are generated only when exactly one analysis owns
                            // the plan. Zero or several rows skip the key without a message.
                            if (rowset.Rows.Count == 1)
                            {
                                string sKey = rowset.Rows[0][0].ToString();
                                analysis = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User,
                                                                 Convert.ToInt64(sKey));
                                //Check if Risk Calculation Complete set
                                if (Convert.ToBoolean(analysis.Fields.FindItem("MI_CRITANAL_EQ_RSK_COMPLETED_F").Value))
                                {
                                    MessageBox.Show(Resources.Retrieve("GEN_RECOM_RISK_C_SET"), Resources.Retrieve("OPERATION_NOT_ALLOWED_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                    // A completed analysis blocks generation for this key, and the
                                    // loop goes on to the next key.
                                    continue;
                                }
                                // The analysis must also carry the driving-risk flag. Otherwise
                                // the user is warned, with the analysis ID in the message.
                                if (Convert.ToBoolean(analysis.Fields.FindItem("MI_CRITANAL_EQ_DRIVE_RISK_F").Value))
                                {

                                    ApiRbiBL.GenerateRecommendations(entity, analysis);

                                    if (recordManagerForm != null)
                                    {
                                        recordManagerForm.ExplorerControl.ReloadSelectedNode();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Resources.Retrieve("NO_DRIVING_NOT_SET", analysis.ID), Resources.Retrieve("GEN_RECOMMENDATION_ERROR_HDR"), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Warning);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            finally
            {
                // Runs whether the loop finished or threw, so an open progress window does not
                // stay on screen.
                if (apiRbiProgress.Visible)
                {
                    apiRbiProgress.Close();
                }
            }
        }

        #region Utility Methods

        /// <summary>
        /// Returns null for a null or empty array, though ProcessUrl calls it only after checking
        /// the length. long.Parse throws on text such as "abc" or "9223372036854775808", so a
        /// single bad key stops the whole URL.
        /// </summary>
        long[] CopyStringArrayToLongArray(string[] stringValues)
        {
            if (stringValues == null || stringValues.Length <= 0)
                return null;

            long[] longValues = new long[stringValues.Length];

            for (int count = 0; count < stringValues.Length; count++)
            {
                longValues[count] = long.Parse(stringValues[count]);
            }

            return longValues;
        }


        /// <summary>
        /// Will copy an APIAnalysis and return a persisted copy.
        /// </summary>
        /// <param name="analysis"></param>
        /// <returns></returns>
        private Entity CloneEntity(Entity analysis)
        {
            // Collects the new analysis and every copied related entity, then writes them together
            // in the Update call at the end.
            Updater updater =new Updater( BeldaviaApplicationContext.Current.User);

            MetadataReader mr = MetadataReader.CreateInstance(BeldaviaApplicationContext.Current.User);
            //Create new APIAnalysis we then fully clone the data the users current anaylsis can be delete at this point without affecting the clones data
            Entity analysisCopy = Entity.NewEntity(analysis.ApplicationUser, analysis.Family.Key);

            //Copy the fields in the current analysis to the new one accept the ones we don't want.
            foreach (DataField field in analysis.Fields)
            {
                // These fields are left out of the copy: the driving-risk and completed flags, the
                // completion date, the analysis ID, and the import and export fields. The copy
                // keeps whatever values NewEntity gives them.
                if (field.ID != "MI_CRITANAL_EQ_DRIVE_RISK_F" &&
                    field.ID != "MI_CRITANAL_EQ_RSK_COMPLETED_F" &&
                    field.ID != "MI_AN_ANALY_ID_CHR" &&
                    field.ID != "MI_CRITANAL_EQ_RSK_COMP_DATE_D" &&
                    field.ID != "MI_ARANAL00_UID_IMPOR_CHR" &&
                    field.ID != "MI_ARANAL00_TIMES_IMPOR_DT" &&
                    field.ID != "MI_ARANAL00_UID_EXPOR_CHR" &&
                    field.ID != "MI_ARANAL00_TIMES_EXPOR_DT")
                {
                    // The copy was created in the same family as the source, so every field ID
                    // found here also exists on the copy.
                    analysisCopy.Fields.FindItem(field.ID.ToString()).Value = field.Value;
                }
            }
            updater.Add(analysisCopy);

            // Both relationship sets are loaded so that the Find calls below, and those in
            // CopyRelated, can see them.
            analysis.LoadPredecessorRelationships(false);
            analysis.LoadSuccessorRelationships(false);

            // When the analysis has a MIR_HSARCRAN predecessor, the first one is linked to the
            // copy as well. The copy is linked to the existing record, not to a copy of it.
            RelationshipCollection rcoll = analysis.PredecessorRelationships.Find(RelationshipProperty.PredecessorID, "MIR_HSARCRAN");

            long relationshipKey = mr.RelationshipFamilies.FindItem("MIR_HSARCRAN").Key;

            if (rcoll.Count > 0)
            {
                Entity pred = rcoll[0].Predecessor;

                Relationship.NewRelationship(BeldaviaApplicationContext.Current.User, relationshipKey, pred, analysisCopy);
            }

            // Each of the four successor families is copied, and the new entities go into the same
            // batch as the analysis copy.
            updater.Add(CopyRelated(analysis, analysisCopy, "MIR_HSARBIDME", mr));
            updater.Add(CopyRelated(analysis, analysisCopy, "MIR_HSINSHST", mr));
            updater.Add(CopyRelated(analysis, analysisCopy, "MIR_HSINSPLN", mr));
            updater.Add(CopyRelated(analysis, analysisCopy, "MIR_HSARCONEVA", mr));

            // One detailed update writes the copy and all the copied related records; the saved
            // copy is then returned.
            updater.Update(UpdateMode.Detailed);
            return analysisCopy;
        }

        /// <summary>
        /// Copies every successor of analysis reached through relationshipID and links each new
        /// copy under analysisCopy with the same relationship family. An MI_ARTHIN00 successor also
        /// has its MIR_HSSUPEVA successors copied and linked under its own copy. All new entities,
        /// at both levels, come back in one flat collection for the caller's Updater.
        /// </summary>
        private EntityCollection CopyRelated(Entity analysis, Entity analysisCopy, string relationshipID, MetadataReader mr)
        {
            EntityCollection eCollToReturn = new EntityCollection();

            //Get all Entities with specified relationship
            EntityCollection eColl = analysis.SuccessorRelationships.Find(RelationshipProperty.PredecessorID, relationshipID).SuccessorCollection();

            long relationshipKey = mr.RelationshipFamilies.FindItem(relationshipID).Key;

            foreach (Entity toCopy in eColl)
            {
                Entity successor = Copy(toCopy);

                Relationship aRelationship = Relationship.NewRelationship(BeldaviaApplicationContext.Current.User, relationshipKey, analysisCopy, successor);

                eCollToReturn.Add(successor);

                //If the entity copied was a SuppInspHist then we want 
                if (((Beldavia.Core.Metadata.MetadataCollectionItem)toCopy.Family).ID.ToString() == "MI_ARTHIN00")
                {
                    // The source successor's relationships are loaded before the search, since
                    // they were not loaded on the analysis.
                    toCopy.LoadSuccessorRelationships();
                    EntityCollection suppInspCollection = toCopy.SuccessorRelationships.Find(RelationshipProperty.PredecessorID, "MIR_HSSUPEVA").SuccessorCollection();

                    long suppInspRelKey = mr.RelationshipFamilies.FindItem("MIR_HSSUPEVA").Key;

                    foreach (Entity currentEntity in suppInspCollection)
                    {
                        Entity aEntityToCopy = Copy(currentEntity);

                        Relationship aRelationship1 = Relationship.NewRelationship(BeldaviaApplicationContext.Current.User, suppInspRelKey, successor, aEntityToCopy);

                        eCollToReturn.Add(aEntityToCopy);
                    }
                }
            }

            return eCollToReturn;
        }


        /// <summary>
        /// This method copies all non calculated fields and returns a copy.
        /// </summary>
        /// <param name="toCopy"></param>
        /// <returns></returns>
        private Entity Copy(Entity toCopy)
        {
            // The new entity is created under the current application user, in the same family as
            // toCopy.
            Entity copy = Entity.NewEntity(BeldaviaApplicationContext.Current.User, toCopy.Family.Key);
            foreach (DataField df in toCopy.Fields)
            {
                // Calculated fields are not copied, so their values come from the new record
                // rather than the source.
                if (!df.MetadataField.IsCalculated)
                {
                    copy.Fields[df.ID].Value = toCopy.Fields[df.ID].Value;
                }
            }

            return copy;
        }

        /// <summary>
        /// Updates the histories on analysis from inspection-effectiveness records that share its
        /// component value, and adds the analysis, the matched histories and any new histories to
        /// one Updater.
        /// </summary>
        private Entity SynchInspHistLOE(Entity analysis, MetadataReader mr)
        {

            Command command = new Command(BeldaviaApplicationContext.Current.User);
            Updater updater = new Updater(BeldaviaApplicationContext.Current.User);
            // The analysis is in the batch, so it is saved together with any histories linked to
            // it below.
            updater.Add(analysis);

            // Doubling each apostrophe keeps the value inside the quoted literals below; for
            // example, A'1 becomes A''1.
            string componentValue = Convert.ToString(analysis.Fields.FindItem("MI_CRITANAL_COMP_C").Value).Replace("'", "''");

            //First select all Inspection History's of the component
            command.CommandText = "SELECT [MI_AR_I_HSY].[MI_AR_I_HSY_INSP_DATE_C], [MI_AR_I_HSY].ENTY_KEY " +
                                  "FROM [MI_ARANAL00] JOIN_SUCC [MI_AR_I_HSY] ON {MIR_HSINSHST} " +
                                  "WHERE [MI_ARANAL00].[MI_CRITANAL_COMP_C] = '" + componentValue + "'";

            Rowset inspHist = command.Execute();

            // Column 0 is the effectiveness key and column 1 its inspection date, the reverse of
            // the history query's column order.
            command.CommandText =  "SELECT [MI_AR_I_EFS].ENTY_KEY, [MI_AR_I_EFS].[MI_AR_I_EFS_INSPE_DATE_D] " +"FROM [MI_AR_I_EFS] "+"WHERE [MI_AR_I_EFS].[MI_AR_I_EFS_COMPONENT_C] = '" + componentValue + "'";

            Rowset inspEffectiveness = command.Execute();

            var inspEffec_notused = new System.Collections.ArrayList();
            foreach (RowsetRow inspEffRow in inspEffectiveness.Rows)
            {
                bool isInHistory = false;
                long entityKeyConnected = 0;
                // Every history row is checked against the effectiveness date, comparing only the
                // date part, so two times on the same day match. When several histories match, the
                // key of the last one wins.
                foreach (RowsetRow inspHistRow in inspHist.Rows)
                {
                    var inspHistRow_Date = (DateTime)inspHistRow[0] ;
                  if (inspHistRow_Date.Date == ((DateTime) inspEffRow[1]).Date)
                  {
                      isInHistory = true;
                      entityKeyConnected = Convert.ToInt64(inspHistRow[1]);
                  }
                }

                if (!isInHistory)
                {
                    inspEffec_notused.Add(inspEffRow[0]);
                }
                else
                {
                    Entity HistForThisEffec = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User,
                                                                  entityKeyConnected);
                    Entity EffecForThisHist = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User,
                                                              Convert.ToInt64(inspEffRow[0]));
                    foreach (DataField datafield in EffecForThisHist.Fields)
                    {
                        // The lookup maps effectiveness field IDs to history field IDs. A
                        // Hashtable gives null for a missing key, so fields with no mapping are
                        // skipped.
                        var effecField = (string)APIRBITypeHashTables.InspEffecToInspHistory[datafield.ID];

                        if (effecField!=null)
                        {
                            HistForThisEffec.Fields.FindItem(effecField).Value = EffecForThisHist.Fields.FindItem(datafield.ID).Value;
                        }
                    }
                   // The matched history goes into the batch with its copied values.
                   updater.Add(HistForThisEffec);
                }


            }
            long entityKey = mr.EntityFamilies.FindItem("MI_AR_I_HSY").Key;
            long relationshipKey = mr.RelationshipFamilies.FindItem("MIR_HSINSHST").Key;
            // Each effectiveness record with no history on the same day gets a new history, linked
            // to the analysis through MIR_HSINSHST.
            for (int i = 0; i < inspEffec_notused.Count; i++)
            {
                Entity newHist = Entity.NewEntity(BeldaviaApplicationContext.Current.User, entityKey);
                Entity currentEffect = Entity.ExistingEntity(BeldaviaApplicationContext.Current.User,Convert.ToInt64(inspEffec_notused[i]));
                foreach (DataField datafield in currentEffect.Fields)
                {
                    var effecFieldHist = (string)APIRBITypeHashTables.InspEffecToInspHistory[datafield.ID];

                    if (effecFieldHist != null)
                    {
                        // Only the comments field gets the GENERATED_BY resource text put in front
                        // of the copied value.
                        if (effecFieldHist == "MI_AR_I_HSY_INSPECTIN_CMMNTS_T")
                        {
                            newHist.Fields.FindItem(effecFieldHist).Value = Resources.Retrieve("GENERATED_BY")+currentEffect.Fields.FindItem(datafield.ID).Value;    
                        }
                        else
                        {
                            newHist.Fields.FindItem(effecFieldHist).Value = currentEffect.Fields.FindItem(datafield.ID).Value;
                        }
                    }
                }
                Relationship.NewRelationship(BeldaviaApplicationContext.Current.User, relationshipKey, analysis, newHist);
                updater.Add(newHist);
            }
            // One detailed update saves the analysis, the updated histories, and the new ones. The
            // same analysis instance is then returned.
            updater.Update(UpdateMode.Detailed);
            return analysis;
        }

        #endregion

        #region Execute Process

        /// <summary>
        /// Blocks the calling thread until the process exits, checking once per second, so a client
        /// that runs for 30 seconds holds the caller for about 30 seconds. The exit code is not
        /// read.
        /// </summary>
        private static void ExecuteProcess(ProcessStartInfo psi)
        {
            Process readProcess = new Process();
            readProcess.StartInfo = psi;
            readProcess.Start();

            do
            {
                Thread.Sleep(1000);
            } while (!readProcess.HasExited);
        }

        #endregion

        /// <summary>
        /// Marks the analysis with the DeleteRelationships action and writes it at once, outside
        /// any Updater batch.
        /// </summary>
        private static void DeleteAnalysis(Entity analysis)
        {
            analysis.MarkForDelete(EntityDeleteAction.DeleteRelationships);
            analysis.Update(UpdateMode.Detailed);
        }
    }
}
