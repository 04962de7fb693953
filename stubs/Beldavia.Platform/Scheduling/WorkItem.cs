// Stand-in for the host platform's scheduler (Beldavia.Core.Scheduling): a scheduled work item. The
// scheduler configures it (ConfigureNew or ShowProperties, the item's own form), runs it (Execute)
// as the user it was given (SetUserInfo), and keeps it between runs through Serialize/Deserialize;
// here that store is a file (Save, Restore) and the log a file in the data folder.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Beldavia.Core.Proxies;
using Beldavia.Platform;
using Beldavia.Registry.Framework;

namespace Beldavia.Core.Scheduling
{
	using ApplicationUser = Beldavia.Core.Security.ApplicationUser.ApplicationUser;

	public abstract partial class WorkItem
	{
		private ApplicationUser _user;
		private string _password;
		private string _datasource;

		protected WorkItem()
		{
		}

		/// <summary>The 001 tasks pass false; the callers do not show what the platform does with it, and the stand-in does nothing with it.</summary>
		protected WorkItem(bool option)
		{
		}

		public string ID { get; set; }
		public string Description { get; set; }

		/// <summary>The key of the record the item runs on, for items started for one record.</summary>
		public long ContextKey { get; set; }

		/// <summary>Set by the item when the parameters it serializes are to change before they are kept.</summary>
		public bool IsParametersUpdateRequired { get; set; }

		/// <summary>Set by the scheduler from the item's configuration; kept under "Schedule".</summary>
		public Schedule Schedule { get; set; }

		/// <summary>The user the item runs as (SetUserInfo); before that, the signed-in user who configures it.</summary>
		public string UserID { get; private set; }

		/// <summary>
		/// The item's user: logged in with the password given to SetUserInfo, or, for an item read back
		/// from the scheduler's store (which keeps no password), logged in by the scheduler itself.
		/// </summary>
		public ApplicationUser User
		{
			get
			{
				if (_user == null)
					_user = UserID == null ? BeldaviaApplicationContext.Current.User
						: _password == null ? ApplicationUser.AutoLogin(BeldaviaEndPoint.Local, _datasource, UserID)
						: ApplicationUser.Login(BeldaviaEndPoint.Local, _datasource, UserID, _password);
				return _user;
			}
		}

		protected void SetUserInfo(string userId, string password, string datasource)
		{
			UserID = userId;
			_password = password;
			_datasource = datasource;
			_user = null;
		}

		public abstract bool ConfigureNew(IWin32Window parentWindow, out Schedule schedule, out DateTime nextExecution);
		public abstract bool ShowProperties(IWin32Window parentWindow, DateTime lastExecution, ref Schedule schedule, ref DateTime nextExecution);
		public abstract void Execute();

		public virtual void Serialize(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ID", ID);
			info.AddValue("Description", Description);
			info.AddValue("ContextKey", ContextKey);
			info.AddValue("UserID", UserID);
			info.AddValue("Datasource", _datasource);
			info.AddValue("Schedule", Schedule, typeof(Schedule));
		}

		public virtual void Deserialize(SerializationInfo info, StreamingContext context)
		{
			ID = info.GetString("ID");
			Description = info.GetString("Description");
			ContextKey = info.GetInt64("ContextKey");
			SetUserInfo(info.GetString("UserID"), null, info.GetString("Datasource"));
			Schedule = (Schedule)info.GetValue("Schedule", typeof(Schedule));
		}

		/// <summary>Adds a line to the scheduler's log (Scheduler/scheduler.log in the data folder).</summary>
		public void Log(string message, EventLogEntryType type)
		{
			File.AppendAllText(Path.Combine(Folder, "scheduler.log"),
				string.Format("{0:s} {1} {2}: {3}{4}", DateTime.Now, type, GetType().FullName, message, Environment.NewLine));
		}

		/// <summary>The scheduler's folder in the data folder, where it keeps its items and its log.</summary>
		public static string Folder
		{
			get { return Directory.CreateDirectory(Path.Combine(HostSettings.DataFolder, "Scheduler")).FullName; }
		}

		/// <summary>Keeps what Serialize gives in the file.</summary>
		public void Save(string file)
		{
			SerializationInfo info = new SerializationInfo(GetType(), new FormatterConverter());
			Serialize(info, new StreamingContext(StreamingContextStates.Persistence));
			Hashtable values = new Hashtable();
			foreach (SerializationEntry entry in info) values[entry.Name] = entry.Value;
			using (FileStream stream = File.Create(file)) new BinaryFormatter().Serialize(stream, values);
		}

		/// <summary>Hands what Save kept in the file to Deserialize; false when there is no such file.</summary>
		public bool Restore(string file)
		{
			if (!File.Exists(file)) return false;
			Hashtable values;
			using (FileStream stream = File.OpenRead(file)) values = (Hashtable)new BinaryFormatter().Deserialize(stream);
			SerializationInfo info = new SerializationInfo(GetType(), new FormatterConverter());
			foreach (DictionaryEntry entry in values) info.AddValue((string)entry.Key, entry.Value);
			Deserialize(info, new StreamingContext(StreamingContextStates.Persistence));
			return true;
		}
	}
}
