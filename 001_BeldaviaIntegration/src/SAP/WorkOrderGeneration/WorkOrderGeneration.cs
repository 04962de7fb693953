/*
 * A scheduled work item that runs an SAP work-order generation rule. ShowProperties and
 * ConfigureNew open WorkOrderGenerationSchedulerForm; when the dialog closes with OK and a
 * schedule, they copy the schedule, the next run time and the run-as user details out of it.
 * Execute loads the rule object through RuleUtility and passes it the time of the last successful
 * run, advancing that mark only when the rule reports success.
 */
using System;
using Beldavia.Core.Scheduling;
using System.Windows.Forms;
using Beldavia.Core.DataManager;

namespace Beldavia.Integration.SAP.WorkOrderGeneration
{
    public class WorkOrderGeneration : WorkItem
    {
        /// <summary>
        /// Because this field is static, every instance in the process shares it. It starts at 1900
        /// until a run succeeds, and this class keeps it only in memory.
        /// </summary>
        static DateTime _lastSuccessfulExecution = DateTime.Parse("01/01/1900");

        private WorkOrderGenerationSchedulerForm _form;
        private DateTime _lastExecution = DateTime.MinValue;
        private DialogResult _result = DialogResult.Retry;

        public WorkOrderGeneration() : base(false)
        {
        }

        public override bool ShowProperties(IWin32Window parentWindow, DateTime lastExecution, ref Schedule schedule, 
            ref DateTime nextExecution)
        {
            _form = new WorkOrderGenerationSchedulerForm();
            _form.Schedule = schedule;
            _form.NextExecution = nextExecution;
            _form.LastExecution = lastExecution;
            _result = _form.ShowDialog(parentWindow);
            // Cancelling, or pressing OK with no schedule set, returns false and leaves schedule
            // and nextExecution as they were passed in.
            if (_result == DialogResult.OK)
            {
                if (_form.Schedule != null)
                {
                    schedule = _form.Schedule;
                    lastExecution = _form.LastExecution;
                    nextExecution = _form.NextExecution;
                    SetUserInfo(_form.UserID, _form.Password, _form.DataSource);
                    return true;
                }
            }
            return false;
        }

        public override bool ConfigureNew(IWin32Window parentWindow, out Schedule schedule, out DateTime nextExecution)
        {
            // The form is created only once and reused on later calls, so it keeps whatever values
            // it held last.
            if (_form == null)
            {
                _form = new WorkOrderGenerationSchedulerForm();
            }
            _result = _form.ShowDialog(parentWindow);
            if (_result == DialogResult.OK)
            {
                if (_form.Schedule != null)
                {
                    schedule = _form.Schedule;
                    nextExecution = _form.NextExecution;
                    _lastExecution = _form.LastExecution;
                    SetUserInfo(_form.UserID, _form.Password, _form.DataSource);
                    return true;
                }
            }
            // Out parameters must be assigned on every path, so the failure path sets them to null
            // and DateTime.MinValue.
            schedule = null;
            _lastExecution = DateTime.MinValue;
            nextExecution = DateTime.MinValue;
            return false;

        }

        public override void Execute()
        {
            string projectPath = "Rules Library\\Client\\SAPInterfaces\\IntegrationInterfaces";
            string className = "WorkOrderGeneration";
            
            Object projectObject = 
                RuleUtility.LoadRuleProject(this.User, projectPath, className);

            DateTime runStart = DateTime.Now;
            // The loaded object must implement IWorkOrderGenerator, or the cast throws
            // InvalidCastException. A false result leaves the mark unchanged, so the next run
            // passes the same start time again.
            if (((IWorkOrderGenerator)projectObject).ExecuteWorkOrderGeneration(new EntitySession(this.User),
                _lastSuccessfulExecution))
            {
                // The local time is taken when the rule started, not after it finishes.
                _lastSuccessfulExecution = runStart;
            }
        }
    }
}
