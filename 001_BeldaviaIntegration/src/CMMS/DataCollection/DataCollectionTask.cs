/*
 * Scheduled work item that, for one CMMS system, runs the rule class of each configured interface
 * to create an equipment, functional location, work history or work history detail request over
 * that interface's date window. Configuration comes from DataCollectionSchedulerForm through
 * ConfigureNew or ShowProperties, which store the runtime user and a CMMSSchedule of interface IDs
 * and dates. Execute records each interface whose request succeeded in needUpdate and sets
 * IsParametersUpdateRequired; Serialize then moves those windows forward before writing the
 * schedule. Each new end date is built from currentExecutionDate, set by Execute, and
 * nextExecutionInterval, set only by Deserialize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Scheduling;
using Beldavia.Core.Metadata;
using Beldavia.Core.Internals;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Beldavia.Integration.CMMS.DataCollection
{
    /// <summary>
    /// Passes parameters on server workstation.
    /// </summary>
    public class DataCollectionTask : WorkItem
    {
        #region Local Variables

        /// <summary>
        /// Family ID that marks the CMMS system entity among the entities returned for the
        /// schedule's ID.
        /// </summary>
        const string CMMS_SYSTEM_FAMILYID = "MI_CMMSSYST";
        EntitySession session;
        DataCollectionSchedulerForm _form;
        EntityCollection _AllSystem;
        Entity _CMMSSystem;
        CMMSSchedule cmmsSchedule;
        DateTime _lastExecution = DateTime.MinValue;
        DialogResult _result = DialogResult.Retry;

        /// <summary>
        /// tracks which intarface has been executed.
        /// </summary>
        List<KeyValuePair<string, bool>> needUpdate = new List<KeyValuePair<string, bool>>();
        /// <summary>
        /// Taken once per Execute, before the interface loop; Serialize adds the interval to it to
        /// form each advanced end date.
        /// </summary>
        DateTime currentExecutionDate;
        /// <summary>
        /// Set only in Deserialize and only for recurrent schedules; otherwise it stays zero, and
        /// advanced end dates equal the execution time.
        /// </summary>
        TimeSpan nextExecutionInterval;
        /// <summary>
        /// Static, so every instance of the task shares it; written after each run that found a
        /// CMMS system, whatever the results of the individual interfaces.
        /// </summary>
        static DateTime _lastSuccessfulExecution = DateTime.MinValue;

        #endregion Local Variables

        #region Constructor

        public DataCollectionTask()
            : base(false)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// A method initiates the extraction
        /// </summary>
        public override void Execute()
        {
            // Does nothing until cmmsSchedule has been set by configuration or deserialization.
            // Each interface runs on its own: a BeldaviaException is logged and the loop moves on,
            // but other exceptions leave Execute.
            session = new EntitySession(this.User);
            string projectPath = string.Empty;
            string className = string.Empty;
            bool success = false;
            if (cmmsSchedule != null)
            {
                //Get the CMMS System
                _AllSystem = Entity.ExistingEntity(this.User, cmmsSchedule.ID);
                // A lookup by ID can return several entities; GetCMMSSystem keeps the first one in
                // the CMMS system family.
                if ((_AllSystem != null) && _AllSystem.Count > 0)
                {
                    GetCMMSSystem();
                    if (_CMMSSystem != null)
                    {
                        this.currentExecutionDate = DateTime.Now;
                        session.Add(_CMMSSystem);
                        for (int i = 0; i < cmmsSchedule.Schedules.Length; i++)
                        {
                            // Reset for each interface so that an earlier success does not mark
                            // this one for a date update.
                            success = false;
                            EntityCollection interfaceEntities = Entity.ExistingEntity(this.User, cmmsSchedule.Schedules[i].ID);
                            if ((interfaceEntities == null) || interfaceEntities.Count == 0)
                            {
                                continue;
                            }
                            // Only the first entity returned for the interface ID is used.
                            Entity cmmsInterface = interfaceEntities[0];
                            session.Add(cmmsInterface);
                            CMMSInterface ci = EntityWrapper.WrapEntity<CMMSInterface>(cmmsInterface);
                            projectPath = ci.ProjectPath;
                            className = ci.Class;
                            try
                            {
                                // Loads the class named by the interface from its rule project; a
                                // null result skips the interface without logging.
                                Object classInstance = RuleUtility.LoadRuleProject(this.User, projectPath, className);
                                if (classInstance != null)
                                {
                                    switch (ci.InterfaceType)
                                    {
                                        case InterfaceTypes.EE:
                                            // Each request gets a new EntitySession rather than
                                            // the task's session.
                                            success = ((IEquipmentExtraction)classInstance).CreateEquipmentExtractionRequest(new EntitySession(this.User), _CMMSSystem, cmmsSchedule.Schedules[i].StartDate, cmmsSchedule.Schedules[i].EndDate);
                                            break;
                                        case InterfaceTypes.FLE:
                                            success = ((IFunctionalLocationExtraction)classInstance).CreateFunctionalLocationExtractRequest(new EntitySession(this.User), _CMMSSystem, cmmsSchedule.Schedules[i].StartDate, cmmsSchedule.Schedules[i].EndDate);
                                            break;
                                        case InterfaceTypes.WH:
                                            success = ((IWorkHistory)classInstance).CreateWorkHistory(new EntitySession(this.User), _CMMSSystem, cmmsSchedule.Schedules[i].StartDate, cmmsSchedule.Schedules[i].EndDate);
                                            break;
                                        case InterfaceTypes.WHD:
                                            success = ((IWorkHistoryDetail)classInstance).CreateWorkHistoryDetail(new EntitySession(this.User), _CMMSSystem, cmmsSchedule.Schedules[i].StartDate, cmmsSchedule.Schedules[i].EndDate);
                                            break;
                                        // WR and Undefined leave success false, so their date
                                        // windows are never advanced.
                                        case InterfaceTypes.WR:
                                            break;
                                        case InterfaceTypes.Undefined:
                                            break;
                                        default:
                                            // Thrown inside the try, so it is caught below and
                                            // logged, and the loop continues with the next
                                            // interface.
                                            throw new BeldaviaException("Interface type is not defined.");
                                    }
                                    if (success)
                                    {
                                        needUpdate.Add(new KeyValuePair<string, bool>(cmmsSchedule.Schedules[i].ID, true));
                                    }
                                }
                            }
                            catch (BeldaviaException mex)
                            {
                                this.Log(mex.Message, EventLogEntryType.Error);
                            }
                        }
                        // This flag decides which branch Serialize takes.
                        this.IsParametersUpdateRequired = needUpdate.Count > 0;
                        _lastSuccessfulExecution = DateTime.Now;
                    }
                }
            }
        }

        /// <summary>
        /// Get the CMMS from the collection
        /// </summary>
        private void GetCMMSSystem()
        {
            // If no entity has the CMMS family, _CMMSSystem keeps whatever value it already had.
            foreach (Entity e in _AllSystem)
            {
                if (e.Family.ID.Equals(CMMS_SYSTEM_FAMILYID))
                {
                    _CMMSSystem = e;
                    break;
                }
            }
        }

        /// <summary>
        /// Reuses one form across calls. Values are stored only for an OK result with a non-null
        /// Schedule; otherwise the outputs are cleared and false is returned.
        /// </summary>
        public override bool ConfigureNew(IWin32Window parentWindow, out Schedule schedule, out DateTime nextExecutionDate)
        {
            if (_form == null)
            {
                _form = new DataCollectionSchedulerForm(this.User);
            }
            _result = _form.ShowDialog(parentWindow);
            if ((_result == DialogResult.OK) && (_form.Schedule != null))
            {
                schedule = _form.Schedule;
                nextExecutionDate = _form.NextExecution;
                _lastExecution = _form.LastExecution;
                this.SetUserInfo(_form.UserID, _form.Password, _form.DataSource);
                this.SetParameterInfo(_form.ScheduleDates, _form.CurrentCMMSSystem.ID);
                return true;
            }
            else
            {
                schedule = null;
                _lastExecution = DateTime.MinValue;
                nextExecutionDate = DateTime.MinValue;
            }
            return false;
        }

        private void SetParameterInfo(List<ScheduleDates> scheduleDates, string cmmsSID)
        {
            // The schedule's ID is the CMMS system ID, which Execute and SetParameters later use
            // to look the system up again; Schedules keeps the tab order.
            this.cmmsSchedule = new CMMSSchedule()
            {
                ID = cmmsSID,
                Schedules = scheduleDates.ToArray(),
            };
            this.Description = cmmsSID;
        }

        public override bool ShowProperties(IWin32Window parentWindow, DateTime lastExecution, ref Schedule schedule, ref DateTime nextExecution)
        {
            // A fresh form is built on every call and filled from the stored settings before it is
            // shown.
            _form = new DataCollectionSchedulerForm(this.User);
            _form.Schedule = schedule;
            _form.NextExecution = nextExecution;
            _form.LastExecution = lastExecution;
            SetParameters(_form);
            _result = _form.ShowDialog(parentWindow);
            if (_result == DialogResult.OK && _form.Schedule != null)
            {
                schedule = _form.Schedule;
                lastExecution = _form.LastExecution;
                nextExecution = _form.NextExecution;
                this.SetUserInfo(_form.UserID, _form.Password, _form.DataSource);
                this.SetParameterInfo(_form.ScheduleDates, _form.CurrentCMMSSystem.ID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires cmmsSchedule to be set. Order matters: setting CurrentCMMSSystem rebuilds the
        /// tabs with default dates, and Initialize then replaces them with the stored windows.
        /// </summary>
        private void SetParameters(DataCollectionSchedulerForm _form)
        {
            _form.UserID = this.UserID;
            _AllSystem = Entity.ExistingEntity(this.User, cmmsSchedule.ID);
            if ((_AllSystem != null) && _AllSystem.Count > 0)
            {
                GetCMMSSystem();
                if (_CMMSSystem != null)
                {
                    _form.CurrentCMMSSystem = _CMMSSystem;
                }
            }
            _form.Initialize(this.cmmsSchedule);
        }

        #endregion Methods

        #region Serialization

        public override void Serialize(SerializationInfo info, StreamingContext context)
        {
            // Without pending updates the schedule is written unchanged.
            if (!this.IsParametersUpdateRequired)
            {
                base.Serialize(info, context);
                info.AddValue("CMMSSchedule", this.cmmsSchedule);
            }
            else
            {
                base.Serialize(info, context);
                // Example: an interface whose window ended at 14:00 and that succeeded in a run at
                // 14:05, with a 01:20 interval, gets start 14:00 and end 15:25.
                for (int i = 0; i < needUpdate.Count; i++)
                {
                    // Looks the entry up by interface ID; IDs no longer in the schedule are
                    // skipped.
                    if (cmmsSchedule[needUpdate[i].Key] != null)
                    {
                        cmmsSchedule[needUpdate[i].Key].StartDate = cmmsSchedule[needUpdate[i].Key].EndDate;
                        cmmsSchedule[needUpdate[i].Key].EndDate = currentExecutionDate.Add(nextExecutionInterval);
                    }
                }
                info.AddValue("CMMSSchedule", this.cmmsSchedule);
            }
        }

        public override void Deserialize(SerializationInfo info, StreamingContext context)
        {
            base.Deserialize(info, context);
            cmmsSchedule = (CMMSSchedule)info.GetValue("CMMSSchedule", typeof(CMMSSchedule));
            // The run schedule is read back from the Schedule entry; only recurrent schedules get
            // an interval, measured from now to the next computed run.
            Schedule schedule = (Schedule)info.GetValue("Schedule", typeof(Schedule));
            if (schedule.Recurrant)
            {
                DateTime nextExecution = schedule.ComputeNextExecution(DateTime.Now);
                // In this way, It's too difficult to compute compare with actual MI Radar's Scheduler so we compute like this.
                ComputeInterval(DateTime.Now, nextExecution);
            }
        }

        private void ComputeInterval(DateTime prevTime, DateTime nextTime)
        {
            // For example, next execution Time is 12/12/2008 15:20
            // Current Processing Time is 12/12/2008 14:00
            // So nextExecutionInterval is 01:20:00
            nextExecutionInterval = nextTime - prevTime;
        }
        #endregion Serialization
    }
}
