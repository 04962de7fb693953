/*
 * Gives static access to the UI's localized strings through one lazily created ResourceManager,
 * with an overload that formats the text with arguments. ShowHelp opens the help file named by the
 * HelpPath resource, downloading it first if it is missing. The constants fix the corporation
 * string delimiter and the five-item identifier layout.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Beldavia.Core.XML;
using Beldavia.Registry.Framework;

namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	internal class Resources
	{
		//THIS IS A STATIC CLASS

		private static ResourceManager _resMgr = null;

		/// <summary>
		/// InitializeCorpTuples steps past this delimiter by adding 2, its length, so a delimiter
		/// of another length needs that offset changed too.
		/// </summary>
		public const string DELIMETER = "->";

		public const string IDENTIFIER_STRING = "Corporation\t{0}" + "\tPlant\t{1}" + "\tUnit\t{2}" + "\tEquipment\t{3}" + "\tComponent\t{4}";

		public const int CORPORATION_INDEX = 0;
		public const int PLANT_INDEX = 1;
		public const int UNIT_INDEX = 2;
		public const int EQUIPMENT_INDEX = 3;
		public const int COMPONENT_INDEX = 4;

		private static ResourceManager ResMgr
		{
			get
			{
				if (_resMgr == null)
				{
                    // The null check is repeated inside the lock so that two threads arriving
                    // together create only one manager.
                    lock (typeof(Resources))
					{
						if (_resMgr == null)
						_resMgr = new ResourceManager("Beldavia.RBI.APIRBI.ApiRbiUI.Resources",
							typeof(Resources).Assembly);
					}
				}

				return _resMgr;
			}
		}

		public static string Retrieve(string resource)
		{
			return ResMgr.GetString(resource);
		}

		public static string Retrieve(string resource, params object[] args)
		{
            return String.Format(Retrieve(resource), args);
        }

        public static void ShowHelp(Control parent, HelpNavigator navigator, string topic)
        {
            string helpFile = Resources.Retrieve("HelpPath");
            
            // If Help file doesn't exist, download it from the application server
            if(!File.Exists(helpFile))
            {
                BeldaviaApplicationContext.Current.DownloadFile(Path.GetFileName(helpFile));
            }
 
            Help.ShowHelp(parent, helpFile, navigator, topic);
        }

    }
}
