using System;
using System.Drawing;
using Beldavia.Core.InstalledModuleManager.Client;
using Beldavia.Registry.Framework;
using Beldavia.Core.InstalledModuleManager;
using Beldavia.Common.Utilities;
using RCM_Res = Beldavia.RCM.UI.Properties.Resources;


namespace Beldavia.RCM.UI
{
	/// <summary>
	/// This class implements the IFrameworkMenuItem interface and specifies
	/// the values used to initialize the FMEA Menu item upon installation.
	/// </summary>
	class FMEAMenuItem : IFrameworkMenuItem
	{
		#region Properties


		/// <summary>
		/// Gets the <see cref="MenuCategory">MenuCategories</see> associated with
		/// the menu item.
		/// </summary>
		/// <value>Array</value>
		public MenuCategory[] Categories
		{
			get
			{
				// A new array is built on every read, so a caller changing it cannot affect later
				// reads.
				return new MenuCategory[2] { new MenuCategory("Strategy Development", RCM_Res.StrategyDevelopment),
                                             new MenuCategory("Go To", RCM_Res.GoTo) };
			}
		}

		/// <summary>
		/// Gets the hint to show in the <see cref="TaskBar" /> when the mouse is
		/// hovering over the menu.
		/// </summary>
		/// <value>String</value>
		public string Hint
		{
			get
			{
				// The text comes from the resource file, so it follows the UI culture.
				return RCM_Res.FMEAMenuItem_Hint;
			}
		}

		/// <summary>
		/// Gets the small icon to display in the tool tip for the Shortcut Bar.
		/// </summary>
		/// <value>Icon</value>
		public Image Icon
		{
			get
			{
				// A 16x16 image, matching the small icon used for the shortcut bar tooltip.
				return RCM_Res.fmea_16x16;
			}
		}

		/// <summary>
		/// Gets the index of the FMEA Menu item.
		/// </summary>
		/// <value>Integer</value>
		public int Index
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the URL to be used when this menu item is clicked.
		/// </summary>
		/// <value>String</value>
		public string Url
		{
			get
			{
				//This URL property cannot be localized because it is stored in the DB and pulled from there.
				return "beldavia://RCM?Type=FMEA";
			}
		}

		 /// <summary>
		/// Gets the name to use as the caption of the menu item.
		/// </summary>
		/// <value>String</value>
		public string Caption
		 {
			 get
			 {
				 // Both branches return the resource's text; the literal is returned only when it
				 // equals that text.
				 if (RCM_Res.MODULENAME_FMEA.Equals("Failure Modes and Effects Analysis"))
				 {
					 return ("Failure Modes and Effects Analysis");
				 }
				 else
				 {
					 return RCM_Res.MODULENAME_FMEA;
				 }
			 }
		 }
		#endregion
	}
}
