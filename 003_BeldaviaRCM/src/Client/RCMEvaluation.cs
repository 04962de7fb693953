/*
 * Runs a scheduled job that re-evaluates RCM and FMEA analyses, assets and recommendations, and
 * emails a notice when a record's review comes due or its failure history passes a threshold.
 * Execute calls ProcessEvaluation. That method builds one evaluation command for each analysis
 * type from user preferences, then loads each group of flagged records in turn and hands every
 * entity to EvaluateEntity. EvaluateEntity picks the field names for the entity's family, checks a
 * date trigger and then a failure-event trigger, updates the record on a hit and calls SendMail at
 * most once. SendMail finds the owning analysis through GetAnalysisKey. ShowProperties and
 * ConfigureNew open a scheduling form loaded by reflection and store the chosen schedule and the
 * run-time credentials.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Beldavia.Core.Scheduling;
using Beldavia.Core.DataManager;
using Beldavia.Core.Preferences;
using Beldavia.Common;
using Beldavia.Core.Resources;
using Beldavia.Core.Metadata;
using Beldavia.Core.Email;
using Beldavia.Core.Internals;
using Beldavia.Core.Settings;
using Beldavia.RCM.Evaluation;

namespace Beldavia.RCM.Client
{
	/// <summary>
	/// Scheduler work item; the base class supplies ID, Description, User, Log and SetUserInfo,
	/// which this class uses.
	/// </summary>
	public class RCMEvaluation: WorkItem
	{
		#region Constants
		/// <summary>
		/// Name and full type name used by GetScheduleForm to load the scheduling dialog by
		/// reflection.
		/// </summary>
		private const string SCHEDULE_UI_ASSEMBLY				= "Beldavia.RCM";
		private const string SCHEDULE_UI_FORM					= "Beldavia.RCM.Evaluation.ScheduleEvaluationForm";

		/// <summary>
		/// Values compared against the analysis type field and the recommendation type field; they
		/// also select which evaluation command and which key query are used.
		/// </summary>
		private const string RCM_ANALYSIS						= "RCM";
		private const string FMEA_ANALYSIS						= "FMEA";

		/// <summary>
		/// Preference group and keys whose values are query paths; ProcessEvaluation turns each
		/// into an evaluation command.
		/// </summary>
		private const string RCM_PREFERENCES					= "RCM_PREFERENCES";
		private const string RCM_EVAL_QUERY_PATH				= "RCM_EVAL_QUERY_PATH";
		private const string FMEA_EVAL_QUERY_PATH				= "FMEA_EVAL_QUERY_PATH";

		/// <summary>
		/// Key lookups used by GetAnalysisKey; each takes the entity key as its single parameter
		/// and walks from the analysis down to the asset or recommendation.
		/// </summary>
		private const string ASSET_ANALYSIS_KEY_SQL				= "SELECT distinct analy.ENTY_KEY FROM [MI_RCMANALY] analy " +
			"JOIN_SUCC [MI_RCMEQPMT] ON {MIR_HRCMEQP} WHERE [MI_RCMEQPMT].ENTY_KEY = (? :s)";

		/// <summary>
		/// For RCM recommendations the path to the analysis runs through function, functional
		/// failure, failure mode and effect.
		/// </summary>
		private const string RCM_REC_ANALYSIS_KEY_SQL			= "SELECT distinct analy.ENTY_KEY FROM [MI_RCMANALY] analy " +
			"JOIN_SUCC [MI_RCMFUNCN] JOIN_SUCC [MI_RCMFFAIL] JOIN_SUCC [MI_RCMFMODE] JOIN_SUCC [MI_RCMFEFFT] JOIN_SUCC [MI_RECRCM] " +
			"ON {MIR_HRCMREC} ON {MIR_HRCMFEF} ON {MIR_HRCMFMD} ON {MIR_HRCMFFL} ON {MIR_HRCMFNC} " +
			"WHERE [MI_RECRCM].ENTY_KEY = (? :s)";

		/// <summary>
		/// For FMEA recommendations the path runs through the asset instead of function and
		/// functional failure.
		/// </summary>
		private const string FMEA_REC_ANALYSIS_KEY_SQL			= "SELECT distinct analy.ENTY_KEY FROM [MI_RCMANALY] analy " +
			"JOIN_SUCC [MI_RCMEQPMT] JOIN_SUCC [MI_RCMFMODE] JOIN_SUCC [MI_RCMFEFFT] JOIN_SUCC [MI_RECRCM] " +
			"ON {MIR_HRCMREC} ON {MIR_HRCMFEF} ON {MIR_HRCMFMD} ON {MIR_HRCMEQP} " +
			"WHERE [MI_RECRCM].ENTY_KEY = (? :s)";

		/// <summary>
		/// Fetches failure modes linked to a recommendation through an effect; GetFailureMode takes
		/// only the first row.
		/// </summary>
		private const string FAILURE_MODE_SQL					= "SELECT fm.* FROM [MI_RCMFMODE] fm JOIN_SUCC [MI_RCMFEFFT] " +
			"JOIN_SUCC [MI_RECRCM] ON {MIR_HRCMREC} ON {MIR_HRCMFEF} WHERE [MI_RECRCM].ENTY_KEY = (? :s)";

		/// <summary>
		/// Selection queries for ProcessEvaluation: analyses with the date flag set, assets of each
		/// analysis type with either flag set, and recommendations with either flag set.
		/// </summary>
		private const string ANALYSIS_EVAL_SQL					= "SELECT analy.* FROM [MI_RCMANALY] analy " +
			"WHERE analy.[MI_RCMANALY_DATE_EVAL_F] = 'Y'";

		private const string ASSET_RCM_EVAL_SQL					= "SELECT asset.* FROM [MI_RCMANALY] JOIN_SUCC [MI_RCMEQPMT] asset ON {MIR_HRCMEQP} WHERE " +
			"[MI_RCMANALY].[MI_AN_ANALY_TYPE_CHR] = 'RCM' AND (asset.[MI_RCMEQPMT_DATE_EVAL_F] = 'Y' OR asset.[MI_RCMEQPMT_EVENT_EVAL_F] = 'Y')";
		private const string ASSET_FMEA_EVAL_SQL				= "SELECT asset.* FROM [MI_RCMANALY] JOIN_SUCC [MI_RCMEQPMT] asset ON {MIR_HRCMEQP} WHERE " +
			"[MI_RCMANALY].[MI_AN_ANALY_TYPE_CHR] = 'FMEA' AND (asset.[MI_RCMEQPMT_DATE_EVAL_F] = 'Y' OR asset.[MI_RCMEQPMT_EVENT_EVAL_F] = 'Y')";

		private const string REC_EVAL_SQL						= "SELECT rec.* FROM [MI_RECRCM] rec WHERE " +
			"rec.[MI_RECRCM_DATE_EVAL_L] = 'Y' OR rec.[MI_RECRCM_EVENT_EVAL_L] = 'Y'";

		/// <summary>
		/// Field IDs for each family; EvaluateEntity copies one family's set into locals so that a
		/// single code path can handle all three families.
		/// </summary>
		private const string ANALYSIS_FAMILY_ID					= "MI_RCMANALY";
		private const string ANALYSIS_ID_FIELD_ID				= "MI_AN_ANALY_ID_CHR";
		private const string ANALYSIS_DATE_EVAL_FIELD_ID		= "MI_RCMANALY_DATE_EVAL_F";
		private const string ANALYSIS_LAST_EVAL_FIELD_ID		= "MI_RCMANALY_LAST_REEV_DATE_D";
		private const string ANALYSIS_NEXT_EVAL_FIELD_ID		= "MI_RCMANALY_ANALY_REEV_D";
		private const string ANALYSIS_TIME_INTERVAL_FIELD_ID	= "MI_RCMANALY_REEV_TIME_INTER_N";
		private const string ANALYSIS_TIME_UNITS_FIELD_ID		= "MI_RCMANALY_REEV_TIME_UNITS_C";
		private const string ANALYSIS_NOTIFICATION_ADDRESS_FIELD_ID	= "MI_RCMANALY_EVAL_NOTIF_ADDR_C";
		private const string ANALYSIS_TYPE_FIELD_ID				= "MI_AN_ANALY_TYPE_CHR";

		private const string ASSET_FAMILY_ID					= "MI_RCMEQPMT";
		private const string ASSET_ID_FIELD_ID					= "MI_RCMEQPMT_ID_C";
		private const string ASSET_DATE_EVAL_FIELD_ID			= "MI_RCMEQPMT_DATE_EVAL_F";
		private const string ASSET_EVENT_EVAL_FIELD_ID			= "MI_RCMEQPMT_EVENT_EVAL_F";
		private const string ASSET_LAST_EVAL_FIELD_ID			= "MI_RCMEQPMT_LAST_REEV_DATE_D";
		private const string ASSET_NEXT_EVAL_FIELD_ID			= "MI_RCMEQPMT_NEXT_REEV_DATE_D";
		private const string ASSET_TIME_INTERVAL_FIELD_ID		= "MI_RCMEQPMT_REEV_TIME_INTER_N";
		private const string ASSET_TIME_UNITS_FIELD_ID			= "MI_RCMEQPMT_REEV_TIME_UNITS_C";
		private const string ASSET_NOTIFICATION_ADDRESS_FIELD_ID	= "MI_RCMEQPMT_EVAL_NOTIF_ADDR_C";
		private const string ASSET_EQUIP_ID_FIELD_ID			= "MI_RCMEQPMT_EQUIP_ID_C";
		private const string ASSET_FAILURE_START_FIELD_ID		= "MI_RCMEQPMT_FAIL_EVAL_START_D";
		private const string ASSET_EVAL_COUNT_FIELD_ID			= "MI_RCMEQPMT_EVAL_FAIL_COUNT_F";
		private const string ASSET_EVAL_COST_FIELD_ID			= "MI_RCMEQPMT_EVAL_FAIL_COST_F";
		private const string ASSET_COUNT_THRESHOLD_FIELD_ID		= "MI_RCMEQPMT_FAIL_COUNT_THRES_N";
		private const string ASSET_COST_THRESHOLD_FIELD_ID		= "MI_RCMEQPMT_FAIL_COST_THRES_N";

		private const string REC_FAMILY_ID						= "MI_RECRCM";
		private const string REC_ID_FIELD_ID					= "MI_REC_ID";
		private const string REC_DATE_EVAL_FIELD_ID				= "MI_RECRCM_DATE_EVAL_L";
		private const string REC_EVENT_EVAL_FIELD_ID			= "MI_RECRCM_EVENT_EVAL_L";
		private const string REC_LAST_EVAL_FIELD_ID				= "MI_RECRCM_FAIL_LAST_REEV_DT_D";
		private const string REC_NEXT_EVAL_FIELD_ID				= "MI_RECRCM_NEXT_REEV_DT_D";
		private const string REC_TIME_INTERVAL_FIELD_ID			= "MI_RECRCM_REEV_TIME_INTER_N";
		private const string REC_TIME_UNITS_FIELD_ID			= "MI_RECRCM_REEV_TIME_UNITS_C";
		private const string REC_NOTIFICATION_ADDRESS_FIELD_ID	= "MI_RECRCM_EVAL_NOTIF_ADDR_C";
		private const string REC_ASSET_ID_FIELD_ID				= "MI_REC_ASSET_ID_CHR";
		private const string REC_FAILURE_START_FIELD_ID			= "MI_RECRCM_FAIL_EVAL_STR_DT_D";
		private const string REC_EVAL_COUNT_FIELD_ID			= "MI_RECRCM_EVAL_FAIL_COUNT_L";
		private const string REC_EVAL_COST_FIELD_ID				= "MI_RECRCM_EVAL_FAIL_COST_L";
		private const string REC_COUNT_THRESHOLD_FIELD_ID		= "MI_RECRCM_FAIL_COUNT_THRES_N";
		private const string REC_COST_THRESHOLD_FIELD_ID		= "MI_RECRCM_FAIL_COST_THRES_N";
		private const string REC_TYPE_FIELD_ID					= "MI_REC_TYPE_CHR";
		private const string REC_FM_NAME_FIELD_ID				= "MI_RCMFMODE_NAME_C";
		private const string REC_STATE_FIELD_ID					= "MI_RECRCM_STATE_C";
		/// <summary>
		/// Value written to the recommendation state field whenever a recommendation triggers.
		/// </summary>
		private const string EVALUATE_STATE						= "Evaluate";
		#endregion Constants

		#region Fields
		/// <summary>
		/// Holds the rowset last loaded by RetrieveEvalSet.
		/// </summary>
		private Rowset _evalSet;
		#endregion Fields

		#region Constructors
		public RCMEvaluation()
			: base()
		{
			// Display ID and description come from localized resources; Execute includes ID in its
			// error log.
			ID = Resources.EvaluationIDAll;
			Description = Resources.EvaluationDescAll;
		}
		#endregion Constructors

		#region Methods - Inherited

		/// <summary>
		/// Fills the scheduling control with the current values. On OK it writes the edited
		/// schedule and next run back through the ref parameters and stores the run-time user
		/// credentials. On cancel the ref values are left as they were.
		/// </summary>
		public override bool ShowProperties(IWin32Window parentWindow, DateTime lastExecution, 
			ref Schedule schedule, ref DateTime nextExecution)
		{
			ScheduleEvaluationForm form = GetScheduleForm();

			form.schedulingControl1.Schedule		= schedule;
			form.schedulingControl1.NextExecution	= nextExecution;
			form.schedulingControl1.LastExecution	= lastExecution;

			if (form.ShowDialog() == DialogResult.OK)
			{
				schedule		= form.schedulingControl1.Schedule;
				nextExecution	= form.schedulingControl1.NextExecution;

				SetUserInfo(form.runtimeUserControl1.UserID, form.runtimeUserControl1.Password, form.runtimeUserControl1.Datasource.ID);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Same dialog flow as ShowProperties, but starts from an empty schedule and logs the
		/// creation.
		/// </summary>
		public override bool ConfigureNew(IWin32Window parentWindow, out Schedule schedule, out DateTime nextExecution)
		{
			GetType().Assembly.GetName();
			ScheduleEvaluationForm form = GetScheduleForm();
			
			schedule		= null;
			nextExecution	= DateTime.Now;

			if (form.ShowDialog() == DialogResult.OK)
			{
				schedule		= form.schedulingControl1.Schedule;
				nextExecution	= form.schedulingControl1.NextExecution;

				SetUserInfo(form.runtimeUserControl1.UserID, form.runtimeUserControl1.Password, form.runtimeUserControl1.Datasource.ID);

				this.Log("Created new RCM evaluation scheduled task", System.Diagnostics.EventLogEntryType.Information);

				return true;
			}

			// On cancel the out values are set to null and DateTime.MinValue, so callers can tell
			// that nothing was configured.
			schedule		= null;
			nextExecution	= DateTime.MinValue;
			return false;
		}

		public override void Execute()
		{
			try
			{
				// Any exception that ProcessEvaluation does not catch itself ends up here and is
				// logged with the task ID, so one failed run does not reach the scheduler.
				ProcessEvaluation();
			}
			catch (System.Exception ex)
			{
				Log("An error occured while executing the RCM evaluation " + ID + ". \n" +
					ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}
		}
		#endregion Methods - Inherited

		#region Methods
		/// <summary>
		/// Applies both evaluation triggers to one entity and notifies through SendMail. cmd is the
		/// RCM or FMEA evaluation command and may be null; analysisType is passed on to SendMail.
		/// Entities from any other family return without any change.
		/// </summary>
		private void EvaluateEntity(Entity entity, Command cmd, string analysisType)
		{
			bool bIsAnalysis = entity.Family.ID == ANALYSIS_FAMILY_ID;
			bool bIsAsset = entity.Family.ID == ASSET_FAMILY_ID;
			bool bIsRecommendation = entity.Family.ID == REC_FAMILY_ID;

			string id_fieldID;
			string dateEvalutionFieldID;
			string eventEvaluationFieldID;
			string lastEvaluationFieldID;
			string nextEvaluationFieldID;
			string timeIntervalFieldID;
			string timeUnitsFieldID;
			string notificationAddresstFieldID;
			string equipmentIDFieldID;
			string failureStartFieldID;
			string evalCountFieldID;
			string evalCostFieldID;
			string countThresholdFieldID;
			string costThresholdFieldID;
			string evalStateFieldID;
			string fmName_fieldID;

			//figure out the entity types
			if (bIsAnalysis)
			{
				id_fieldID						= ANALYSIS_ID_FIELD_ID;
				dateEvalutionFieldID			= ANALYSIS_DATE_EVAL_FIELD_ID;
				lastEvaluationFieldID			= ANALYSIS_LAST_EVAL_FIELD_ID;
				nextEvaluationFieldID			= ANALYSIS_NEXT_EVAL_FIELD_ID;
				timeIntervalFieldID				= ANALYSIS_TIME_INTERVAL_FIELD_ID;
				timeUnitsFieldID				= ANALYSIS_TIME_UNITS_FIELD_ID;
				notificationAddresstFieldID		= ANALYSIS_NOTIFICATION_ADDRESS_FIELD_ID;

				// Analyses have no event trigger, so every event-related field ID is left empty
				// here and never read, because bEventEvaluation stays false for them.
				eventEvaluationFieldID			= string.Empty;
				equipmentIDFieldID				= string.Empty;
				failureStartFieldID				= string.Empty;
				evalCountFieldID				= string.Empty;
				evalCostFieldID					= string.Empty;
				countThresholdFieldID			= string.Empty;
				costThresholdFieldID			= string.Empty;
				evalStateFieldID				= string.Empty;
				fmName_fieldID					= string.Empty;
			}
			else if (bIsAsset)
			{
				id_fieldID						= ASSET_ID_FIELD_ID;
				dateEvalutionFieldID			= ASSET_DATE_EVAL_FIELD_ID;
				eventEvaluationFieldID			= ASSET_EVENT_EVAL_FIELD_ID;
				lastEvaluationFieldID			= ASSET_LAST_EVAL_FIELD_ID;
				nextEvaluationFieldID			= ASSET_NEXT_EVAL_FIELD_ID;
				timeIntervalFieldID				= ASSET_TIME_INTERVAL_FIELD_ID;
				timeUnitsFieldID				= ASSET_TIME_UNITS_FIELD_ID;
				notificationAddresstFieldID		= ASSET_NOTIFICATION_ADDRESS_FIELD_ID;
				equipmentIDFieldID				= ASSET_EQUIP_ID_FIELD_ID;
				failureStartFieldID				= ASSET_FAILURE_START_FIELD_ID;
				evalCountFieldID				= ASSET_EVAL_COUNT_FIELD_ID;
				evalCostFieldID					= ASSET_EVAL_COST_FIELD_ID;
				countThresholdFieldID			= ASSET_COUNT_THRESHOLD_FIELD_ID;
				costThresholdFieldID			= ASSET_COST_THRESHOLD_FIELD_ID;
				evalStateFieldID				= string.Empty;
				fmName_fieldID					= string.Empty;
			}
			else if (bIsRecommendation)
			{
				// Only recommendations carry a state field and a failure-mode name; the state
				// field is set on every trigger.
				id_fieldID						= REC_ID_FIELD_ID;
				dateEvalutionFieldID			= REC_DATE_EVAL_FIELD_ID;
				eventEvaluationFieldID			= REC_EVENT_EVAL_FIELD_ID;
				lastEvaluationFieldID			= REC_LAST_EVAL_FIELD_ID;
				nextEvaluationFieldID			= REC_NEXT_EVAL_FIELD_ID;
				timeIntervalFieldID				= REC_TIME_INTERVAL_FIELD_ID;
				timeUnitsFieldID				= REC_TIME_UNITS_FIELD_ID;
				notificationAddresstFieldID		= REC_NOTIFICATION_ADDRESS_FIELD_ID;
				equipmentIDFieldID				= REC_ASSET_ID_FIELD_ID;
				failureStartFieldID				= REC_FAILURE_START_FIELD_ID;
				evalCountFieldID				= REC_EVAL_COUNT_FIELD_ID;
				evalCostFieldID					= REC_EVAL_COST_FIELD_ID;
				countThresholdFieldID			= REC_COUNT_THRESHOLD_FIELD_ID;
				costThresholdFieldID			= REC_COST_THRESHOLD_FIELD_ID;
				evalStateFieldID				= REC_STATE_FIELD_ID;
				fmName_fieldID					= REC_FM_NAME_FIELD_ID;
			}
			else
			{
				return;
			}

			// Keeps the entity to at most one email per call, even when the date, count and cost
			// checks all fire.
			bool mail_sent = false;

			//test date evaluation i.e. analysis is due
			bool bDateEvaluation					= entity.Fields[dateEvalutionFieldID].Value != DBNull.Value ? Convert.ToBoolean(entity.Fields[dateEvalutionFieldID].Value) : false;
			// The && binds tighter than ?:. For an analysis the short-circuit therefore skips
			// reading the empty event field ID and the result is false.
			bool bEventEvaluation					= !bIsAnalysis && entity.Fields[eventEvaluationFieldID].Value != DBNull.Value ? Convert.ToBoolean(entity.Fields[eventEvaluationFieldID].Value) : false;

			#region Evaluate Date

			// A date check needs the date flag and a stored next-evaluation date; if either is
			// missing the check is skipped.
			if (bDateEvaluation && entity.Fields[nextEvaluationFieldID].Value != DBNull.Value)
			{
				//evaluate next evaluation date
				bool bOKtoEvaluate					= false;

				DateTime dateNextEvaluation			= Convert.ToDateTime(entity.Fields[nextEvaluationFieldID].Value);
				DateTime dateTodayAnalyzed			= dateNextEvaluation.Date;

				// Due when today has reached the next date's day and that day is later than the
				// last evaluation's day, or when there has been no evaluation yet. For example, a
				// next date of today with the last evaluation yesterday triggers. A next date of
				// today with the last evaluation earlier today does not, which stops repeat
				// triggers within the same day.
				if (DateTime.Today >= dateTodayAnalyzed)
				{
					if (entity.Fields[lastEvaluationFieldID].Value != DBNull.Value)
					{
						DateTime dateLastEvaluation		= Convert.ToDateTime(entity.Fields[lastEvaluationFieldID].Value);
						DateTime dateTodayEvaluated		= dateLastEvaluation.Date;

						if (dateTodayAnalyzed > dateTodayEvaluated)
						{
							bOKtoEvaluate					= true;
						}
					}
					else
					{
						bOKtoEvaluate					= true;
					}
				}

				if (bOKtoEvaluate)
				{
					//calc next evaluation date
					if (entity.Fields[timeIntervalFieldID].Value != DBNull.Value && entity.Fields[timeUnitsFieldID].Value != DBNull.Value)
					{
						double dbInterval				= Convert.ToDouble(entity.Fields[timeIntervalFieldID].Value);
						string sInterval				= Convert.ToString(entity.Fields[timeUnitsFieldID].Value);

						if (dbInterval > 0)
						{
							switch (sInterval)
							{
								case "Days":
									dateNextEvaluation	= DateTime.Today.AddDays(dbInterval);
									break;
								case "Weeks":
									dateNextEvaluation	= DateTime.Today.AddDays(dbInterval * 7);
									break;
								case "Months":
									dateNextEvaluation	= DateTime.Today.AddMonths(Convert.ToInt32(dbInterval));
									break;
								case "Years":
									dateNextEvaluation	= DateTime.Today.AddYears(Convert.ToInt32(dbInterval));
									break;
							}
						}
					}


					//save changes to next evaluation date
					entity.Fields[nextEvaluationFieldID].Value	= dateNextEvaluation;
					//update the last evaluation date
					entity.Fields[lastEvaluationFieldID].Value	= DateTime.Now;

					//update state for recommendations [#121363]
					if (bIsRecommendation)
					{
						entity.Fields[evalStateFieldID].Value	= EVALUATE_STATE;
					}

					entity.Update();
					
					//send email
					if(!mail_sent)
					{
						SendMail(entity, notificationAddresstFieldID, id_fieldID, analysisType);
						mail_sent = true;
					}
				}
			}

			#endregion

			#region Evaluate Event

			//check failure event parameters
			if (bEventEvaluation && entity.Fields[equipmentIDFieldID].Value != DBNull.Value 
				&& entity.Fields[failureStartFieldID].Value != DBNull.Value)
			{
				//rtrieve event stats
				string equipID					= Convert.ToString(entity.Fields[equipmentIDFieldID].Value);
				DateTime failureStart			= Convert.ToDateTime(entity.Fields[failureStartFieldID].Value);
				// For assets and for recommendations without a failure-mode name, '%' is passed in
				// place of the name.
				string fMode					= "%";

				if (bIsRecommendation)
				{
					Entity failureMode			= GetFailureMode(entity);

					if (failureMode != null && failureMode.Fields[fmName_fieldID].Value != DBNull.Value)
					{
						fMode					= Convert.ToString(failureMode.Fields[fmName_fieldID].Value);
					}
				}

				// The event check has no query to run without a configured command. The exception
				// is caught in ProcessEvaluation and ends the current group of entities, but the
				// date update above has already been saved.
				if (cmd == null)
				{
					string msg			= Resources.NoEvaluationQueryFailLogMessage;
					Log(msg, EventLogEntryType.Warning);
					throw new BeldaviaException(msg);
				}

				// The parameters are generated from the query; the first three are filled in order
				// as equipment ID, failure-mode name and failure start date.
				cmd.Parameters.Generate();

				if (cmd.Parameters.Count < 3)
				{
					string msg			= Resources.NoParametersFailLogMessage;
					Log(msg, EventLogEntryType.Warning);
					throw new BeldaviaException(msg);
				}

				cmd.Parameters[0].Value = equipID;
				cmd.Parameters[1].Value = fMode;
				cmd.Parameters[2].Value = failureStart;

				Rowset rs						= cmd.Execute(RowsetMode.Scrollable);

				// An empty result logs a warning and skips both threshold checks.
				if (rs.Rows.Count == 0)
				{
					string log;

					if (bIsAnalysis)
						log			= string.Format(Resources.EmptyResultSetFailLogMessageAll, Resources.ANALYSIS + " " + entity.ID);
					else if (bIsAsset)
						log			= string.Format(Resources.EmptyResultSetFailLogMessageAll, Resources.ASSET + " " + entity.ID);
					else
						log			= string.Format(Resources.EmptyResultSetFailLogMessage, entity.ID);

					Log(log, EventLogEntryType.Warning);
					return;
				}

				//check count evaluation
				if (entity.Fields[evalCountFieldID].Value != DBNull.Value && Convert.ToBoolean(entity.Fields[evalCountFieldID].Value))
				{
					if (entity.Fields[countThresholdFieldID].Value != DBNull.Value)
					{
						int threshold			= Convert.ToInt32(entity.Fields[countThresholdFieldID].Value);
						int count				= 0;

						//test for count
						object oCount			= rs.Rows[0].GetValue("Count");

						if (oCount != null && oCount != DBNull.Value)
						{
							count				= Convert.ToInt32(rs.Rows[0].GetValue("Count"));
						}

						if (count > threshold)
						{
							//update state for recommendations [#121363]
							if (bIsRecommendation)
							{
								entity.Fields[evalStateFieldID].Value	= EVALUATE_STATE;
							}

							// Update is called even for assets and analyses, where no field
							// changed in this branch.
							entity.Update();

							//send email
							if(!mail_sent)
							{
								SendMail(entity, notificationAddresstFieldID, id_fieldID, analysisType);
								mail_sent = true;
							}
						}
					}
				}

				//check cost evaluation
				if (entity.Fields[evalCostFieldID].Value != DBNull.Value && Convert.ToBoolean(entity.Fields[evalCostFieldID].Value))
				{
					if (entity.Fields[costThresholdFieldID].Value != DBNull.Value)
					{
						int threshold			= Convert.ToInt32(entity.Fields[costThresholdFieldID].Value);
						int cost				= 0;

						//test for cost
						object oCost			= rs.Rows[0].GetValue("Cost");

						if (oCost != null && !Convert.IsDBNull(oCost))
						{
							cost				= Convert.ToInt32(rs.Rows[0].GetValue("Cost"));
						}

						if (cost > threshold)
						{
							//update state for recommendations [#121363]
							if (bIsRecommendation)
							{
								entity.Fields[evalStateFieldID].Value	= EVALUATE_STATE;
							}

							entity.Update();

							//send email
							if(!mail_sent)
							{
								SendMail(entity, notificationAddresstFieldID, id_fieldID, analysisType);
								mail_sent = true;
							}
						}
					}
				}
			}

			#endregion

		}

		/// <summary>
		/// Reads the evaluation query paths from the RCM preferences, then evaluates analyses,
		/// assets and recommendations in that order.
		/// </summary>
		private void ProcessEvaluation()
		{
			PreferenceManager prefManager = new PreferenceManager(User);
			PreferenceCollection preferences = prefManager.GetPreferences(RCM_PREFERENCES);

			Preference evalQueryPref	= preferences[RCM_PREFERENCES, RCM_EVAL_QUERY_PATH];
			Preference evalQueryPref2	= preferences[RCM_PREFERENCES, FMEA_EVAL_QUERY_PATH];

			//new commands
			Command cmd_rcm_eval		= null;
			Command cmd_fmea_eval		= null;

			// A missing preference leaves the matching command null, so event checks for that
			// analysis type throw in EvaluateEntity.
			if (evalQueryPref != null && evalQueryPref.Value != null)
			{
				cmd_rcm_eval			= new Command(User);
				cmd_rcm_eval.CommandText= string.Format("(! '{0}')", evalQueryPref.Value.ToString());
			}

			if (evalQueryPref2 != null && evalQueryPref2.Value != null)
			{
				cmd_fmea_eval			= new Command(User);
				cmd_fmea_eval.CommandText= string.Format("(! '{0}')", evalQueryPref2.Value.ToString());
			}

			//
			//analyses
			//

			Command cmd					= new Command(this.User);

			try
			{
				cmd.CommandText			= ANALYSIS_EVAL_SQL;
				Rowset rs				= cmd.Execute(RowsetMode.Static);
				// Only the first entity collection of the rowset is used.
				EntityCollection ec		= rs.GetEntities()[0];

				foreach (Entity entity in ec)
				{
					string analysisType	= "";

					if (entity.Fields[ANALYSIS_TYPE_FIELD_ID].Value != DBNull.Value)
					{
						analysisType	= Convert.ToString(entity.Fields[ANALYSIS_TYPE_FIELD_ID].Value);
					}

					// Analyses whose type is neither FMEA nor RCM, or is null, are skipped.
					if (analysisType == FMEA_ANALYSIS)
					{
						EvaluateEntity(entity, cmd_fmea_eval, FMEA_ANALYSIS);
					}
					else if (analysisType == RCM_ANALYSIS)
					{
						EvaluateEntity(entity, cmd_rcm_eval, RCM_ANALYSIS);
					}
				}

			}
			catch(BeldaviaException){}


			//
			//assets
			//
			{
				try
				{
					// RCM assets are evaluated first with the RCM command, then FMEA assets with
					// the FMEA command; an exception in the first loop also skips the second.
					cmd.CommandText		= ASSET_RCM_EVAL_SQL;
					Rowset rs			= cmd.Execute(RowsetMode.Static);
					EntityCollection ec	= rs.GetEntities()[0];

					foreach (Entity entity in ec)
					{
						EvaluateEntity(entity, cmd_rcm_eval, RCM_ANALYSIS);
					}

					cmd.CommandText		= ASSET_FMEA_EVAL_SQL;
					rs					= cmd.Execute(RowsetMode.Static);
					ec					= rs.GetEntities()[0];

					foreach (Entity entity in ec)
					{
						EvaluateEntity(entity, cmd_fmea_eval, FMEA_ANALYSIS);
					}
				}
				catch(BeldaviaException){}

			//
			//recommendations
			//
			{
				try
				{
					cmd.CommandText		= REC_EVAL_SQL;
					Rowset rs			= cmd.Execute(RowsetMode.Static);
					EntityCollection ec	= rs.GetEntities()[0];

					foreach (Entity entity in ec)
					{
						string eType	= string.Empty;

						// The recommendation's type field picks the command and analysis type;
						// recommendations with any other type are skipped.
						if (entity.Fields[REC_TYPE_FIELD_ID].Value != DBNull.Value)
						{
							eType		= Convert.ToString(entity.Fields[REC_TYPE_FIELD_ID].Value);
						}

						if (eType == FMEA_ANALYSIS)
						{
							EvaluateEntity(entity, cmd_fmea_eval, FMEA_ANALYSIS);
						}
						else if (eType == RCM_ANALYSIS)
						{
							EvaluateEntity(entity, cmd_rcm_eval, RCM_ANALYSIS);
						}
					}
				}
				catch(BeldaviaException){}
			}
		}
		}

		/// <summary>
		/// Runs the query at queryPath through the same command-text format as the preference
		/// queries and stores the scrollable result in _evalSet.
		/// </summary>
		protected void RetrieveEvalSet(string queryPath)
		{
			Command command			= new Command(this.User);

			command.CommandText		= string.Format("(! '{0}')", queryPath);
			_evalSet				= command.Execute(RowsetMode.Scrollable);
		}

		/// <summary>
		/// Sends a notice only when the entity has an address and an ID, the address is not empty,
		/// and GetAnalysisKey finds a non-zero analysis key; otherwise nothing is sent or logged.
		/// </summary>
		protected void SendMail(Entity entity, string notifAddress_fieldID, string id_fieldID, string analysisType)
		{
			if (entity.Fields[notifAddress_fieldID].Value != DBNull.Value && entity.Fields[id_fieldID].Value != DBNull.Value)
			{
				string toAddress		= entity.Fields[notifAddress_fieldID].Value.ToString();

				if(toAddress == string.Empty)
					return;

				long key				= GetAnalysisKey(entity, analysisType);

				if (key != 0)
				{
					string analysis		= string.Empty;
					MetadataReader r	= MetadataReader.CreateInstance(User);
					// The family key of the analysis family goes into the HTML anchor together
					// with the analysis key.
					long rcmKey			= r.EntityFamilies.FindItem(ANALYSIS_FAMILY_ID).Key;

					// An analysisType other than RCM or FMEA leaves the label empty in the subject
					// and body.
					if (analysisType == RCM_ANALYSIS)
					{
						analysis		= Resources.RCM;
					}
					else if (analysisType == FMEA_ANALYSIS)
					{
						analysis		= Resources.FMEA;
					}

					string entityId		= Convert.ToString(entity.Fields[id_fieldID].Value);

					string subject;
					string body;

					// Analyses and assets use the "All" message templates with the family name
					// inserted; recommendations use the plain templates.
					if (entity.Family.ID == ANALYSIS_FAMILY_ID)
					{
						subject			= string.Format(Resources.EvalSubjectAll, analysis + " " +  Resources.ANALYSIS + " " + entityId);
						body			= string.Format(Resources.EvalMessageAll, analysis + " " +  Resources.ANALYSIS, entityId);
					}
					else if (entity.Family.ID == ASSET_FAMILY_ID)
					{
						subject			= string.Format(Resources.EvalSubjectAll, analysis + " " +  Resources.ASSET + " " + entityId);
						body			= string.Format(Resources.EvalMessageAll, analysis + " " +  Resources.ASSET, entityId);
					}
					else
					{
						subject			= string.Format(Resources.EvalSubject, analysis, entityId);
						body			= string.Format(Resources.EvalMessage, analysis, entityId);
					}

					EmailMessage message	= new EmailMessage();

					// Both sender and recipient are the entity's notification address.
					message.From			= toAddress;
					message.To				= toAddress;
					message.Subject			= subject;
					message.Format			= EmailFormat.Html;

					message.Body			= body;
					// HTML format is set above because the body ends with an anchor carrying the
					// analysis key and the analysis family key.
					message.Body			+= string.Format("<a href=beldavia://RCM/EXPLORER?EntityKey={0}&FamilyKey={1}>{2}</a>", 
												key, rcmKey, 
												string.Format(Resources.LinkMessage, analysis));

					EmailMessage.SendMessage(User, message);

					string log				= string.Format(Resources.MailLogMessage, toAddress, toAddress, message.Subject, message.Body);
					Log(log, EventLogEntryType.Information);
				}
			}
		}

		/// <summary>
		/// Returns the key of the analysis that owns the entity: an analysis returns its own key,
		/// while assets and recommendations are looked up by query. Returns 0 when no row or a null
		/// is found, when the recommendation type is unknown, or when the query throws; in the last
		/// case the error is logged.
		/// </summary>
		protected long GetAnalysisKey(Entity entity, string analysisType)
		{
			if (entity.Family.ID == ANALYSIS_FAMILY_ID)
			{
				return entity.Key;
			}

			try
			{
				Command cmd				= new Command(this.User);

				// Assets share one query for both analysis types; recommendations need the query
				// that matches their analysis type.
				if (entity.Family.ID == ASSET_FAMILY_ID)
				{
					cmd.CommandText = ASSET_ANALYSIS_KEY_SQL;
				}
				else if (analysisType == RCM_ANALYSIS)
				{
					cmd.CommandText = RCM_REC_ANALYSIS_KEY_SQL;
				}
				else if (analysisType == FMEA_ANALYSIS)
				{
					cmd.CommandText = FMEA_REC_ANALYSIS_KEY_SQL;
				}
				else
				{
					return 0;
				}

				// The entity key fills the single parameter in the query as a decimal.
				cmd.Parameters.Add(new CommandParameter(DataType.Decimal, entity.Key));
				Rowset rs				= cmd.Execute(RowsetMode.Scrollable);

				if (rs.Rows.Count > 0)
				{
					object oAnalysisKey	= rs.Rows[0][0];
					if (oAnalysisKey != null && oAnalysisKey != DBNull.Value)
					{
						return Convert.ToInt64(oAnalysisKey);
					}
				}

				return 0;
			}
			catch (Exception e)
			{
				string log;

				if (entity.Family.ID == ASSET_FAMILY_ID)
					log			= string.Format(Resources.AnalysisFailLogMessageAll, Resources.ASSET + " " + entity.ID);
				else
					log			= string.Format(Resources.AnalysisFailLogMessage, entity.ID);

				log						= log + " " + e.Message;

				Log(log, EventLogEntryType.Error);

				return 0;
			}
		}

		/// <summary>
		/// Returns the first failure mode linked to the recommendation, or null when none is found
		/// or the query throws, in which case the error is logged.
		/// </summary>
		protected Entity GetFailureMode(Entity recommendation)
		{
			try
			{
				Command cmd				= new Command(this.User);
				cmd.CommandText			= FAILURE_MODE_SQL;

				cmd.Parameters.Add(new CommandParameter(DataType.Decimal, recommendation.Key));

				Rowset rs				= cmd.Execute(RowsetMode.Static);
				EntityCollection ec		= rs.GetEntities()[0];

				if (ec.Count > 0)
					return ec[0];
				else
					return null;
			}
			catch(Exception e)
			{
				string log				= string.Format(Resources.FailureModeFailLogMessage, recommendation.ID);
				// The exception text is appended straight after the resource message, with no
				// separator.
				log						= log + e.Message;

				Log(log, EventLogEntryType.Error);
				return null;
			}
		}

		/// <summary>
		/// Loads the dialog assembly under the same public key token, version and culture as the
		/// running assembly, then calls the form type's parameterless constructor. If GetType does
		/// not find the type it returns null, and the constructor lookup that follows then throws.
		/// </summary>
		private ScheduleEvaluationForm GetScheduleForm()
		{
			AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
			AssemblyName scheduleAssemblyName = new AssemblyName();
			scheduleAssemblyName.Name = SCHEDULE_UI_ASSEMBLY;
			scheduleAssemblyName.SetPublicKeyToken(assemblyName.GetPublicKeyToken());
			scheduleAssemblyName.Version = assemblyName.Version;
			scheduleAssemblyName.CultureInfo = assemblyName.CultureInfo;

			Assembly evaluationAssembly = Assembly.Load(scheduleAssemblyName);
			Type evaluationType = evaluationAssembly.GetType(SCHEDULE_UI_FORM);

			return (ScheduleEvaluationForm)evaluationType.GetConstructor(new Type[] { }).Invoke(new object[] {  });
		}
		#endregion Methods
	}
}
