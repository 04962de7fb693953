/*
 * Handles an application URL by reading its Action, EntityKeys, FamilyKey and Options query
 * parameters and running one calculator operation. ProcessUrl converts the entity keys to longs
 * and defaults the action to the start page. When no FamilyKey is given, it uses the family found
 * by RBI_FAMILY_ID in the user's metadata. It then switches on the action. Most actions pass the
 * keys to static CalculatorForm methods, while two build comma-separated Record Manager URLs and
 * navigate to them. Action names and option tokens are matched against the private enums with case
 * ignored.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Beldavia.Common.Protocol;
using Beldavia.Common.Dispatcher;

using Beldavia.Core.Metadata;
using Beldavia.Core.DataManager;
using Beldavia.Core.Query;
using Beldavia.Core.Security.AccessControl;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.LinkManager;

using Beldavia.Registry.Framework;

namespace Beldavia.Common.CustomForms.Calculator
{
	public class Launcher : IBeldaviaUrlLaunchable
	{
		/// <summary>
		/// Family ID looked up in the user's family collection when the URL carries no FamilyKey.
		/// </summary>
		internal const string RBI_FAMILY_ID = "MI_MRBIANAL";

		public Launcher()
		{
		}

		public void ProcessUrl(MainFrameworkWindow frameworkWindow, string url)
		{
			//Framework will ensure a non-null valid url, so no precautionary checks here.
			BeldaviaUri beldaviaUri = new BeldaviaUri(url, false);

			//------------------------------------------------------------------
			//Process Parameters
			// EntityKeys
			string[] values = beldaviaUri.Parameters.GetValues(Parameter.EntityKeys.ToString());
			long[] entityKeys;
			// Each EntityKeys value must be a whole number, or long.Parse throws out of
			// ProcessUrl; with no values, entityKeys stays null.
			if (values != null && values.Length > 0)
				entityKeys = CopyStringArrayToLongArray(values);
			else
				entityKeys = null;

			// Action
			string action = beldaviaUri.Parameters[Parameter.Action.ToString()];
			Action processAction;

			// With no Action parameter the start page opens. Enum.Parse ignores case and also
			// accepts a numeric string, so "3" selects CalculateCriticalityRating; text that
			// matches nothing becomes an ApplicationException carrying the given value.
			if (action == null)
				processAction = Action.StartPage;
			else
				try
				{
					processAction = (Action)Enum.Parse(typeof(Action), action, true);
				}
				catch
				{
					//An invalid action has been specified.
					throw new ApplicationException(Strings.Retrieve(Resources.InvalidAction, action));
				}

			// Options
			bool suppressUI = false;
			bool bFutureProjection = false;
			// Options is a '+'-separated list such as "SuppressUI+CalculateFutureProjection".
			// Parsing stops at the first unknown token and the error is swallowed, so flags set by
			// earlier tokens stay and later tokens are ignored:
			// "CalculateFutureProjection+Bogus+SuppressUI" sets only bFutureProjection.
			string optionString = beldaviaUri.Parameters[Parameter.Options.ToString()];
			if (optionString != null)
			{
				try
				{
					string[] optionStrings = optionString.Split('+');

					for (int i = 0; i < optionStrings.Length; i++)
					{
						Options Option = (Options)Enum.Parse(typeof(Options), optionStrings[i], true);
						switch (Option)
						{
							case Options.SuppressUI:
								suppressUI = true;
								break;
							case Options.CalculateFutureProjection:
								bFutureProjection = true;
								break;
						}
					}
				}
				catch
				{
					//was using the default option
				}
			}

			// Family
			string sFamily = beldaviaUri.Parameters[Parameter.FamilyKey.ToString()];
			long rbiFamilyKey = 0;
			// An explicit FamilyKey must parse as a long or the call ends with an
			// ApplicationException; otherwise the default family is read through the current
			// user's metadata.
			if (sFamily != null)
			{
				try
				{
					rbiFamilyKey = long.Parse(sFamily);
				}
				catch
				{
					//An invalid family key has been specified.
					throw new ApplicationException(Strings.Retrieve(Resources.InvalidFamilyKey, sFamily));
				}
			}
			else
			{
				//Get Default Family
				rbiFamilyKey = GetRBIFamilyKey(BeldaviaApplicationContext.Current.User);
			}

			//------------------------------------------------------------------
			//End of Parameters

			string keys = string.Empty;
			string families = string.Empty;

			long[] childEventKeys;
			int index; //looper

			Entity ent;

			switch (processAction)
			{
				case Action.StartPage:
					frameworkWindow.ActivateNewPage(new StartPage(), url);
					break;

				// Runs only when GetParentEventKeys returns non-null. `families` collects the
				// event keys for the EntityKey slot and `keys` repeats the family key once per
				// entry for the FamilyKey slot, so parents 11 and 12 with family 5 give
				// EntityKey=11,12&FamilyKey=5,5.
				case Action.OpenParEvntsInRcrMngr:
					//Get parent events, then open them in Record Manager
					childEventKeys = CalculatorForm.GetParentEventKeys(BeldaviaApplicationContext.Current.User, entityKeys);

					if (childEventKeys != null)
					{
						for (index = 0; index < childEventKeys.Length; index++)
						{
							keys += ((index == 0) ? "" : ",") + rbiFamilyKey.ToString();
							families += ((index == 0) ? "" : ",") + childEventKeys[index].ToString();
						}
						BeldaviaApplicationContext.Current.Navigate(string.Format("beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}", families, keys));
					}
					break;

				// Creates one new record in the family per entity key and fills it from queries
				// against that source key. It then opens all the new records together in Record
				// Manager, with the family key repeated for each entry.
				case Action.CreateNewRBIEvent:
					for (index = 0; index < entityKeys.Length; index++)
					{
						ent = Entity.NewEntity(BeldaviaApplicationContext.Current.User, rbiFamilyKey);
						CalculatorForm.FillRecordWithNewFromQueries(ent, entityKeys[index]);
						keys += ((index == 0) ? "" : ",") + rbiFamilyKey.ToString();
						families += ((index == 0) ? "" : ",") + ent.Key.ToString();
					}
					BeldaviaApplicationContext.Current.Navigate(string.Format("beldavia://Registry/RecordManager?EntityKey={0}&FamilyKey={1}", families, keys));
					break;

				// This is the only action that uses the suppressUI and bFutureProjection options.
				case Action.CalculateCriticalityRating:
					CalculatorForm.CalculateEvents(frameworkWindow, BeldaviaApplicationContext.Current.User, entityKeys, suppressUI, bFutureProjection, null);
					break;

				case Action.CreateFutureProjections:
					CalculatorForm.CreateFutureProj(BeldaviaApplicationContext.Current.User, entityKeys, null); //null - not skip known parents
					break;

				case Action.CreateWhatIF:
					CalculatorForm.CreateWhatIF(BeldaviaApplicationContext.Current.User, entityKeys);
					break;

				case Action.UpdateAnalysis:
					CalculatorForm.UpdateParentAnalysisfromChild(BeldaviaApplicationContext.Current.User, entityKeys);
					break;
			}
		}

		/// <summary>
		/// Finds the family whose ID equals RBI_FAMILY_ID among all families the user's metadata
		/// reader exposes, and returns its key.
		/// </summary>
		public static long GetRBIFamilyKey(ApplicationUser user)
		{
			FamilyCollection colFamilies = GetAllFamilies(user);

			return colFamilies.FindItem(RBI_FAMILY_ID).Key;
		}

		/// <summary>
		/// Overload that reads the families for the user of the current application context.
		/// </summary>
		internal static FamilyCollection GetAllFamilies()
		{
			return GetAllFamilies(BeldaviaApplicationContext.Current.User);
		}

		internal static FamilyCollection GetAllFamilies(ApplicationUser user)
		{
			MetadataReader metadataReader = MetadataReader.CreateInstance(user);

			return metadataReader.EntityFamilies;
		}

		/// <summary>
		/// Converts each string with long.Parse in order; null or empty input gives null, and any
		/// non-numeric or out-of-range value throws.
		/// </summary>
		private long[] CopyStringArrayToLongArray(string[] stringValues)
		{
			if ((stringValues == null) || (stringValues.Length == 0))
				return null;

			long[] longValues = new long[stringValues.Length];
			for (int i = 0; i < stringValues.Length; i++)
				longValues[i] = long.Parse(stringValues[i]);

			return longValues;
		}

		private enum Action
		{
			StartPage,
			OpenParEvntsInRcrMngr,
			CreateNewRBIEvent,
			CalculateCriticalityRating,
			CreateFutureProjections,
			CreateWhatIF,
			UpdateAnalysis
		}

		[Flags]
		private enum Options
		{
			SuppressUI = 0,
			CalculateFutureProjection = 1
		}

		/// <summary>
		/// Names of the URL query parameters; each is looked up by its ToString() text.
		/// </summary>
		private enum Parameter
		{
			Action,
			EntityKeys,
			FamilyKey,
			Options
		}
	}
}
