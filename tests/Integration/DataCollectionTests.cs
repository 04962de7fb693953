/*
 * Drives the CMMS data collection task through its scheduling form, then runs it. Configure sets
 * up a FormDriver whose three steps (fill the form, an optional extra step, press OK) run while
 * ConfigureNew shows the form modally, then stores the resulting schedule on the task. Serialize
 * captures the task's persisted state; the tests read its CMMSSchedule of extraction windows from
 * it and can rebuild a fresh task from it with Deserialize. The constructor points the
 * OracleEbs.Url setting at the fixture's server and makes admin the current user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Beldavia.Core.Scheduling;
using Beldavia.Integration.CMMS;
using Beldavia.Integration.CMMS.DataCollection;
using Beldavia.Platform;
using Beldavia.Registry.Framework;
using DevExpress.XtraTab;
using Xunit;

namespace Beldavia.Tests.Integration
{
    /// <summary>The CMMS data collection task on CMMS systems made here, its rules extracting from the Oracle EBS stand-in.</summary>
    [Collection("Records")]
    public class DataCollectionTests : IClassFixture<OracleEbsServer>
    {
        public DataCollectionTests(OracleEbsServer server)
        {
            // xUnit makes a new instance for each test but shares the fixture, so the setting is
            // written again before every test.
            HostSettings.Set("OracleEbs.Url", server.BaseUrl);
            BeldaviaApplicationContext.Current.User = IntegrationRecords.Admin;
        }

        /// <summary>
        /// Picks the system in the task's form, sets each interface's window (start, end, ...), an hourly schedule and the log-in,
        /// does more, and presses OK; gives the texts of the message boxes shown.
        /// </summary>
        private static bool Configure(DataCollectionTask task, string system, Action<DataCollectionSchedulerForm> more, out List<string> messages, params DateTime[] windows)
        {
            // Windows are read in pairs, one pair per tab: tab i takes windows[2i] as its start
            // and windows[2i+1] as its end, so two interfaces need four dates.
            Action<DataCollectionSchedulerForm> enter = form =>
            {
                ComboBox systems = FormDriver<Form>.Find<ComboBox>(form, "cbxCMMSSystem");
                // The system is found by its display text; FindIndex gives -1 when no item
                // matches.
                systems.SelectedIndex = systems.Items.Cast<object>().ToList().FindIndex(s => s.ToString() == system);
                XtraTabControl tabs = FormDriver<Form>.Find<XtraTabControl>(form, "tabParameter");
                for (int i = 0; i < tabs.TabPages.Count; i++)
                {
                    Parameters parameters = (Parameters)tabs.TabPages[i].Controls[0];
                    parameters.StartDate = windows[2 * i];
                    parameters.EndDate = windows[2 * i + 1];
                }
                FormDriver<Form>.Find<TextBox>(form, "_userId").Text = "admin";
                FormDriver<Form>.Find<TextBox>(form, "_password").Text = "admin";
                // An interval of 1 in the unit at index 1; the first test expects the window after
                // a run to be about an hour long.
                FormDriver<Form>.Find<NumericUpDown>(form, "_every").Value = 1;
                FormDriver<Form>.Find<ComboBox>(form, "_unit").SelectedIndex = 1;
            };
            // The steps run one per idle turn, in the order given: enter, more, then OK.
            using (FormDriver<DataCollectionSchedulerForm> driver = new FormDriver<DataCollectionSchedulerForm>(enter, more, form => FormDriver<Form>.Find<Button>(form, "_btnOk").PerformClick()))
            {
                // Messages belongs to the driver, so message boxes shown while the form is open
                // are collected in it.
                messages = driver.Messages;
                Schedule schedule;
                DateTime next;
                // ConfigureNew shows the form modally, and the driver's idle handler plays the
                // steps until OK closes it.
                bool configured = task.ConfigureNew(null, out schedule, out next);
                // The schedule is only known once the form has closed, so it is put on the task
                // here.
                task.Schedule = schedule;
                return configured;
            }
        }

        private static SerializationInfo Serialize(WorkItem task)
        {
            SerializationInfo info = new SerializationInfo(task.GetType(), new FormatterConverter());
            // A persistence context, as used when the task is stored.
            task.Serialize(info, new StreamingContext(StreamingContextStates.Persistence));
            return info;
        }

        [Fact]
        public void EachRunKeepsTheRowsOfItsWindowsAndMovesThemOn()
        {
            // A fresh name for each test, so systems made by other tests in the shared records
            // store are not picked.
            string name = "EBS-" + Guid.NewGuid().ToString("N");
            IntegrationRecords.CmmsSystem(name, InterfaceTypes.FLE, InterfaceTypes.WH);
            DataCollectionTask task = new DataCollectionTask();
            DateTime start = new DateTime(2024, 1, 1), end = new DateTime(2024, 3, 1);
            List<string> messages;
            // Both interfaces get the same window.
            Assert.True(Configure(task, name, form => { }, out messages, start, end, start, end));

            task.Execute();

            // After the first run, rows inside the window exist; the tanks location is expected to
            // be still missing.
            Assert.NotNull(IntegrationRecords.Find("MI Functional Location", "PLANT-1-CDU"));
            Assert.Equal("P-101", IntegrationRecords.Find("MI Work History", "WO-5001").Fields["MI_EVWKHST_ASSET_ID_C"].Value);
            Assert.Null(IntegrationRecords.Find("MI Functional Location", "PLANT-1-TANKS"));

            SerializationInfo info = Serialize(task);
            // Taken after the first run, so a window start set during that run falls within the
            // five seconds before it.
            DateTime saved = DateTime.Now;
            CMMSSchedule windows = (CMMSSchedule)info.GetValue("CMMSSchedule", typeof(CMMSSchedule));
            // The first run moves each window's start to its old end.
            Assert.All(windows.Schedules, w => Assert.Equal(end, w.StartDate));

            DataCollectionTask next = new DataCollectionTask();
            // A fresh task rebuilt from the saved state shows that the moved windows survive
            // persistence.
            next.Deserialize(info, new StreamingContext(StreamingContextStates.Persistence));
            next.Execute();

            // The moved window now takes in the tanks location.
            Assert.NotNull(IntegrationRecords.Find("MI Functional Location", "PLANT-1-TANKS"));
            windows = (CMMSSchedule)Serialize(next).GetValue("CMMSSchedule", typeof(CMMSSchedule));
            Assert.All(windows.Schedules, w => Assert.InRange(w.StartDate, saved.AddSeconds(-5), saved));
            // The range of 55 to 61 minutes allows for the hourly interval being taken from
            // slightly different moments.
            Assert.All(windows.Schedules, w => Assert.InRange(w.EndDate - w.StartDate, TimeSpan.FromMinutes(55), TimeSpan.FromMinutes(61)));
        }

        /// <summary>An interface deleted since the task was set up is skipped: the others still run, and only their windows move on.</summary>
        [Fact]
        public void AnInterfaceDeletedSinceTheSetUpIsSkipped()
        {
            string name = "EBS-" + Guid.NewGuid().ToString("N");
            CMMSSystem system = IntegrationRecords.CmmsSystem(name, InterfaceTypes.EE, InterfaceTypes.WH);
            DataCollectionTask task = new DataCollectionTask();
            DateTime start = new DateTime(2024, 1, 1), end = new DateTime(2024, 3, 1);
            List<string> messages;
            Assert.True(Configure(task, name, form => { }, out messages, start, end, start, end));
            // The extraction interface's record is deleted directly, after the task was configured
            // with it.
            Beldavia.Core.DataManager.Entity extraction = system.CMMSInterfaces.Cast<CMMSInterface>().Single(i => i.InterfaceType == InterfaceTypes.EE).Entity;
            extraction.MarkForDelete();
            extraction.Update();

            task.Execute();

            CMMSSchedule windows = (CMMSSchedule)Serialize(task).GetValue("CMMSSchedule", typeof(CMMSSchedule));
            // The deleted interface's window keeps its old start, while the work history window
            // starts at the old end.
            Assert.Equal(new[] { start, end }, windows.Schedules.Select(w => w.StartDate));
        }

        [Fact]
        public void TheFormRefusesAWindowThatStartsAfterItEnds()
        {
            string name = "EBS-" + Guid.NewGuid().ToString("N");
            IntegrationRecords.CmmsSystem(name, InterfaceTypes.FLE);
            DataCollectionTask task = new DataCollectionTask();
            // The start is later than the end, so the form should refuse it.
            DateTime start = new DateTime(2024, 3, 1), end = new DateTime(2024, 1, 1);
            List<string> messages;

            Assert.True(Configure(task, name, form =>
            {
                // Focus moves into the first date picker and then onto OK, so the picker loses
                // focus before the OK step presses the button.
                FormDriver<Form>.Find<XtraTabControl>(form, "tabParameter").TabPages[0].Controls[0].Controls.OfType<DateTimePicker>().First().Select();
                FormDriver<Form>.Find<Button>(form, "_btnOk").Select();
            }, out messages, start, end));

            // Exactly one message box is shown, and it is the refusal.
            Assert.StartsWith("The start date of an extraction window", Assert.Single(messages));
            CMMSSchedule windows = (CMMSSchedule)Serialize(task).GetValue("CMMSSchedule", typeof(CMMSSchedule));
            // The single window saved starts at the earlier of the two dates, the one passed as
            // end.
            Assert.Equal(end, windows.Schedules.Single().StartDate);
        }
    }
}
