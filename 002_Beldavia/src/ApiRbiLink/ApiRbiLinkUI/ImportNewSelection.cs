/*
 * Lets a user pick a corporation, plant, unit, equipment and component, then builds the list of
 * component identifiers to import. On construction it logs the current user on through E2GClient,
 * parses the returned corporation strings into corporation/plant/unit triples, and fills the
 * corporation combo. A choice in each combo refills the next one down. Plants and units come from
 * the cached triples, while equipment and components are fetched from E2GClient on demand. The
 * Import button expands any "ALL" choice into single components, each stored as a five-item
 * ArrayList, and passes the list to an ImportNewList dialog. F1 or the Help button opens the help
 * topic held in the Help button's Tag.
 */
#region Using Directives
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Beldavia.ApiRbiLink.ApiRbiLinkBO;
using Beldavia.Core.Security.ApplicationPrivilege;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.Security.AccessControlList.AccessControlList;
using Beldavia.Common.Controls.UI;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Registry.Framework;
#endregion

namespace Beldavia.ApiRbiLink.ApiRbiLinkUI
{
	/// <summary>
	/// Summary description for ImportNewSelection.
	/// </summary>
	public class ImportNewSelection : System.Windows.Forms.Form
	{
		#region Attributes
		/// <summary>
		/// Each entry is a three-item ArrayList of corporation, plant and unit names. The plant and
		/// unit picklists and the ALL expansions in AddPlants and AddUnits read only this cache, so
		/// a unit is offered or imported only if some triple names it.
		/// </summary>
		private ArrayList _corpTuples;

		/// <summary>
		/// Each item is a five-item ArrayList in corporation, plant, unit, equipment, component
		/// order, matching the index constants in Resources.
		/// </summary>
		private ArrayList _compsToImportList;

		private BeldaviaTypeAheadCombo corporationList;
        private BeldaviaTypeAheadCombo plantList;
        private BeldaviaTypeAheadCombo equipmentList;
        private BeldaviaTypeAheadCombo componentList;
        private BeldaviaTypeAheadCombo unitList;
		private System.Windows.Forms.Button import;
        private System.Windows.Forms.Button cancel;
		/// <summary>
		/// Created once in Initialize and reused by every Import click, with a freshly built list
		/// assigned each time.
		/// </summary>
		private ImportNewList _importNewListScreen;
        private Label corpLabel;
        private Label plantLabel;
        private Label unitLabel;
        private Label equipLabel;
        private Label compLabel;
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button HelpBtn;
		/// <summary>
		/// Empty until the first help request; showHelp then caches the topic from HelpBtn.Tag.
		/// </summary>
		private string _helpTopic = string.Empty;
		private bool _isOK = true;
		#endregion

		#region Properties
		/// <summary>
		/// Turns false after a failed logon or when the corporation load finds nothing usable; it
		/// is only assigned during construction.
		/// </summary>
		public bool IsOK
		{
			get
			{
				return _isOK;
			}
		}
		#endregion

		#region Constructors
		public ImportNewSelection()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Initialize();
		}
		#endregion

		#region Initialization
		private void Initialize()
		{
			//initializes the list
			_importNewListScreen = new ImportNewList();
			_compsToImportList = new ArrayList();
			// Corporation data is loaded only after a successful logon; on failure the combos stay
			// unfilled and IsOK becomes false.
			if(E2GClient.Logon(BeldaviaApplicationContext.Current.User))
			{
				InitializeCorpTuples();
				InitializeCorpPicklist();
			}
			else
			{
                BeldaviaMsgBox.Show(Resources.Retrieve("NOT_LOG_IN"), Resources.Retrieve("IMPORT_ERROR_HDR"),
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.WARNING, 250, BeldaviaMsgBoxButton.BUTTON1);
				_isOK = false;
			}
		}

		/// <summary>
		/// Fills the list of corporation, plant and unit tuples
		/// that are available for import for the user. Today the user has no
		/// permission for individual Corporations, so this would get all of
		/// corporations
		/// </summary>
		private void InitializeCorpTuples()
		{
			_corpTuples = new ArrayList();
			ArrayList ht = E2GClient.GetAllCorporations(BeldaviaApplicationContext.Current.User);
			if(ht.Count == 0)
			{
                BeldaviaMsgBox.Show(Resources.Retrieve("NO_CORPORATIONS_FOUND"), Resources.Retrieve("IMPORT_ERROR_HDR"),
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.WARNING, 250, BeldaviaMsgBoxButton.BUTTON1);
				_isOK = false;
				return;
			}

			// The blank first entry lets the user return to no corporation, which disables Import
			// and blanks the plant list in corporationList_SelectedIndexChanged.
			corporationList.Items.Add("");//blank list item

			foreach(Object corp in ht)
			{
				int currentSubStrStart = 0;
				int nextDelimeter = 0;
				ArrayList id = new ArrayList();

				// Each string is read as corporation->plant->unit: for "C1->P1->U1" the first
				// IndexOf finds 2, giving "C1"; the start moves to 4 and the next IndexOf finds 6,
				// giving "P1"; and the text from 8 to the end is "U1".
				string corporation = corp.ToString();
				if(corporation.Length > 0)
				{
					nextDelimeter = corporation.IndexOf(Resources.DELIMETER, currentSubStrStart);
					string corp_name = corporation.Substring(currentSubStrStart,
						nextDelimeter - currentSubStrStart);

					currentSubStrStart = nextDelimeter + 2;
					nextDelimeter = corporation.IndexOf(Resources.DELIMETER, currentSubStrStart);

					string plant_name = corporation.Substring(currentSubStrStart,
						nextDelimeter - currentSubStrStart);

					currentSubStrStart = nextDelimeter + 2;

					// The unit takes everything after the second delimiter with no further search,
					// so a unit name may itself contain the delimiter.
					string unit_name = corporation.Substring(currentSubStrStart,
						corporation.Length - currentSubStrStart);

					id.Add(corp_name);
					id.Add(plant_name);
					id.Add(unit_name);

					_corpTuples.Add(id);
				}
				else
				{
                    // An empty string stops parsing at that point and fails the load, and triples
                    // parsed before it stay in the cache.
                    BeldaviaMsgBox.Show(Resources.Retrieve("NO_CORPORATIONS_FOUND"), Resources.Retrieve("IMPORT_ERROR_HDR"),
                        BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.WARNING, 250, BeldaviaMsgBoxButton.BUTTON1);
				
					_isOK = false;
					return;
				}
			}

			if(_corpTuples.Count == 0) //empty list
			{
                BeldaviaMsgBox.Show(Resources.Retrieve("NO_CORPORATIONS_FOUND"), Resources.Retrieve("IMPORT_ERROR_HDR"),
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.WARNING, 250, BeldaviaMsgBoxButton.BUTTON1);
				_isOK = false;
			}
		}

		private void InitializeCorpPicklist()
		{
			// Several triples share a corporation, so each name is added once; the combo's Sorted
			// setting orders the names, and the blank entry sorts ahead of them.
			for(int i=0; i<_corpTuples.Count; i++)
			{
				string corpName = ((ArrayList)_corpTuples[i])[0].ToString();

				if(!corporationList.Items.Contains(corpName))
					corporationList.Items.Add(corpName);
			}
		}
		#endregion

		#region Form Related Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNewSelection));
            this.corporationList = new BeldaviaTypeAheadCombo();
            this.unitList = new BeldaviaTypeAheadCombo();
            this.plantList = new BeldaviaTypeAheadCombo();
            this.equipmentList = new BeldaviaTypeAheadCombo();
            this.componentList = new BeldaviaTypeAheadCombo();
            this.import = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.corpLabel = new System.Windows.Forms.Label();
            this.plantLabel = new System.Windows.Forms.Label();
            this.unitLabel = new System.Windows.Forms.Label();
            this.equipLabel = new System.Windows.Forms.Label();
            this.compLabel = new System.Windows.Forms.Label();
            this.HelpBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // corporationList
            // 
            resources.ApplyResources(this.corporationList, "corporationList");
            this.corporationList.BackColor = System.Drawing.Color.White;
            this.corporationList.ForeColor = System.Drawing.Color.Black;
            this.corporationList.Name = "corporationList";
            this.corporationList.ProcessEnterKey = false;
            this.corporationList.Sorted = true;
            this.corporationList.SelectedIndexChanged += new System.EventHandler(this.corporationList_SelectedIndexChanged);
            // 
            // unitList
            // 
            resources.ApplyResources(this.unitList, "unitList");
            this.unitList.BackColor = System.Drawing.Color.White;
            this.unitList.ForeColor = System.Drawing.Color.Black;
            this.unitList.Name = "unitList";
            this.unitList.ProcessEnterKey = false;
            this.unitList.Sorted = true;
            this.unitList.SelectedIndexChanged += new System.EventHandler(this.unitList_SelectedIndexChanged);
            // 
            // plantList
            // 
            resources.ApplyResources(this.plantList, "plantList");
            this.plantList.BackColor = System.Drawing.Color.White;
            this.plantList.ForeColor = System.Drawing.Color.Black;
            this.plantList.Name = "plantList";
            this.plantList.ProcessEnterKey = false;
            this.plantList.Sorted = true;
            this.plantList.SelectedIndexChanged += new System.EventHandler(this.plantList_SelectedIndexChanged);
            // 
            // equipmentList
            // 
            resources.ApplyResources(this.equipmentList, "equipmentList");
            this.equipmentList.BackColor = System.Drawing.Color.White;
            this.equipmentList.ForeColor = System.Drawing.Color.Black;
            this.equipmentList.Name = "equipmentList";
            this.equipmentList.ProcessEnterKey = false;
            this.equipmentList.Sorted = true;
            this.equipmentList.SelectedIndexChanged += new System.EventHandler(this.equipmentList_SelectedIndexChanged);
            // 
            // componentList
            // 
            resources.ApplyResources(this.componentList, "componentList");
            this.componentList.BackColor = System.Drawing.Color.White;
            this.componentList.ForeColor = System.Drawing.Color.Black;
            this.componentList.Name = "componentList";
            this.componentList.ProcessEnterKey = false;
            this.componentList.Sorted = true;
            // 
            // import
            // 
            resources.ApplyResources(this.import, "import");
            this.import.BackColor = System.Drawing.Color.Transparent;
            this.import.Name = "import";
            this.import.UseVisualStyleBackColor = true;
            this.import.Click += new System.EventHandler(this.import_Click);
            // 
            // cancel
            // 
            resources.ApplyResources(this.cancel, "cancel");
            this.cancel.BackColor = System.Drawing.Color.Transparent;
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Name = "cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // corpLabel
            // 
            resources.ApplyResources(this.corpLabel, "corpLabel");
            this.corpLabel.Name = "corpLabel";
            // 
            // plantLabel
            // 
            resources.ApplyResources(this.plantLabel, "plantLabel");
            this.plantLabel.Name = "plantLabel";
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "unitLabel");
            this.unitLabel.Name = "unitLabel";
            // 
            // equipLabel
            // 
            resources.ApplyResources(this.equipLabel, "equipLabel");
            this.equipLabel.Name = "equipLabel";
            // 
            // compLabel
            // 
            resources.ApplyResources(this.compLabel, "compLabel");
            this.compLabel.Name = "compLabel";
            // 
            // HelpBtn
            // 
            resources.ApplyResources(this.HelpBtn, "HelpBtn");
            this.HelpBtn.BackColor = System.Drawing.Color.Transparent;
            this.HelpBtn.Name = "HelpBtn";
            // this.HelpBtn.Tag must be set to the key's value in APIRBI.chm
            this.HelpBtn.Tag = "APIRBI.chm::/Performing_the_Import_Procedure.htm";
            this.HelpBtn.UseVisualStyleBackColor = true;
            this.HelpBtn.Click += new System.EventHandler(this.HelpBtn_Click);
            // 
            // ImportNewSelection
            // 
            this.AcceptButton = this.import;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.CancelButton = this.cancel;
            this.Controls.Add(this.HelpBtn);
            this.Controls.Add(this.compLabel);
            this.Controls.Add(this.equipLabel);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.plantLabel);
            this.Controls.Add(this.corpLabel);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.import);
            this.Controls.Add(this.componentList);
            this.Controls.Add(this.equipmentList);
            this.Controls.Add(this.plantList);
            this.Controls.Add(this.unitList);
            this.Controls.Add(this.corporationList);
            this.KeyPreview = true;
            this.Name = "ImportNewSelection";
            this.KeyDown += new KeyEventHandler(Form_KeyDown);
            this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region Event Handlers
		/// <summary>
		/// Rebuilds the plant list from the cached triples: "ALL" first, then each distinct plant
		/// of the chosen corporation. A blank or missing choice disables Import and leaves a single
		/// blank plant entry.
		/// </summary>
		private void corporationList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string allLbl = Resources.Retrieve("ALL");
			string nullLbl = string.Empty; //will display a BLANK no matter what RESX says
			// Cleared first so that plants from a previous corporation never remain.
			plantList.Items.Clear();

			try
			{
				this.Cursor = Cursors.WaitCursor;

				//we want to fill in the plant list for this corporation
				if ((corporationList.SelectedItem != null) && (corporationList.SelectedItem.ToString() != String.Empty))
				{
					//enable the import button
					import.Enabled = true;

					plantList.Enabled = true;
					plantList.Items.Add(allLbl);
					// If the combo raises SelectedIndexChanged on this assignment, as a standard
					// ComboBox does, the plant handler runs next and resets units, equipment and
					// components in turn.
					plantList.SelectedItem = allLbl;

					for(int i=0; i<_corpTuples.Count; i++)
					{
						if((corporationList.SelectedItem.ToString() == ((ArrayList)_corpTuples[i])[0].ToString()) &&
							!(plantList.Items.Contains(((ArrayList)_corpTuples[i])[1])))
							plantList.Items.Add(((ArrayList)_corpTuples[i])[1]);
					}
				}
				else
				{
					//disable the import button
					import.Enabled = false;

					plantList.Enabled = false;
					plantList.Items.Add(nullLbl);
					plantList.SelectedItem = nullLbl;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Units are listed only for a specific plant. With ALL the unit list is locked to ALL,
		/// because Import then expands every unit itself; a blank plant gives a blank, disabled
		/// unit list.
		/// </summary>
		private void plantList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string allLbl = Resources.Retrieve("ALL");
			string nullLbl = string.Empty; //will display a BLANK no matter what RESX says
			unitList.Items.Clear();

			try
			{
				this.Cursor = Cursors.WaitCursor;

				//we want to fill in the Unit list for this Plant
				if ((plantList.SelectedItem != null) && (plantList.SelectedItem.ToString() != String.Empty) && (plantList.SelectedItem.ToString() != allLbl))
				{
					unitList.Enabled = true;
					unitList.Items.Add(allLbl);
					unitList.SelectedItem = allLbl;

					for(int i=0; i<_corpTuples.Count; i++)
					{
						// Units are matched on both corporation and plant name, so two
						// corporations with the same plant name keep their units apart.
						if((corporationList.SelectedItem.ToString() == ((ArrayList)_corpTuples[i])[0].ToString()) &&
							(plantList.SelectedItem.ToString() == ((ArrayList)_corpTuples[i])[1].ToString()) &&
							!(unitList.Items.Contains(((ArrayList)_corpTuples[i])[2])))
							unitList.Items.Add(((ArrayList)_corpTuples[i])[2]);
					}
				}
				else if((plantList.SelectedItem != null) && (plantList.SelectedItem.ToString() == allLbl))
				{
					unitList.Enabled = false;
					unitList.Items.Add(allLbl);
					unitList.SelectedItem = allLbl;
				}
				else
				{
					unitList.Enabled = false;
					unitList.Items.Add(nullLbl);
					unitList.SelectedItem = nullLbl;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Equipment is fetched from the server only for a specific unit, using the current
		/// corporation and plant selections as well. ALL locks the equipment list to ALL, and a
		/// blank unit blanks it.
		/// </summary>
		private void unitList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string allLbl = Resources.Retrieve("ALL");
			string nullLbl = string.Empty; //will display a BLANK no matter what RESX says
			equipmentList.Items.Clear();

			try
			{
				this.Cursor = Cursors.WaitCursor;

				//we want to fill in the Equipment list for this Unit
				if ((unitList.SelectedItem != null) && (unitList.SelectedItem.ToString() != String.Empty) && (unitList.SelectedItem.ToString() != allLbl))
				{
					equipmentList.Enabled = true;
					populateEquipmentList(corporationList.SelectedItem.ToString(),
						plantList.SelectedItem.ToString(),
						unitList.SelectedItem.ToString());
				}
				else if((unitList.SelectedItem != null) && (unitList.SelectedItem.ToString() == allLbl))
				{
					equipmentList.Enabled = false;
					equipmentList.Items.Add(allLbl);
					equipmentList.SelectedItem = allLbl;
				}
				else
				{
					equipmentList.Enabled = false;
					equipmentList.Items.Add(nullLbl);
					equipmentList.SelectedItem = nullLbl;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Components are fetched only for a specific equipment. Because that requires a specific
		/// unit and plant, a specific component can only be picked under fully specific levels
		/// above it.
		/// </summary>
		private void equipmentList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string allLbl = Resources.Retrieve("ALL");
			string nullLbl = string.Empty; //will display a BLANK no matter what RESX says
			componentList.Items.Clear();

			try
			{
				this.Cursor = Cursors.WaitCursor;

				//we want to fill in the Component list for this Equipment
				if ((equipmentList.SelectedItem != null) && (equipmentList.SelectedItem.ToString() != String.Empty) && (equipmentList.SelectedItem.ToString() != allLbl))
				{
					componentList.Enabled = true;
					populateComponentList(corporationList.SelectedItem.ToString(),
						plantList.SelectedItem.ToString(),
						unitList.SelectedItem.ToString(),
						equipmentList.SelectedItem.ToString());
				}
				else if((equipmentList.SelectedItem != null) && (equipmentList.SelectedItem.ToString() == allLbl))
				{
					componentList.Enabled = false;
					componentList.Items.Add(allLbl);
					componentList.SelectedItem = allLbl;
				}
				else
				{
					componentList.Enabled = false;
					componentList.Items.Add(nullLbl);
					componentList.SelectedItem = nullLbl;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Populate the equipment list for the given corp-> plant -> unit
		/// </summary>
		/// <param name="corp"></param>
		/// <param name="plant"></param>
		/// <param name="unit"></param>
		private void populateEquipmentList(string corp, string plant, string unit)
		{
			// ALL is added and selected ahead of the server's names, so the component list
			// cascades to ALL until the user picks an equipment.
			equipmentList.Items.Clear();

			string allLbl = Resources.Retrieve("ALL");
			
			if (!equipmentList.Items.Contains(allLbl))
			{
				equipmentList.Items.Add(allLbl);
				equipmentList.SelectedItem = allLbl;
			}

			// One server round trip per unit selection; each result is shown by its ToString text.
			ArrayList equips = E2GClient.GetEquipmentList(corp, plant, unit, BeldaviaApplicationContext.Current.User);
			foreach (Object equipment in equips)
			{
				equipmentList.Items.Add(equipment.ToString());
			}
		}

		/// <summary>
		/// Populate the component list for the given corp-> plant -> unit -> equipment
		/// </summary>
		/// <param name="corp"></param>
		/// <param name="plant"></param>
		/// <param name="unit"></param>
		/// <param name="equip"></param>
		private void populateComponentList(string corp, string plant, string unit, string equip)
		{
			componentList.Items.Clear();

			string allLbl = Resources.Retrieve("ALL");
			
			if (!componentList.Items.Contains(allLbl))
			{
				componentList.Items.Add(allLbl);
				componentList.SelectedItem = allLbl;
			}

			// One server call per equipment selection, keyed on all four levels above.
			ArrayList comps = E2GClient.GetComponentList(corp, plant, unit, equip, BeldaviaApplicationContext.Current.User);
			foreach (Object component in comps)
			{
				componentList.Items.Add(component.ToString());
			}
		}

		
		/// <summary>
		/// Works from the most specific level that is not ALL. A specific component adds just
		/// itself, and a specific equipment adds all its components. A specific unit adds the
		/// components of every piece of equipment in it. A specific plant expands its units from
		/// the cached triples, and otherwise every plant of the corporation is expanded. Example:
		/// C1, P1, then ALL for the rest calls AddUnits("C1", "P1"), which runs AddEquipments once
		/// for each C1/P1 triple.
		/// </summary>
		private void import_Click(object sender, System.EventArgs e)
		{
			// ToString is called on every selection, so each combo must hold a selected item when
			// Import is clicked.
			string corp = corporationList.SelectedItem.ToString();
			string plant = plantList.SelectedItem.ToString();
			string unit = unitList.SelectedItem.ToString();
			string equip = equipmentList.SelectedItem.ToString();
			string comp = componentList.SelectedItem.ToString();

			string allLbl = Resources.Retrieve("ALL");

			// Cleared so that each click builds its list from scratch instead of adding to the
			// previous import.
			_compsToImportList.Clear();

			this.Cursor = Cursors.WaitCursor;

			if(comp == allLbl)//import both Equipment and (if appropriate) Components
			{
				if(equip == allLbl)//import Components
				{
					if(unit == allLbl)
					{
						if(plant == allLbl)//Import all Equipment and (if appropriate) Components
						{
							AddPlants(corp);
						}
						else//import all Equipment and (if appropriate) Components for this plant
						{
							AddUnits(corp, plant);
						}
					}
					else//import all Equipment and (if appropriate) Components for this unit
					{
						// Only a specific unit passes the user explicitly; every other branch
						// reads BeldaviaApplicationContext.Current.User further down.
						AddEquipments(corp, plant, unit, BeldaviaApplicationContext.Current.User);
					}
				}
				else//import all Components for this equipment
				{
					AddComponents(corp, plant, unit, equip);
				}
			}
			else//just a single component for this unit
			{
				// The five selections go straight into one identifier.
				AddComponent(corp, plant, unit, equip, comp);
			}

			this.Cursor = Cursors.Default;

			// The dialog is shown modally over this form, so this handler returns only after it
			// closes.
			_importNewListScreen.ImportList = _compsToImportList;
			_importNewListScreen.ShowDialog(this);
		}

		private void cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Every triple of the corporation sends its third item, the unit, to AddEquipments, so one
		/// equipment query runs for each unit the corporation has.
		/// </summary>
		private void AddPlants(string corporation)
		{
			for (int i=0; i<_corpTuples.Count; i++)
			{
				string currCorp = ((ArrayList)_corpTuples[i])[0].ToString();
				string currPlant = ((ArrayList)_corpTuples[i])[1].ToString();
				string currDataset = ((ArrayList)_corpTuples[i])[2].ToString();
				if(corporation == currCorp)
				{
					AddEquipments(currCorp, currPlant, currDataset, BeldaviaApplicationContext.Current.User);
				}
			}
		}

		/// <summary>
		/// Same as AddPlants but limited to the triples of one plant.
		/// </summary>
		private void AddUnits(string corporation, string plant)
		{
			for (int i=0; i<_corpTuples.Count; i++)
			{
				string currCorp = ((ArrayList)_corpTuples[i])[0].ToString();
				string currPlant = ((ArrayList)_corpTuples[i])[1].ToString();
				string currDataset = ((ArrayList)_corpTuples[i])[2].ToString();
				if(corporation == currCorp && plant == currPlant)
				{
					AddEquipments(currCorp, currPlant, currDataset, BeldaviaApplicationContext.Current.User);
				}
			}
		}

		/// <summary>
		/// Each equipment name returned leads to one component query through AddComponents.
		/// </summary>
		private void AddEquipments(string corporation, string plant, string unit, ApplicationUser user)
		{
			ArrayList equipments = E2GClient.GetEquipmentList(corporation, plant, unit, user);
			foreach(Object equip in equipments)
			{
                AddComponents(corporation, plant, unit, equip.ToString());
			}
		}

		private void AddComponents(string corp, string plant, string unit, string equipment)
		{
			ArrayList components = E2GClient.GetComponentList(corp, plant, unit, equipment, BeldaviaApplicationContext.Current.User);
			foreach(Object comp in components)
			{
				AddComponent(corp, plant, unit, equipment, comp.ToString());
			}
		}

		/// <summary>
		/// No duplicate check is made, so the same component added twice appears twice in the list.
		/// </summary>
		private void AddComponent(string corp, string plant, string unit, string equipment, string comp)
		{
			ArrayList identifier = new ArrayList();
			identifier.Add(corp);
			identifier.Add(plant);
			identifier.Add(unit);
			identifier.Add(equipment);
			identifier.Add(comp);
			
			_compsToImportList.Add(identifier);
		}

        private void HelpBtn_Click(object sender, EventArgs e)
        {
            this.showHelp();
        }

        private void showHelp()
        {
            // This method is called from the HelpBtn_Click and the Form_KeyDown events
            if (this._helpTopic == string.Empty)
            {
                // The Tag is read once and cached, so a later change to the Tag is not picked up.
                this._helpTopic = (string)this.HelpBtn.Tag;
            }
            Resources.ShowHelp(this, HelpNavigator.Topic, this._helpTopic);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F1 without modifiers opens help. KeyPreview lets the form see the key before
            // the focused control, and marking it handled keeps that control from also acting on
            // it.
            if (e.KeyCode == Keys.F1 && e.Modifiers == 0)
            {
                this.showHelp();
                e.Handled = true;
            }
        }
		#endregion

	}
}
