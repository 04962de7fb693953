using System;
using System.Diagnostics;
using Beldavia.Core.DataManager;
using Beldavia.Core.Email;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Core.Scheduling;

namespace Beldavia.RCM.Client
{
	/// <summary>
	/// Evaluation work item for <see cref="Recommendation"/> entity instances.
	/// </summary>
	/// <remarks>
	/// Used to run a RCM evaluation.
	/// </remarks>
	public class RecommendationEvaluation :WorkItem
	{
		/// <summary>
		/// The name of the assembly containing the schedule form.
		/// </summary>
		private const string SCHEDULE_UI_ASSEMBLY = "Beldavia.RCM";
		/// <summary>
		/// The name of the the schedule form to be lazy-loaded.
		/// </summary>
		private const string SCHEDULE_UI_FORM = "Beldavia.RCM.Evaluation.ScheduleEvaluationForm";

		/// <summary>
		/// The type string for an RCM analysis, as inputted by a user.
		/// </summary>
		private const string RCM_ANALYSIS = "RCM";
		/// <summary>
		/// The type string for a FMEA analysis, as inputted by a user.
		/// </summary>
		private const string FMEA_ANALYSIS = "FMEA";

		/// <summary>
		/// Preferences key containing user settings for evaluations
		/// </summary>
		private const string RCM_PREFERENCES = "RCM_PREFERENCES";
		/// <summary>
		/// Preferences key containing path to recommendation query.
		/// </summary>
		private const string Recommendation_QUERY_PATH = "Recommendation_QUERY_PATH";
		/// <summary>
		/// Preferences key containing path to RCM evaluation query
		/// </summary>
		private const string RCM_EVAL_QUERY_PATH = "RCM_EVAL_QUERY_PATH";
		/// <summary>
		/// Preferences key containing path to FMEA evaluation query
		/// </summary>
		private const string FMEA_EVAL_QUERY_PATH = "FMEA_EVAL_QUERY_PATH";

		/// <summary>
		/// Sql to return the analysis that has been saved on a <see cref="Recommendation"/>.
		/// </summary>
		/// <remarks>
		/// There may be multiple joins on an instance of <see cref="Recommendation"/>
		/// depending on if the analysis type is RCM or FMEA.  The analysis key
		/// is retreived through a where clause against a join between <see cref="Recommendation"/>
		/// and <see cref="FailureEffect"/>.
		/// </remarks>
		/// <example>
		///	SELECT distinct analy.ENTY_KEY 
		///  FROM [MI_RCMANALY] analy
		///     JOIN_SUCC [MI_RCMFUNCN]
		///     JOIN_SUCC [MI_RCMFFAIL]
		///     JOIN_SUCC [MI_RCMFMODE]
		///     JOIN_SUCC [MI_RCMFEFFT]
		///     JOIN_SUCC [MI_RECRCM] ON {MIR_HRCMREC}
		///     ON {MIR_HRCMFEF} ON {MIR_HRCMFMD} ON {MIR_HRCMFFL} ON {MIR_HRCMFNC}
		/// WHERE [MI_RECRCM].ENTY_KEY = 10090
		/// </example>
		private const string RCM_ANALYSIS_KEY_SQL =
			"SELECT distinct analy.ENTY_KEY " +
			"FROM [MI_RCMANALY] analy " +
				"JOIN_SUCC [MI_RCMFUNCN] " +
				"JOIN_SUCC [MI_RCMFFAIL] " +
				"JOIN_SUCC [MI_RCMFMODE] " +
				"JOIN_SUCC [MI_RCMFEFFT] " +
				"JOIN_SUCC [MI_RECRCM] ON {MIR_HRCMREC} " +
				"ON {MIR_HRCMFEF} ON {MIR_HRCMFMD} ON {MIR_HRCMFFL} ON {MIR_HRCMFNC} " +
			"WHERE [MI_RECRCM].ENTY_KEY = (? :s)";

		/// <summary>
		/// Sql to return the analysis that has been saved on a <see cref="Recommendation"/>.
		/// </summary>
		/// <remarks>
		/// There may be multiple joins on an instance of <see cref="Recommendation"/>
		/// depending on if the analysis type is RCM or FMEA.  The analysis key
		/// is retreived through a where clause against a join between <see cref="Recommendation"/>
		/// and <see cref="FailureEffect"/>.
		/// </remarks>
		/// <example>
		///	SELECT distinct analy.ENTY_KEY 
		///  FROM [MI_RCMANALY] analy
		///     JOIN_SUCC [MI_RCMEQPMT]
		///     JOIN_SUCC [MI_RCMFMODE]
		///     JOIN_SUCC [MI_RCMFEFFT]
		///     JOIN_SUCC [MI_RECRCM] ON {MIR_HRCMREC}
		///     ON {MIR_HRCMFEF} ON {MIR_HRCMFMD} ON {MIR_HRCMEQP}
		/// WHERE [MI_RECRCM].ENTY_KEY = 10090
		/// </example>
		private const string FMEA_ANALYSIS_KEY_SQL =
			"SELECT distinct analy.ENTY_KEY " +
			"FROM [MI_RCMANALY] analy " +
				"JOIN_SUCC [MI_RCMEQPMT] " +
				"JOIN_SUCC [MI_RCMFMODE] " +
				"JOIN_SUCC [MI_RCMFEFFT] " +
				"JOIN_SUCC [MI_RECRCM] ON {MIR_HRCMREC} " +
				"ON {MIR_HRCMFEF} ON {MIR_HRCMFMD} ON {MIR_HRCMEQP} " +
			"WHERE [MI_RECRCM].ENTY_KEY = (? :s)";

		/// <summary>
		/// Sql to select the failure mode indirectly linked to a <see cref="Recommendation"/> via
		/// a <see cref="FailureEffect"/>.
		/// </summary>
		/// <example>
		/// SELECT fm.*
		/// FROM [MI_RCMFMODE] fm
		///     JOIN_SUCC [MI_RCMFEFFT]
		///     JOIN_SUCC [MI_RECRCM]
		///     ON {MIR_HRCMREC}
		///     ON {MIR_HRCMFEF}
		/// WHERE [MI_RECRCM].ENTY_KEY = (? :s)
		/// </example>
		private const string FAILURE_MODE_SQL =
			"SELECT fm.* " +
			"FROM [MI_RCMFMODE] fm " +
				"JOIN_SUCC [MI_RCMFEFFT] " +
				"JOIN_SUCC [MI_RECRCM] ON {MIR_HRCMREC} " +
				"ON {MIR_HRCMFEF} " +
			"WHERE [MI_RECRCM].ENTY_KEY = (? :s)";

		/// <summary>
		/// The Id of the MI_REC_ID field.
		/// </summary>
		private const string ID_FIELD_ID = "MI_REC_ID";
		/// <summary>
		/// The Id of the MI_RECRCM_DATE_EVAL_L field.
		/// </summary>
		private const string DATE_EVAL_FIELD_ID = "MI_RECRCM_DATE_EVAL_L";
		/// <summary>
		/// The Id of the MI_RECRCM_EVENT_EVAL_L field.
		/// </summary>
		private const string EVENT_EVAL_FIELD_ID = "MI_RECRCM_EVENT_EVAL_L";
		/// <summary>
		/// The Id of the MI_RECRCM_FAIL_LAST_REEV_DT_D field.
		/// </summary>
		private const string LAST_EVAL_FIELD_ID = "MI_RECRCM_FAIL_LAST_REEV_DT_D";
		/// <summary>
		/// The Id of the MI_RECRCM_NEXT_REEV_DT_D field.
		/// </summary>
		private const string NEXT_EVAL_FIELD_ID = "MI_RECRCM_NEXT_REEV_DT_D";
		/// <summary>
		/// The Id of the MI_RECRCM_REEV_TIME_INTER_N field.
		/// </summary>
		private const string TIME_INTERVAL_FIELD_ID = "MI_RECRCM_REEV_TIME_INTER_N";
		/// <summary>
		/// The Id of the MI_RECRCM_REEV_TIME_UNITS_C field.
		/// </summary>
		private const string TIME_UNITS_FIELD_ID = "MI_RECRCM_REEV_TIME_UNITS_C";
		/// <summary>
		/// The Id of the MI_RECRCM_STATE_C field.
		/// </summary>
		private const string STATE_FIELD_ID = "MI_RECRCM_STATE_C";
		/// <summary>
		/// The Id of the MI_RECRCM_EVAL_NOTIF_ADDR_C field.
		/// </summary>
		private const string NOTIFICATION_ADDRESS_FIELD_ID = "MI_RECRCM_EVAL_NOTIF_ADDR_C";
		/// <summary>
		/// The Id of the MI_REC_ASSET_ID_CHR field.
		/// </summary>
		private const string ASSET_ID_FIELD_ID = "MI_REC_ASSET_ID_CHR";
		/// <summary>
		/// The Id of the MI_RECRCM_FAIL_EVAL_STR_DT_D field.
		/// </summary>
		private const string FAILURE_START_FIELD_ID = "MI_RECRCM_FAIL_EVAL_STR_DT_D";
		/// <summary>
		/// The Id of the MI_RCMFMODE_NAME_C field.
		/// </summary>
		private const string FM_NAME_FIELD_ID = "MI_RCMFMODE_NAME_C";

		/// <summary>
		/// Id of the MI_RECRCM_EVAL_FAIL_COUNT_L field.
		/// </summary>
		private const string EVAL_COUNT_FIELD_ID = "MI_RECRCM_EVAL_FAIL_COUNT_L";
		/// <summary>
		/// Id of the MI_RECRCM_EVAL_FAIL_COST_L field.
		/// </summary>
		private const string EVAL_COST_FIELD_ID = "MI_RECRCM_EVAL_FAIL_COST_L";
		/// <summary>
		/// Id of the MI_RECRCM_FAIL_COUNT_THRES_N field.
		/// </summary>
		private const string COUNT_THRESHOLD_FIELD_ID = "MI_RECRCM_FAIL_COUNT_THRES_N";
		/// <summary>
		/// Id of the MI_RECRCM_FAIL_COST_THRES_N field.
		/// </summary>
		private const string COST_THRESHOLD_FIELD_ID = "MI_RECRCM_FAIL_COST_THRES_N";
		/// <summary>
		/// The Id of the MI_REC_TYPE_CHR field.
		/// </summary>
		private const string TYPE_FIELD_ID = "MI_REC_TYPE_CHR";

		/// <summary>
		/// The constant string for the evaluation state.
		/// </summary>
		private const string EVALUATE_STATE = "Evaluate";

		/// <summary>
		/// The rowset for the current evaluation
		/// </summary>
		private Rowset _evalSet;

		/// <summary>
		/// Creates a new instance of the <see cref="RecommendationEvaluation"/> class.
		/// </summary>
		public RecommendationEvaluation()
		{
			this.ID = Resources.EvaluationID;
			this.Description = Resources.EvaluationDescription;
		}

		/// <summary>
		/// Creates, but does not display, the schedule form.
		/// </summary>
		public override bool ShowProperties(System.Windows.Forms.IWin32Window parentWindow, DateTime lastExecution, ref Schedule schedule, ref DateTime nextExecution)
		{
			// The form is only created, never shown, and false is returned, so the scheduler keeps
			// its existing schedule. This also forces the UI assembly to load at configure time.
			this.GetScheduleForm();
			return false;
		}

		/// <summary>
		/// Creates, but does not display, the schedule form.  This method is called when 
		/// a new <see cref="RecommendationEvaluation"/> instance is created.
		/// </summary>
		public override bool ConfigureNew(System.Windows.Forms.IWin32Window parentWindow, out Schedule schedule, out DateTime nextExecution)
		{
			this.GetScheduleForm();

			schedule = null;
			// With a null schedule and a next execution of "now", a new item is due at once;
			// returning false reports that no configuration was confirmed.
			nextExecution = DateTime.Now;
			return false;
		}

		/// <summary>
		/// Runs the evaluations on <see cref="Recommendation"/> entity instances.
		/// </summary>
		public override void Execute()
		{
			// Every failure is caught and logged here, so a broken recommendation never propagates
			// an exception to the scheduler.
			try
			{
				this.ProcessEvaluation();
			}
			catch (Exception e)
			{
				this.Log("An error occured while executing the RCM evaluation " + this.ID + ". \n" + e.ToString(), EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Process evaluation on a single <see cref="Recommendation"/> occurrence and updates the status to "Evaluate",
		/// when processing completes.
		/// </summary>
		private void ProcessEvaluation()
		{
			//Get the threshold values and other parameters
			Entity recommendation = Entity.ExistingEntity(this.User, this.ContextKey);
			// ContextKey must name an existing recommendation; if it does not, the run is only a
			// logged warning.
			if (recommendation == null)
			{
				this.Log(string.Format("The recommendation with key={0} does not exist.", this.ContextKey), 
					EventLogEntryType.Warning);
				return;
			}
			string analysisType = GetAnalysisType(recommendation);

			//Locate the appropriate query command
			PreferenceManager preferenceManager = new PreferenceManager(this.User);
			PreferenceCollection preferencesCollection = preferenceManager.GetPreferences(RCM_PREFERENCES);

			Preference evalPreference = null;
			// Any type other than "RCM" or "FMEA", including an empty one, leaves evalPreference
			// null. The event check then logs a warning and stops.
			if (analysisType == RCM_ANALYSIS)
			{
				evalPreference = preferencesCollection[RCM_PREFERENCES, RCM_EVAL_QUERY_PATH];
			}
			else if (analysisType == FMEA_ANALYSIS)
			{
				evalPreference = preferencesCollection[RCM_PREFERENCES, FMEA_EVAL_QUERY_PATH];
			}
			Command evalCommand = null;
			if (evalPreference != null && evalPreference.Value != null)
			{
				evalCommand = new Command(this.User);
				// The stored preference value is placed inside the query path syntax exactly as it
				// is, with no escaping.
				evalCommand.CommandText = string.Format("(! '{0}')", evalPreference.Value.ToString());
			}

			bool mailSent = false;

			DateTime currentDate = DateTime.Now;
			object simpleDateVal;

			//evaluate date
			bool dateEval = false;
			bool eventEval = false;

			simpleDateVal = ((DataRecord)recommendation).Fields[DATE_EVAL_FIELD_ID].Value;
			if (simpleDateVal != DBNull.Value)
			{
				dateEval = Convert.ToBoolean(simpleDateVal);
			}

			simpleDateVal = ((DataRecord)recommendation).Fields[EVENT_EVAL_FIELD_ID].Value;
			if (simpleDateVal != DBNull.Value)
			{
				eventEval = Convert.ToBoolean(simpleDateVal);
			}

			// Both checks read the recommendation's own fields; the date check runs only when the
			// date flag is set and a next date is stored. A null flag field counts as false.
			if (dateEval == true && ((DataRecord)recommendation).Fields[NEXT_EVAL_FIELD_ID].Value != DBNull.Value)
			{
				// The next date is moved forward by one interval from the old next date, not from
				// now. After a long gap the new date can still lie in the past, and then the
				// following run flags the recommendation again.
				DateTime nextReeval = Convert.ToDateTime(((DataRecord)recommendation).Fields[NEXT_EVAL_FIELD_ID].Value);
				if (DateTime.Now > nextReeval)
				{
					double timeInterval = Convert.ToDouble(((DataRecord)recommendation).Fields[TIME_INTERVAL_FIELD_ID].Value);
					string timeUnits = Convert.ToString(((DataRecord)recommendation).Fields[TIME_UNITS_FIELD_ID].Value);
					// Only the unit strings "Days", "Weeks", "Months" and "Years" move the date;
					// any other unit leaves nextReeval unchanged, so it stays in the past and the
					// same recommendation is flagged and mailed again on every run. For example, 2
					// "Weeks" adds 14 days. The months and years cases round the interval to a
					// whole number, so 1.5 "Months" becomes 2.
					switch (timeUnits)
					{
						case "Days":
							nextReeval = nextReeval.AddDays(timeInterval);
							break;
						case "Weeks":
							nextReeval = nextReeval.AddDays(timeInterval * 7);
							break;
						case "Months":
							nextReeval = nextReeval.AddMonths(Convert.ToInt32(timeInterval));
							break;
						case "Years":
							nextReeval = nextReeval.AddYears(Convert.ToInt32(timeInterval));
							break;
					}
					((DataRecord)recommendation).Fields[NEXT_EVAL_FIELD_ID].Value = nextReeval;
					((DataRecord)recommendation).Fields[LAST_EVAL_FIELD_ID].Value = DateTime.Now;
					((DataRecord)recommendation).Fields[STATE_FIELD_ID].Value = EVALUATE_STATE;
					((DataRecord)recommendation).Update();

					// mailSent limits each run to at most one e-mail, even when the date, count
					// and cost checks all fire. The state is still saved by each check that fires.
					if (mailSent == false)
					{
						SendMail(recommendation);
						mailSent = true;
					}
				}
			}

			if (eventEval == true)
			{
				Entity failureMode = this.GetFailureMode(recommendation);
				string assetId = string.Empty;
				if (((DataRecord)recommendation).Fields[ASSET_ID_FIELD_ID].Value != DBNull.Value)
				{
					 assetId = Convert.ToString(((DataRecord)recommendation).Fields[ASSET_ID_FIELD_ID].Value);
				}
				string failureMechanism = string.Empty;
				if (failureMode != null && ((DataRecord)failureMode).Fields[FM_NAME_FIELD_ID].Value != DBNull.Value)
				{
					failureMechanism = Convert.ToString(((DataRecord)failureMode).Fields[FM_NAME_FIELD_ID].Value);
				}
				// This field has no null check; Convert.ToDateTime turns a null reference into
				// DateTime.MinValue, but DBNull throws, and the exception is logged by Execute.
				DateTime failureStartTime = Convert.ToDateTime(((DataRecord)recommendation).Fields[FAILURE_START_FIELD_ID].Value);
				// The evaluation query is resolved before either check, but a missing query stops
				// only the event check. Any change from the date check above has already been
				// saved by then.
				if (evalCommand == null)
				{
					this.Log(Resources.NoEvaluationQueryFailLogMessage, EventLogEntryType.Warning);
					return;
				}
				evalCommand.Parameters.Generate();
				// The configured query must take at least three parameters, in this order: asset
				// id, failure mode name and failure start date. Any extra parameters are left
				// unset.
				if (evalCommand.Parameters.Count < 3)
				{
					this.Log(Resources.NoParametersFailLogMessage, EventLogEntryType.Warning);
					return;
				}
				evalCommand.Parameters[0].Value = assetId;
				evalCommand.Parameters[1].Value = failureMechanism;
				evalCommand.Parameters[2].Value = failureStartTime;
				Rowset rs = evalCommand.Execute(RowsetMode.ReadOnly);

				// Only the first row is read, through its "Count" and "Cost" columns. A null in
				// either column counts as zero, so a null never goes over a threshold.
				if (rs.Rows.Count == 0)
				{
					this.Log(string.Format(Resources.EmptyResultSetFailLogMessage, recommendation.ID), EventLogEntryType.Warning);
					return;
				}

				// actual failures count exceed threshold
				if (((DataRecord)recommendation).Fields[EVAL_COUNT_FIELD_ID].Value != DBNull.Value && Convert.ToBoolean(((DataRecord)recommendation).Fields[EVAL_COUNT_FIELD_ID].Value))
				{
					int countThreshold = Convert.ToInt32(((DataRecord)recommendation).Fields[COUNT_THRESHOLD_FIELD_ID].Value);
					int actualFailCount = 0;
					if (rs.Rows[0].GetValue("Count") != DBNull.Value)
					{
						actualFailCount = Convert.ToInt32(rs.Rows[0].GetValue("Count"));
					}
					// The comparison is strict: a count equal to the threshold does not flag the
					// recommendation. For example, with a threshold of 3, only 4 or more failures
					// do.
					if (actualFailCount > countThreshold)
					{
						((DataRecord)recommendation).Fields[STATE_FIELD_ID].Value = EVALUATE_STATE;
						((DataRecord)recommendation).Update();

						if (mailSent == false)
						{
							SendMail(recommendation);
							mailSent = true;
						}
					}
				}

				//the actual failures cost exceed threshold
				if (((DataRecord)recommendation).Fields[EVAL_COST_FIELD_ID].Value != DBNull.Value && Convert.ToBoolean(((DataRecord)recommendation).Fields[EVAL_COST_FIELD_ID].Value))
				{
					// Both the threshold and the cost go through Convert.ToInt32, which rounds to
					// the nearest whole number, so fractional costs are compared after rounding.
					int costThreshold = Convert.ToInt32(((DataRecord)recommendation).Fields[COST_THRESHOLD_FIELD_ID].Value);
					int actualFailCost;
					if (Convert.IsDBNull(rs.Rows[0].GetValue("Cost")))
					{
						actualFailCost = 0;
					}
					else
					{
						actualFailCost = Convert.ToInt32(rs.Rows[0].GetValue("Cost"));
					}

					if (actualFailCost > costThreshold)
					{
						((DataRecord)recommendation).Fields[STATE_FIELD_ID].Value = EVALUATE_STATE;
						((DataRecord)recommendation).Update();

						if (mailSent == false)
						{
							SendMail(recommendation);
							mailSent = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Retrieves the evaluation set for a given Recommendation
		/// </summary>
		/// <param name="queryPath">Path of the evaluation query</param>
		protected void RetrieveEvalSet(string queryPath)
		{
			Command evalCommand = new Command(this.User);
			evalCommand.CommandText = string.Format("(! '{0}')", queryPath);
			// _evalSet is only written here and not read by ProcessEvaluation.
			_evalSet = evalCommand.Execute(RowsetMode.ReadOnly);
		}

		/// <summary>
		/// Send email
		/// </summary>
		/// <param name="recommendation">The Recommendation entity</param>
		protected void SendMail(Entity recommendation)
		{
			object notificationAddress = ((DataRecord)recommendation).Fields[NOTIFICATION_ADDRESS_FIELD_ID].Value;
			// No e-mail is sent unless the notification field holds a non-empty string. The same
			// address is used as both sender and recipient, and the log message repeats it as the
			// cc.
			if (notificationAddress == DBNull.Value || notificationAddress == null || !(notificationAddress is string) ||
				notificationAddress.ToString() == string.Empty)
			{
				return;
			}

			string address = notificationAddress.ToString();

			long analysisKey = GetAnalysisKey(recommendation);
			// With no resolvable analysis (an unknown type, no linked row, or a failed query) no
			// e-mail is sent. The recommendation keeps any state change already saved.
			if (analysisKey == 0)
			{
				return;
			}
			string analysisType = GetAnalysisType(recommendation);
			string strAnalysisType = string.Empty;
			MetadataReader metadaReader = MetadataReader.CreateInstance(this.User);
			// FindItem is used as if it always returns an item; if "MI_RCMANALY" were missing,
			// reading .Key would throw out of SendMail, and Execute would log it.
			long analysisFamilyKey = metadaReader.EntityFamilies.FindItem("MI_RCMANALY").Key;

			if (analysisType == RCM_ANALYSIS)
			{
				strAnalysisType = Resources.RCM;
			}
			else if (analysisType == FMEA_ANALYSIS)
			{
				strAnalysisType = Resources.FMEA;
			}


			string recommendationId = Convert.ToString(((DataRecord)recommendation).Fields[ID_FIELD_ID].Value);
			EmailMessage emailMsg = new EmailMessage();
			emailMsg.From = address;
			emailMsg.To = address;
			emailMsg.Subject = string.Format(Resources.EvalSubject, strAnalysisType, recommendationId);
			emailMsg.Format = EmailFormat.Html;
			emailMsg.Body = string.Format(Resources.EvalMessage, strAnalysisType, recommendationId);
			// The link points at the analysis entity and its family, so both keys must belong to
			// the same record.
			emailMsg.Body += string.Format("<a href=beldavia://RCM/EXPLORER?EntityKey={0}&FamilyKey={1}>{2}</a>",
				analysisKey, analysisFamilyKey, string.Format(Resources.LinkMessage, strAnalysisType));

			// Send the message
			EmailMessage.SendMessage(this.User, emailMsg);

			this.Log(string.Format(Resources.MailLogMessage, address, address, emailMsg.Subject, emailMsg.Body), EventLogEntryType.Information);
		}

		/// <summary>
		/// Determines the AnalysisType (RCM or FMEA) from a <see cref="Recommendation"/>.
		/// </summary>
		/// <param name="recommendation"></param>
		/// <returns></returns>
		private string GetAnalysisType(Entity recommendation)
		{
			string analysisType = "";
			if (((DataRecord)recommendation).Fields[TYPE_FIELD_ID].Value != DBNull.Value)
			{
				analysisType = Convert.ToString(((DataRecord)recommendation).Fields[TYPE_FIELD_ID].Value);
			}

			return analysisType;
		}

		/// <summary>
		/// Retreives the analysis key that has been saved on a <see cref="Recommendation"/>.
		/// </summary>
		/// <remarks>
		/// If an exception is thrown or there isn't a saved analysis, 0 will be returned.
		/// </remarks>
		/// <param name="recommendation"></param>
		/// <returns></returns>
		protected long GetAnalysisKey(Entity recommendation)
		{
			try
			{
				string analysisType = "";
				if (((DataRecord)recommendation).Fields[TYPE_FIELD_ID].Value != DBNull.Value)
				{
					analysisType = Convert.ToString(((DataRecord)recommendation).Fields[TYPE_FIELD_ID].Value);
				}

				Command command = new Command(this.User);

				// select the correct SQL depending on the recommendations analysis type
				if (analysisType == RCM_ANALYSIS)
				{
					command.CommandText = RCM_ANALYSIS_KEY_SQL;
				}
				else if (analysisType == FMEA_ANALYSIS)
				{
					command.CommandText = FMEA_ANALYSIS_KEY_SQL;
				}
				else
				{
					// This returns zero as the "no analysis" value that SendMail checks for;
					// analysis keys themselves are taken to be non-zero.
					return 0;
				}

				// pass the recommendations ENTY_KEY as the context for the sql
				command.Parameters.Add(new CommandParameter(MI.Key, recommendation.Key));
				Rowset rs = command.Execute(RowsetMode.ReadOnly);

				// The query is "distinct", but one recommendation can still reach several
				// analyses. Only the first row's key is used.
				if (rs.Rows.Count <= 0)
				{
					return 0;
				}

				object value = rs.Rows[0][0];
				if (value != DBNull.Value && value != null)
				{
					return Convert.ToInt64(value);
				}
				else
				{
					return 0;
				}
			}
			catch (Exception exc)
			{
				string errorMsg = string.Format(Resources.AnalysisFailLogMessage, recommendation.ID);
				errorMsg += exc.Message;
				this.Log(errorMsg, EventLogEntryType.Error);
				return 0;
			}
		}

		/// <summary>
		/// Retrieves the FailureMode associated with the incoming <see cref="Recommendation"/>.
		/// </summary>
		/// <remarks>
		/// If an exception is thrown or there isn't a saved analysis, NULL will be returned.
		/// </remarks>
		/// <param name="recommendation"></param>
		/// <returns></returns>
		protected Entity GetFailureMode(Entity recommendation)
		{
			try
			{
				Command command = new Command(this.User);
				command.CommandText = FAILURE_MODE_SQL;
				command.Parameters.Add(new CommandParameter(MI.Key, recommendation.Key));
				Rowset rs = command.Execute(RowsetMode.Live);
				// This takes the first entity collection of the rowset; if the rowset has none,
				// the indexer throws, and the catch turns that into a logged null. A null failure
				// mode gives an empty failure-mechanism parameter.
				EntityCollection ec = rs.GetEntities()[0];
				if (ec.Count > 0)
				{
					return ec[0];
				}
				else
				{
					return null;
				}
			}
			catch (Exception e)
			{
				string errorMsg = string.Format(Resources.FailureModeFailLogMessage, recommendation.ID);
				errorMsg += e.Message;
				this.Log(errorMsg, EventLogEntryType.Error);
				return null;
			}
		}

		/// <summary>
		/// Retrieves the lazy-loaded form.
		/// </summary>
		/// <returns></returns>
		private System.Windows.Forms.Form GetScheduleForm()
		{
			System.Reflection.AssemblyName current = System.Reflection.Assembly.GetExecutingAssembly().GetName();
			System.Reflection.AssemblyName name = new System.Reflection.AssemblyName();
			name.Name = SCHEDULE_UI_ASSEMBLY;
			name.SetPublicKeyToken(current.GetPublicKeyToken());
			name.Version = current.Version;
			name.CultureInfo = current.CultureInfo;

			System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(name);
			Type formType = assembly.GetType(SCHEDULE_UI_FORM);
			return (System.Windows.Forms.Form)formType.GetConstructor(new Type[0]).Invoke(new object[0]);
		}

	}
}
