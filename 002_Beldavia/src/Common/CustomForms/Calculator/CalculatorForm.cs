/*
 * Shows one criticality-analysis record in a host datasheet view and computes its risk. A Summary
 * tab holds a risk matrix and the first datasheet section, and a Data tab shows either a datasheet
 * grid or a custom form chosen by the datasheet ID runtime parameter. The toolbar runs the
 * CCritical calculation, creates What-If ('W') and Future ('F') child analyses copied from the
 * record, and pushes a child's values back into its parent event. Every EnumToFieldID lookup goes
 * through static hashtables built lazily from Consts.MatrixBaseMapping, so the order of that table
 * decides which field each enum member reaches. Static helpers fill new records from catalog
 * queries, answer datasheet callbacks (pick lists, disabled fields, fluid and stress lookups) and
 * run batch calculations, sharing static state such as the runtime parameters and the section
 * field tables.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;

using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.Catalog.Manager;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Core.QueryEngine;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.CriticalityCalculator.Engine;
using Beldavia.CriticalityCalculator.IndustrialStandards;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Registry.Framework;
using Beldavia.Registry.RecordManager.UI;

namespace Beldavia.Common.CustomForms.Calculator
{
    /// <summary>
    /// Summary description for CalculatorForm.
    /// </summary>
    public class CalculatorForm : Beldavia.Common.Controls.UI.BeldaviaStyle.BeldaviaUserControl, IBeldaviaDatasheetControl, ISupportRuntimeParameters
    {
        #region Enumerations

        /// <summary>
        /// Event kind that GetEventType reads from the event-type field. DBNull, blank or any
        /// unrecognised text gives RBI, the parent event; 'W' gives WhatIf and 'F' gives
        /// FutureRisk, compared without regard to case.
        /// </summary>
        enum EventType
        {
            RBI, WhatIf, FutureRisk
        }

        /// <summary>
        /// Equipment class of an analysis. It picks the Basic and consequence mapping matrices used
        /// when filling from queries, which consequence sections stay enabled in IsDisabled, and
        /// which toxic-volume formula CalculateAnEvent applies.
        /// </summary>
        enum EquipmentType
        {
            PressureVesselPiping, TankBottom, TubeBundle
        }

        public enum EquipementTypeTable
        {
            CriticalityItemType, TypeOfEquipment, RepDia, LeakSize, Schedule, InitWallTck, InsideDia, StructMinTck, OutsideDia
        }

        /// <summary>
        /// Column indexes into rows of the representative-fluid reference table. Toxics and IsToxic
        /// use FluidType, index 1, to filter rows and to test a row's type.
        /// </summary>
        enum RepresentativeFluidTable
        {
            Fluid, FluidType, MolWt, DensityLiq, CpCv, BoilPt, Buoyancy, PPF, HCf, EndPt, FlashPt, AIT, Pigf, LFA, LBF
        }

        enum OtherFailureMechanismTable
        {
            FailureMechanism
        }

        enum InsulationTypeTable
        {
            InsulationType
        }

        /// <summary>
        /// Column indexes used by SetMaterialGrade. The material code in column 0 filters the rows,
        /// and the material grade in column 1 supplies the pick-list values.
        /// </summary>
        enum DesignStressTable
        {
            MaterialCode, MaterialGrade
        }

        /// <summary>
        /// Column indexes for the tank stress table. Value is pinned to 4, so column 3 has no name
        /// here; SetStandardStress matches code, grade and temperature in columns 0 to 2 and reads
        /// the stress from column 4.
        /// </summary>
        enum DesignStressTankTable
        {
            MaterialCode, MaterialGrade, DesignTemperature, Value = 4
        }
        #endregion

        #region Private Members Variables



        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Bar bar1;

        /// <summary>
        /// Record shown by DisplayRecord. Toolbar handlers, the label refresh and the cell-change
        /// checks all read it, so each of them needs DisplayRecord to have run first.
        /// </summary>
        private DataRecord _record;
        /// <summary>
        /// Taken from the record in DisplayRecord and used for preferences and the matrix popup.
        /// Load reads it as well, so if Load runs before DisplayRecord it is still null and
        /// WillDispMatrix then returns true.
        /// </summary>
        private ApplicationUser _user;
        /// <summary>
        /// Either datasheetGrid1 or the custom form built in DisplayRecord. Print and RefreshRecord
        /// are passed on to whichever one is current.
        /// </summary>
        private IBeldaviaDatasheetControl _currentControl;
        /// <summary>
        /// Catalog folder whose child folders, one per source family and named by its family ID,
        /// hold the Basic, probability and Consequence queries that fill new analyses.
        /// </summary>
        private const string QUERY_ROOT = "Public\\Beldavia\\Modules\\Criticality Calculator";
        /// <summary>
        /// Relationship family linking equipment to its analyses. It also links a source entity to
        /// an analysis filled from queries, and it is the link that the driving-risk checks follow.
        /// </summary>
        private const string HAS_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID = "MIR_RBICRAN";
        /// <summary>
        /// Relationship family linking a parent event to its What-If and Future children.
        /// ValidateHasChildEvent looks it up before a parent is deleted.
        /// </summary>
        private const string HAS_CHILE_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID = "MIR_CHLDRBI";
        /// <summary>
        /// Module name for preferences. It is used both to load the collection and as the module
        /// part of each preference key.
        /// </summary>
        private const string CRITICALITY_CALCULATOR = "CriticalityCalculator";
        /// <summary>
        /// Preference name for the opacity of the matrix popup. ShowMatrix uses 0.4 when no value
        /// is saved.
        /// </summary>
        public const string OPACITY = "Opacity";
        /// <summary>
        /// Fluid-type text that marks a toxic fluid in the representative-fluid table. IsToxic
        /// compares it exactly and with case.
        /// </summary>
        private const string TOXIC = "Toxic";
        private const string cptSectionName = "Criticality/Priority";
        /// <summary>
        /// Section captions that SetupFieldHashtables matches exactly, one per equipment type. Any
        /// other caption, the summary one included, lands in the shared table.
        /// </summary>
        private const string pvpSectionName = "Consequence - Pressure Vessel/Piping";
        private const string tbmSectionName = "Consequence - Tank Bottom";
        private const string bdlSectionName = "Consequence - Tube Bundle";
        /// <summary>
        /// Words that GetEquipmentType looks for, ignoring case, in folder paths and equipment-type
        /// text.
        /// </summary>
        private const string TANK_BOTTOM = "TANK BOTTOM";
        private const string BUNDLE = "BUNDLE";
        private const string TUBES = "TUBES";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private Beldavia.Registry.Datasheet.UI.DatasheetGrid datasheetGrid1;
        private DevExpress.XtraBars.BarButtonItem bbCalculate;
        private DevExpress.XtraBars.BarButtonItem bbWhatIf;
        private DevExpress.XtraBars.BarButtonItem bbFuture;
        private DevExpress.XtraBars.BarButtonItem bbUpgrade;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblCriticalityRating;
        // the parent window maybe a dialog or modeless dialog, thus need to be a IWin32Window in case.
        private IWin32Window _parentWindow;

        /// <summary>
        /// Static, so it holds the parameters of the latest SetParameters call made on any
        /// instance. DisplayRecord reads the datasheet ID from it.
        /// </summary>
        private static NameValueCollection _parameters;
        /// <summary>
        /// Batch progress window opened by CalculateEvents. mainfrm_Activated raises it in front of
        /// the main window.
        /// </summary>
        private static ProgressForm _progressForm;
        private System.Windows.Forms.ContextMenu cntMnuMatrix;
        private System.Windows.Forms.MenuItem mnuDisplayMatrix;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpgSummary;
        private System.Windows.Forms.TabPage tpgData;
        private Beldavia.Registry.Datasheet.UI.DatasheetSection datasheetSection1;
        private CriticalityMatrix criticalityMatrix1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Cleared when a new progress form opens and set after the first main-window activation.
        /// This way each progress form is raised only once.
        /// </summary>
        private static bool _hasBroughtBackToTheFrontAfterCreation = false;
        private Family _family;
        /// <summary>
        /// Matrix popup. It is created on the first hover and reused afterwards, with its rating
        /// refreshed on each showing.
        /// </summary>
        private MatrixForm colorForm;
        /// <summary>
        /// Static and public, so every instance shares it. It is loaded from the DisplayMatrix
        /// preference on Load and again after the context menu toggles it, and it gates the hover
        /// popup.
        /// </summary>
        public static bool _willDisplayMatrix;
        private System.Windows.Forms.Label lblCriticalityRating2;
        private System.Windows.Forms.Label lblEventType2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblEventType;

        #endregion

        #region Constants

        /// <summary>
        /// Each count is the number of mapped slots of the enum type (its last mapped member plus
        /// one; the names after it are aliases or have no slot). These counts size the input and
        /// output arrays in CalculateAnEvent.
        /// </summary>
        private static int _inputs_count = (int)RBIInputNames.CodeYear + 1;
        private static int _outputs_count = (int)RBIOutputNames.BundleCombinedConsequenceCategory + 1;
        private static int _commons_count = (int)RBICommons.ChildAnalysisID + 1;
        #endregion

        #region Non-Static Variables

        /// <summary>
        /// Lazy caches that GenerateHashtablesForFieldNames builds together. Each one maps an entry
        /// of Consts.MatrixBaseMapping to its field ID, and EnumToFieldID looks them up with the
        /// enum value cast to int.
        /// </summary>
        private static Hashtable _inputsEnumValueToFieldName = null;
        private static Hashtable _outputsEnumValueToFieldName = null;
        private static Hashtable _commonsEnumValueToFieldName = null;
        /// <summary>
        /// Pairs of field ID and enum member name, in mapping order. ConfirmFieldMapping shows them
        /// on the configuration confirmation form.
        /// </summary>
        private static ArrayList _fieldsInConfigConfirmForm = null;

        /// <summary>
        /// Field IDs that CopyFieldsForRelationshipFamily leaves unset when it copies a record of
        /// family MI_CRCOEVAL. The array is public so other code can test against it through
        /// FieldExistsCritConseqEval.
        /// </summary>
        public static string[] DoNotCopyFieldsCritConseqEval =
        {
            "MI_RCONEVAL_FIN_PHAS_C",            
            "MI_CRCOEVAL_LEAK_SIZE_N",            
            "MI_CRCOEVAL_EST_RELEA_RT_N",
            "MI_RCONEVAL_ESTIM_LEAK_QUANT_N",
            "MI_CRCOEVAL_RELEA_DUR_N",
            "MI_CRCOEVAL_DEINV_TIME_N",
            "MI_CRCOEVAL_PROB_OF_IGN_N",
	        "MI_CRCOEVAL_DIST_TO_END_AF_N",
            "MI_CRCOEVAL_TOX_MIX_REL_RT_N",
            "MI_RCONEVAL_FLAM_AF_AR_N",
            "MI_RCONEVAL_TOX_AREA_N",
            "MI_CRCOEVAL_INIT_LEAK_RT_N",
            "MI_CRCOEVAL_AVER_LEAK_RT_N",
            "MI_CRCOEVAL_CLEAN_COST_N",
            "MI_CRCOEVAL_POOL_AREA_N"
        };

        /// <summary>
        /// Same role for records of family MI_RBDEMECH.
        /// </summary>
        public static string[] DoNotCopyFieldsDegMEch =
        {
            "MI_DEGR_MECH_PRO_OF_FAIL_C",
            "MI_DEGR_MECH_COF_C",
            "MI_DEGRMECH_INSPE_PRIOR_N"
        };

        /// <summary>
        /// Same role for records of family MI_CRENCDME.
        /// </summary>
        public static string[] DoNotCopyFieldsEnvCrackDegMechEval =
        {
            "MI_CRDEMEEV_YEARS_IN_SERV_N",
            "MI_CRDEMEEV_YRS_LST_INS_N",
        	"MI_CRENCDME_ADJ_YRS_LST_INS_N",
            "MI_CRDEMEEV_UPD_POTEN_C",
        	"MI_RBDEMEEV_DF_N",
        	"MI_RBDEMEEV_LIKE_CAT_C"
        };

        /// <summary>
        /// Same role for records of family MI_CREXCDME.
        /// </summary>
        public static string[] DoNotCopyFieldsExtCorrDegMechEval =
        {
            "MI_CRDEMEEV_YEARS_IN_SERV_N",
            "MI_RBDEMEEV_AGE_N",
            "MI_CREXCDME_AR_HU_FAC_N",
        	"MI_CREXCDME_INSU_CON_FAC_N",
        	"MI_RBDEMEEV_INS_TYP_FACTOR_N",
        	"MI_CRDEMEEV_CALC_COR_RT_N",
        	"MI_CREXCDME_COAT_FAC_N",
        	"MI_CRDEMEEV_EST_MIN_TCK_N",
        	"MI_CRDEMEEV_EST_WAL_LOS_N",
        	"MI_CRDEMEEV_FRAC_WAL_LOS_N",
        	"MI_CRDEMEEV_WALL_RATIO_N",
        	"MI_RBDEMEEV_DF_N",
        	"MI_RBDEMEEV_LIKE_CAT_C"
        };


        /// <summary>
        /// Same role for records of family MI_CRINCDME.
        /// </summary>
        public static string[] DoNotCopyFieldsIntCorrDegMechEval =
        {
            "MI_CRDEMEEV_YEARS_IN_SERV_N",
            "MI_CRDEMEEV_PRESS_MIN_TCK_N",
            "MI_CRDEMEEV_STR_MIN_THK_N",
            "MI_RBDEMEEV_ESTIM_C",
            "MI_CRDEMEEV_EST_WAL_LOS_N",
            "MI_CRDEMEEV_FRAC_WAL_LOS_N",
            "MI_CRDEMEEV_ESTI_HALF_LIFE_N",
            "MI_CRDEMEEV_WALL_RATIO_N",
            "MI_RBDEMEEV_DF_N",
            "MI_RBDEMEEV_LIKE_CAT_C"
        };

        #endregion

        /// <summary>
        /// Preference name for whether hovering over the rating label shows the matrix popup.
        /// </summary>
        public static readonly string DISPLAY_MATRIX = "DisplayMatrix";

        public CalculatorForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculatorForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bbCalculate = new DevExpress.XtraBars.BarButtonItem();
            this.bbWhatIf = new DevExpress.XtraBars.BarButtonItem();
            this.bbFuture = new DevExpress.XtraBars.BarButtonItem();
            this.bbUpgrade = new DevExpress.XtraBars.BarButtonItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.datasheetGrid1 = new Beldavia.Registry.Datasheet.UI.DatasheetGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblEventType = new System.Windows.Forms.Label();
            this.lblCriticalityRating = new System.Windows.Forms.Label();
            this.cntMnuMatrix = new System.Windows.Forms.ContextMenu();
            this.mnuDisplayMatrix = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpgSummary = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.criticalityMatrix1 = new Beldavia.Common.CustomForms.Calculator.CriticalityMatrix();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.datasheetSection1 = new Beldavia.Registry.Datasheet.UI.DatasheetSection();
            this.lblCriticalityRating2 = new System.Windows.Forms.Label();
            this.lblEventType2 = new System.Windows.Forms.Label();
            this.tpgData = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpgSummary.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tpgData.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.ExternalRepository = this.persistentRepository1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbCalculate,
            this.bbWhatIf,
            this.bbFuture,
            this.bbUpgrade});
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.bar1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.bar1.Appearance.Options.UseBackColor = true;
            this.bar1.Appearance.Options.UseForeColor = true;
            this.bar1.BarName = "AnalysisToolBar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbCalculate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbWhatIf, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbFuture, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbUpgrade, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // bbCalculate
            // 
            resources.ApplyResources(this.bbCalculate, "bbCalculate");
            this.bbCalculate.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCalculate.Glyph")));
            this.bbCalculate.Id = 1;
            this.bbCalculate.Name = "bbCalculate";
            this.bbCalculate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbCalculate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCalculate_ItemClick);
            // 
            // bbWhatIf
            // 
            resources.ApplyResources(this.bbWhatIf, "bbWhatIf");
            this.bbWhatIf.Glyph = ((System.Drawing.Image)(resources.GetObject("bbWhatIf.Glyph")));
            this.bbWhatIf.Id = 2;
            this.bbWhatIf.Name = "bbWhatIf";
            this.bbWhatIf.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbWhatIf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbWhatIf_ItemClick);
            // 
            // bbFuture
            // 
            resources.ApplyResources(this.bbFuture, "bbFuture");
            this.bbFuture.Glyph = ((System.Drawing.Image)(resources.GetObject("bbFuture.Glyph")));
            this.bbFuture.Id = 3;
            this.bbFuture.Name = "bbFuture";
            this.bbFuture.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbFuture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbFuture_ItemClick);
            // 
            // bbUpgrade
            // 
            resources.ApplyResources(this.bbUpgrade, "bbUpgrade");
            this.bbUpgrade.Glyph = ((System.Drawing.Image)(resources.GetObject("bbUpgrade.Glyph")));
            this.bbUpgrade.Id = 4;
            this.bbUpgrade.Name = "bbUpgrade";
            this.bbUpgrade.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbUpgrade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbUpgrade_ItemClick);
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.LookAndFeel.SkinName = "Beldavia";
            this.barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.datasheetGrid1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // datasheetGrid1
            // 
            resources.ApplyResources(this.datasheetGrid1, "datasheetGrid1");
            this.datasheetGrid1.DatasheetGridOptions.AutoWidth = true;
            this.datasheetGrid1.DatasheetGridOptions.RowCaptionColumnDefaultWidthOption = Beldavia.Registry.Datasheet.UI.DefaultColumnWidthOption.FitDataContent;
            this.datasheetGrid1.DatasheetGridOptions.RowCaptionColumnFixedWidth = true;
            this.datasheetGrid1.ForeColor = System.Drawing.Color.Black;
            this.datasheetGrid1.Name = "datasheetGrid1";
            this.datasheetGrid1.OverrideBeldaviaStyle = false;
            this.datasheetGrid1.DataGridCellValueChanged += new Beldavia.Registry.Datasheet.UI.DatasheetGrid.CellValueChangedEventHandler(this.Field_CellValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblEventType);
            this.panel2.Controls.Add(this.lblCriticalityRating);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblEventType
            // 
            resources.ApplyResources(this.lblEventType, "lblEventType");
            this.lblEventType.Name = "lblEventType";
            // 
            // lblCriticalityRating
            // 
            this.lblCriticalityRating.ContextMenu = this.cntMnuMatrix;
            resources.ApplyResources(this.lblCriticalityRating, "lblCriticalityRating");
            this.lblCriticalityRating.Name = "lblCriticalityRating";
            toolTip1.SetToolTip(this.lblCriticalityRating, resources.GetString("lblCriticalityRating.ToolTip"));
            this.lblCriticalityRating.MouseHover += new System.EventHandler(this.lblRating_MouseHover);
            // 
            // cntMnuMatrix
            // 
            this.cntMnuMatrix.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuDisplayMatrix});
            this.cntMnuMatrix.Popup += new System.EventHandler(this.cntMnuMatrix_Popup);
            // 
            // mnuDisplayMatrix
            // 
            this.mnuDisplayMatrix.Index = 0;
            resources.ApplyResources(this.mnuDisplayMatrix, "mnuDisplayMatrix");
            this.mnuDisplayMatrix.Click += new System.EventHandler(this.mnuDisplayMatrix_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpgSummary);
            this.tabControl1.Controls.Add(this.tpgData);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // tpgSummary
            // 
            this.tpgSummary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.tpgSummary.Controls.Add(this.panel4);
            this.tpgSummary.Controls.Add(this.splitter1);
            this.tpgSummary.Controls.Add(this.panel3);
            resources.ApplyResources(this.tpgSummary, "tpgSummary");
            this.tpgSummary.Name = "tpgSummary";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.panel4.SizeChanged += new System.EventHandler(this.panel4_SizeChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.criticalityMatrix1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // criticalityMatrix1
            // 
            this.criticalityMatrix1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.criticalityMatrix1.Consequence = Beldavia.Common.CustomForms.Calculator.ConsequenceCategory.NotSpecified;
            resources.ApplyResources(this.criticalityMatrix1, "criticalityMatrix1");
            this.criticalityMatrix1.Name = "criticalityMatrix1";
            this.criticalityMatrix1.Probability = Beldavia.Common.CustomForms.Calculator.ProbabilityCategory.NotSpecified;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.datasheetSection1);
            this.panel3.Controls.Add(this.lblCriticalityRating2);
            this.panel3.Controls.Add(this.lblEventType2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // datasheetSection1
            // 
            resources.ApplyResources(this.datasheetSection1, "datasheetSection1");
            this.datasheetSection1.DatasheetGridOptions.AutoWidth = true;
            this.datasheetSection1.DatasheetGridOptions.RowCaptionColumnDefaultWidthOption = Beldavia.Registry.Datasheet.UI.DefaultColumnWidthOption.FitDataContent;
            this.datasheetSection1.DatasheetGridOptions.RowCaptionColumnFixedWidth = true;
            this.datasheetSection1.EnableAddNew = false;
            this.datasheetSection1.EnableEdit = true;
            this.datasheetSection1.ForeColor = System.Drawing.Color.Black;
            this.datasheetSection1.MarkForDeleteOnly = false;
            this.datasheetSection1.Name = "datasheetSection1";
            this.datasheetSection1.Orientation = Beldavia.Registry.Datasheet.UI.Orientation.Horizontal;
            this.datasheetSection1.OverrideBeldaviaStyle = false;
            this.datasheetSection1.DataSectionCellValueChanged += new Beldavia.Registry.Datasheet.UI.DatasheetSection.CellValueChangedEventHandler(this.Field_CellValueChanged);
            // 
            // lblCriticalityRating2
            // 
            this.lblCriticalityRating2.ContextMenu = this.cntMnuMatrix;
            resources.ApplyResources(this.lblCriticalityRating2, "lblCriticalityRating2");
            this.lblCriticalityRating2.Name = "lblCriticalityRating2";
            // 
            // lblEventType2
            // 
            resources.ApplyResources(this.lblEventType2, "lblEventType2");
            this.lblEventType2.Name = "lblEventType2";
            // 
            // tpgData
            // 
            this.tpgData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
            this.tpgData.Controls.Add(this.panel1);
            this.tpgData.Controls.Add(this.panel2);
            resources.ApplyResources(this.tpgData, "tpgData");
            this.tpgData.Name = "tpgData";
            // 
            // CalculatorForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "CalculatorForm";
            this.Load += new System.EventHandler(this.CalculatorForm_Load);
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpgSummary.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tpgData.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public bool CanShowExplorer
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a new RenderingInfoReader on each call. A caller that calls it twice, as
        /// GetDefaultParameters does, reads the datasheets twice.
        /// </summary>
        internal static DatasheetCollection GetDatasheetCollection(ApplicationUser user, Family family)
        {
            RenderingInfoReader rir = new RenderingInfoReader(user, family);
            return rir.Datasheets;
        }

        /// <summary>
        /// True when the family has a datasheet with this ID.
        /// </summary>
        private static bool IsValidDatasheetID(ApplicationUser user, Family family, string datasheetID)
        {
            if (GetDatasheetCollection(user, family)[datasheetID] != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the toolbar from the record. While the on-hold flag is true all four buttons are
        /// disabled. Otherwise Calculate is enabled, Upgrade only for a child analysis, and What-If
        /// and Future only for a saved record (key not 0). The casts need the on-hold field to hold
        /// a bool, and a DBNull there throws.
        /// </summary>
        private void EnableButtons(bool childAnaysis)
        {
            this.bbCalculate.Enabled = (!(bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value);
            this.bbUpgrade.Enabled = childAnaysis && !(bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value;
            this.bbWhatIf.Enabled = _record.Key != 0 && !(bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value;
            this.bbFuture.Enabled = _record.Key != 0 && !(bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value;
        }

        #region IBeldaviaDatasheetControl Members

        /// <summary>
        /// Always reports enabled; the setter drops its value.
        /// </summary>
        public bool DatasheetEnabled
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Shows a record. It checks that the record is an Entity, turns off the host's New button,
        /// and stores record, family and user. It then rebuilds the section field tables from the
        /// datasheet named by the runtime parameter and shows that datasheet in the reused grid or
        /// in a new custom form. The final refresh updates labels, matrix and buttons.
        /// </summary>
        public void DisplayRecord(DataRecord record, Datasheet sheet)
        {
            if (record == null)
            {
                throw new ArgumentNullException();
            }
            else if (!(record is Entity))
            {
                throw new ArgumentException(Strings.Retrieve(Resources.NoAnEntity));
            }

            // Only a DatasheetControl host has a toolbar to change here. The New flag is cleared
            // with a bit mask, so the host's other toolbar items keep their state.
            if (typeof(DatasheetControl).IsAssignableFrom(_parentWindow.GetType()))
            {
                DatasheetControl dc = (DatasheetControl)_parentWindow;
                // disable the New button of the toolbar if found here.
                dc.EnabledToolbarItems &= ~DatasheetToolbarItems.New;
            }

            _record = record;
            _family = _record.Family;
            _user = _record.ApplicationUser;

            RenderingInfoReader renderingInfoReader = new RenderingInfoReader(record.ApplicationUser, record.Family);
            // The datasheet ID comes from the static parameters, not from the record. Every
            // instance therefore shows the datasheet from the latest SetParameters call, and an
            // unknown ID leaves dsht null so the next line throws.
            Datasheet dsht = renderingInfoReader.Datasheets[(string)_parameters[Resources.DatasheetID.ToString()]];

            // The sections are taken from the datasheet shown here, also when IsDisabled took them
            // before from another datasheet of the record (one without these sections).
            SetupFieldHashtables(dsht);

            if (!dsht.IsCustomForm)
            {
                // A custom form from an earlier call may still be in the panel. The loop runs from
                // the last child down so the indexes stay valid, disposes everything except the
                // grid, and then adds the grid back.
                if (panel1.Controls.Count > 1 ||
                    (panel1.Controls.Count > 0 && !(panel1.Controls[0] is DatasheetGrid)))
                {
                    for (int i = panel1.Controls.Count - 1; i >= 0; i--)
                    {
                        Control c = panel1.Controls[i];
                        panel1.Controls.Remove(c);
                        if (!(c is DatasheetGrid))
                        {
                            c.Dispose();
                        }
                    }

                    panel1.Controls.Add(this.datasheetGrid1);
                }

                this.datasheetGrid1.DisplayRecord(record, dsht);
                // The Summary tab always shows the first section of the datasheet, so the
                // datasheet needs at least one section.
                this.datasheetSection1.Initialize(dsht.Sections[0], record);
                _currentControl = datasheetGrid1;
            }
            else
            {
                // Every child is removed and all of them except the grid are disposed. An earlier
                // custom form is released, while the grid stays available for a later datasheet
                // that is not a custom form.
                for (int i = panel1.Controls.Count - 1; i >= 0; i--)
                {
                    Control c = panel1.Controls[i];
                    panel1.Controls.Remove(c);
                    if (!(c is DatasheetGrid))
                    {
                        c.Dispose();
                    }
                }

                // The custom form type must be a UserControl that also implements
                // IBeldaviaDatasheetControl. Otherwise one of the casts gives null and the calls
                // below throw.
                UserControl uc = Activator.CreateInstance(dsht.CustomFormType) as UserControl;

                IBeldaviaDatasheetControl imc = uc as IBeldaviaDatasheetControl;

                this.SuspendLayout();

                // The parameters are set before DisplayRecord so the custom form has them when it
                // shows the record. This form is passed as its parent window.
                if (typeof(ISupportRuntimeParameters).IsAssignableFrom(uc.GetType()))
                {
                    ((ISupportRuntimeParameters)uc).SetParameters(dsht.CustomFormParameters, this);
                }

                uc.BackColor = this.BackColor;
                uc.Dock = DockStyle.Fill;
                imc.DisplayRecord(record, dsht);
                uc.CreateControl();
                panel1.Controls.Add(uc);

                this.ResumeLayout();

                _currentControl = imc;
            }

            RefreshRecord();
        }

        public string[] FamiliesSupported
        {
            get { return new string[] { "MI_MRBIANAL" }; }
        }

        public string FormDescription
        {
            get { return null; }
        }

        public void Print()
        {
            if (_currentControl != null)
            {
                _currentControl.Print();
            }
        }

        /// <summary>
        /// Refreshes both label pairs (Data tab and Summary tab) and the embedded matrix, then the
        /// inner control. RefreshLabels calls EnableButtons, so every refresh also resets the
        /// toolbar. Calculate is hidden for records that use the UDM configuration, whose
        /// categories are read from other fields.
        /// </summary>
        public void RefreshRecord()
        {
            RefreshLabels(_record, lblEventType, lblCriticalityRating);
            RefreshLabels(_record, lblEventType2, lblCriticalityRating2);
            SetMatrixRating((Entity)_record, criticalityMatrix1);
            if (_currentControl != null)
            {
                _currentControl.RefreshRecord();
            }

			if (UDMConfiguration.IsUDMSupported((Entity)_record))
			{
				this.bbCalculate.Visibility = BarItemVisibility.Never;
			}
			else
			{
				this.bbCalculate.Visibility = BarItemVisibility.Always;
			}
        }

        /// <summary>
        /// Reads the event-type field. For example, 'f' is upper-cased to 'F' and gives FutureRisk,
        /// while DBNull and any other text such as 'X' give RBI.
        /// </summary>
        private static EventType GetEventType(DataRecord record)
        {
            object value = record.Fields.FindItem(EnumToFieldID(RBICommons.EventType)).Value;

            if (value is DBNull)
            {
                return EventType.RBI;
            }
            else if (value.ToString().ToUpperInvariant() == "W")
            {
                return EventType.WhatIf;
            }
            else if (value.ToString().ToUpperInvariant() == "F")
            {
                return EventType.FutureRisk;
            }
            else
            {
                return EventType.RBI;
            }
        }

        /// <summary>
        /// Writes the event-type caption and colours the rating label by category. It also resets
        /// the toolbar, passing true for What-If and Future children so Upgrade can be enabled. The
        /// category is the risk-category output, or the UDM category field when UDM applies. A
        /// DBNull category gives empty text and falls to the white default.
        /// </summary>
        private void RefreshLabels(DataRecord record, Label eventType, Label criticalityRating)
        {
            if (record != null)
            {
                EventType et = GetEventType(record);

                switch (et)
                {
                    case EventType.WhatIf:
                        eventType.Text = Strings.Retrieve(Resources.EventType, new object[] { Strings.Retrieve(Resources.WhatIf) });
                        EnableButtons(true);
                        break;
                    case EventType.FutureRisk:
                        eventType.Text = Strings.Retrieve(Resources.EventType, new object[] { Strings.Retrieve(Resources.FutureCriticalityAnalysis) });
                        EnableButtons(true);
                        break;
                    case EventType.RBI:
                        eventType.Text = Strings.Retrieve(Resources.EventType, new object[] { Strings.Retrieve(Resources.ParentEvent) });
                        EnableButtons(false);
                        break;
                    default:
                        throw new BeldaviaException(Strings.Retrieve(Resources.EventTypeNotFound, new object[] { eventType }));
                }
                
                string cat;

                if (!UDMConfiguration.IsUDMSupported((Entity)record))
                {
                    cat = record.Fields[EnumToFieldID(RBIOutputNames.RiskCategory)].Value.ToString();
                }
                else
                {
                    cat = record.Fields[UDMConfiguration.CriticalCategoryFieldID((Entity)record)].Value.ToString();
                }

                // Matching is exact and case-sensitive, so for example 'High' or 'medium' gets the
                // white default.
                switch (cat)
                {
                    case "HIGH":
                        criticalityRating.BackColor = Color.Red;
                        break;
                    case "MEDIUM HIGH":
                        criticalityRating.BackColor = Color.Pink;
                        break;
                    case "MEDIUM":
                        criticalityRating.BackColor = Color.Yellow;
                        break;
                    case "LOW":
                        criticalityRating.BackColor = Color.Green;
                        break;
                    case "N/A":
                        criticalityRating.BackColor = Color.Gray;
                        break;
                    default:
                        criticalityRating.BackColor = Color.White;
                        break;
                }

                criticalityRating.Text = Strings.Retrieve(Resources.CriticalityRating, new object[] { cat });
            }
        }

        public Datasheet RenderingInfoDatasheet
        {
            get { return null; }
        }

        /// <summary>
        /// Fills the initial-potential output from phase and fluid type. If either one is DBNull,
        /// the output keeps its current value rather than being cleared.
        /// </summary>
        public static void SetInitialPotentialText(DataRecord record)
        {
            object o1 = record.Fields.FindItem(EnumToFieldID(RBIInputNames.Phase)).Value;
            object o2 = record.Fields.FindItem(EnumToFieldID(RBIInputNames.FluidType)).Value;

            if (o1 is DBNull || o2 is DBNull)
            {
                return;
            }

            record.Fields.FindItem(EnumToFieldID(RBIOutputNames.InitialPotentialOption)).Value = Consts.GetInitialPotentialText(o1.ToString(), o2.ToString());
        }

        /// <summary>
        /// True when the record was saved as driving risk, judged by OriginalValue and not by the
        /// unsaved edit, or when it is a What-If child.
        /// </summary>
        public static bool DisableDrivingRisk(DataRecord record)
        {
            // eventType is not used for now since what if and upcoming should be handled the same as normal RBI Analysis.
            object eventType = record.Fields.FindItem(EnumToFieldID(RBICommons.EventType)).Value;

            if ((bool)record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).OriginalValue || GetEventType(record) == EventType.WhatIf)
            {
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Validates the editor on the visible tab. Tab 0 is Summary: its section is validated, but
        /// the result is ignored and true is returned.
        /// </summary>
        public bool ValidateCurrentCell()
        {
            if (tabControl1.SelectedIndex == 0)
            {
                datasheetSection1.ValidateCurrentCell();
                return true;
            }
            else
            {
                return datasheetGrid1.ValidateCurrentCell();
            }
        }

        #region ISupportRuntimeParameters Members

        /// <summary>
        /// Returns the family's default datasheet ID under the DatasheetID key, or an empty
        /// collection when the family has no default datasheet.
        /// </summary>
        public NameValueCollection GetDefaultParameters(ApplicationUser user, Family family)
        {
            NameValueCollection parameters = new NameValueCollection(1);

            if (GetDatasheetCollection(user, family).Default != null)
            {
                parameters.Add(Resources.DatasheetID.ToString(), GetDatasheetCollection(user, family).Default.ID);
            }

            return parameters;
        }

        /// <summary>
        /// Describes one string parameter, the datasheet ID, edited as a combo that lists every
        /// datasheet ID of the family.
        /// </summary>
        public ParameterDescriptor[] GetParameterMetadata(ApplicationUser user, Family family)
        {
            DatasheetCollection datasheets = GetDatasheetCollection(user, family);

            ArrayList list = new ArrayList();
            foreach (Datasheet ds in datasheets)
            {
                list.Add(ds.ID);
            }

            return new ParameterDescriptor[] 
			{
				new ParameterDescriptor(
					Resources.DatasheetID.ToString(),
					Strings.Retrieve(Resources.DatasheetID),
					Beldavia.Core.Internals.DataType.String,
					true,
					new EditorDescriptor(
						ParameterRepositoryItem.Combo,
						(string[])list.ToArray(typeof(string)))
				)
			};
        }

        /// <summary>
        /// Stores the parent window before the null check, so the window is kept even when the call
        /// then throws. The parameters go into a static field and are shared by every instance.
        /// </summary>
        public void SetParameters(NameValueCollection parameters, IWin32Window parentWindow)
        {
            _parentWindow = parentWindow;

            if (parameters == null)
            {
                throw new ArgumentNullException();
            }

            try
            {
                string datasheetID = parameters[Resources.DatasheetID.ToString()];
            }
            catch (Exception ex)
            {
                throw new BeldaviaException(Strings.Retrieve(Resources.MissingParameter), ex);
            }

            _parameters = parameters;
        }

        /// <summary>
        /// Checks a proposed configuration in order: the datasheet exists, the field mapping table
        /// builds, the query root folder exists, and the per-family queries can be compiled. Each
        /// failure shows its own error and returns false. The mapping tables and any warnings are
        /// then shown in a confirmation dialog, and only OK accepts the parameters.
        /// </summary>
        public bool Validate(NameValueCollection proposedParameters, ApplicationUser user, Family formFamily, IWin32Window parentWindow)
        {
            // check the datasheetID
            string datasheetID;
            try
            {
                datasheetID = proposedParameters[Resources.DatasheetID.ToString()];
            }
            catch
            {
                ShowError(Strings.Retrieve(Resources.MissingParameter), parentWindow);
                return false;
            }

            // An unknown ID gives null, which is turned into an exception so that a single catch
            // shows the not-found message for both null and a failing lookup.
            try
            {
                if (GetDatasheetCollection(user, formFamily)[datasheetID] == null)
                {
                    throw new Exception();
                }
            }
            catch
            {
                ShowError(Strings.Retrieve(Resources.DatasheetNotFound, new object[] { datasheetID }), parentWindow);
                return false;
            }

            CatalogManager catalogManager = new CatalogManager(user);

            // check the field mapping
            DataTable dt = new DataTable();
            try
            {
                ConfirmFieldMapping(ref dt);
            }
            catch
            {
                ShowError(Strings.Retrieve(Resources.ErrorInMappingFields), parentWindow);
                return false;
            }

            // check the queries
            try
            {
                if ((object)catalogManager.FindFolderByPath(QUERY_ROOT) == null)
                {
                    throw new Exception();
                }
            }
            catch
            {
                ShowError(Strings.Retrieve(Resources.InvalidFolderPath, new object[] { QUERY_ROOT }), parentWindow);
                return false;
            }

            // Warnings collect missing queries and column-count mismatches. They never fail
            // validation; they only appear in the confirmation dialog.
            ArrayList warnings = new ArrayList();
            DataTable dtForNew = new DataTable();
            try
            {
                ConfirmQueryForNew(user, QUERY_ROOT, ref dtForNew, ref warnings);
            }
            catch
            {
                ShowError(Strings.Retrieve(Resources.ErrorInConfirmingQueriesForNew), parentWindow);
                return false;
            }

            ConfigurationConfirmationForm ccf = new ConfigurationConfirmationForm(new object[] { dt, dtForNew, warnings });
            if (ccf.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a four-column table (family, query, query column, mapped field) for each child
        /// folder of the query root. The folder ID picks the equipment type and so the matrices
        /// that each query's compiled columns are lined up against. A missing Basic, probability or
        /// Consequence query adds a warning instead of rows.
        /// </summary>
        private static void ConfirmQueryForNew(ApplicationUser user, string queryRoot, ref DataTable dt, ref ArrayList warnings)
        {
            dt.Columns.Add("Family");
            dt.Columns.Add("Query");
            dt.Columns.Add("Field");
            dt.Columns.Add("Mapped To");
            CatalogManager catalogManager = new CatalogManager(user);
            Folder folder = catalogManager.FindFolderByPath(queryRoot);
            foreach (Folder f in folder.Children)
            {
                EquipmentType et = GetEquipmentType(f.ID);

                CatalogItem basicTable = f.CatalogItems.FindItem("Basic");
                if (basicTable != null)
                {
                    SelectQuery query = GetSelectQuery(user, basicTable.Path);
                    if (et == EquipmentType.PressureVesselPiping)
                    {
                        AppendToTable(ref dt, CatMatrix(Consts.MatrixBasicCommon, Consts.MatrixBasicPiping), query, f.ID, "Basic", ref warnings);
                    }
                    else
                    {
                        AppendToTable(ref dt, CatMatrix(Consts.MatrixBasicCommon, Consts.MatrixBasicOther), query, f.ID, "Basic", ref warnings);
                    }
                }
                else
                {
                    warnings.Add(string.Format(Strings.Retrieve(Resources.QueryOfFamilyNotFound), "Basic", f.ID));
                }

                // The three probability query names are looked up in each folder. Hashtable
                // enumeration order is not fixed, so the order of their rows can vary between
                // runs.
                Hashtable probMatrix = GetProbabilityMatrix();

                foreach (DictionaryEntry entry in probMatrix)
                {
                    CatalogItem item = f.CatalogItems.FindItem((string)entry.Key);
                    if (item != null)
                    {
                        SelectQuery query = GetSelectQuery(user, item.Path);
                        AppendToTable(ref dt, (object[])entry.Value, query, f.ID, (string)entry.Key, ref warnings);
                    }
                    else
                    {
                        warnings.Add(string.Format(Strings.Retrieve(Resources.QueryOfFamilyNotFound), (string)entry.Key, f.ID));
                    }
                }

                CatalogItem conseqTable = f.CatalogItems.FindItem("Consequence");
                if (conseqTable != null)
                {
                    SelectQuery query = GetSelectQuery(user, f.CatalogItems.FindItem("Consequence").Path);
                    switch (et)
                    {
                        case EquipmentType.PressureVesselPiping:
                            AppendToTable(ref dt, Consts.MatrixPipingConsequence, query, f.ID, "Consequence", ref warnings);
                            break;
                        case EquipmentType.TankBottom:
                            AppendToTable(ref dt, Consts.MatrixTankBottomConsequence, query, f.ID, "Consequence", ref warnings);
                            break;
                        case EquipmentType.TubeBundle:
                            AppendToTable(ref dt, Consts.MatrixBundleConsequence, query, f.ID, "Consequence", ref warnings);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    warnings.Add(string.Format(Strings.Retrieve(Resources.QueryOfFamilyNotFound), "Consequence", f.ID));
                }
            }
        }

        /// <summary>
        /// Joins two mapping matrices. For lengths 3 and 2, the result has 5 entries: mat1's at
        /// indexes 0 to 2 and mat2's at 3 and 4.
        /// </summary>
        private static object[] CatMatrix(object[] mat1, object[] mat2)
        {
            object[] mat = new object[mat1.Length + mat2.Length];

            for (int i = 0; i < mat1.Length; i++)
            {
                mat[i] = mat1[i];
            }

            for (int i = 0; i < mat2.Length; i++)
            {
                mat[i + mat1.Length] = mat2[i];
            }

            return mat;
        }

        /// <summary>
        /// Lines up query columns with matrix entries by index, up to the larger of the highest
        /// mapped index plus one and the query's column count. Example: mapped indexes up to 4 with
        /// 3 query columns give normal rows 0 to 2, then rows 3 and 4 with '???' as the column and
        /// one not-enough warning. With 6 columns, row 5 has '???' as the mapped field and one
        /// excess warning.
        /// </summary>
        private static void AppendToTable(ref DataTable dt, object[] matrix, SelectQuery q, string familyName, string queryName, ref ArrayList warnings)
        {
            bool hasWarnedNotEnoughColumn = false;
            bool hasWarnedExcessiveColumn = false;

            for (int i = 0; i < MaxOfMatrix(matrix) + 1 || i < q.Columns.Count; i++)
            {
                string mapped = GetMappedTo(matrix, i);
                if (i > q.Columns.Count - 1)
                {
                    if (!hasWarnedNotEnoughColumn)
                    {
                        warnings.Add(string.Format(Strings.Retrieve(Resources.QueryHasNotEnoughColumns), queryName, familyName));
                        hasWarnedNotEnoughColumn = true;
                    }
                    dt.Rows.Add(new object[] { familyName, queryName, "'???'", mapped });
                }
                else if (i > MaxOfMatrix(matrix))
                {
                    if (!hasWarnedExcessiveColumn)
                    {
                        warnings.Add(string.Format(Strings.Retrieve(Resources.QueryHasMoreColumnsThanNeeded), queryName, familyName));
                        hasWarnedExcessiveColumn = true;
                    }
                    dt.Rows.Add(new object[] { familyName, queryName, ((QueryColumn)(q.Columns[i])).BaseColumn.Text, "???" });
                }
                else
                {
                    dt.Rows.Add(new object[] { familyName, queryName, ((QueryColumn)(q.Columns[i])).BaseColumn.Text, mapped });
                }
            }
        }

        /// <summary>
        /// Highest query-column index, the second element of each entry. An empty matrix gives 0,
        /// so even then column 0 is expected.
        /// </summary>
        private static int MaxOfMatrix(object[] matrix)
        {
            int max = 0;

            for (int i = 0; i < matrix.Length; i++)
            {
                object[] vec = (object[])matrix[i];
                if ((int)vec[1] > max)
                {
                    max = (int)vec[1];
                }
            }

            return max;
        }

        /// <summary>
        /// Joins the first element of every entry mapped to this column with ' | '. Two entries X
        /// and Y on column 2 give 'X | Y', and a column with no entry gives empty text.
        /// </summary>
        private static string GetMappedTo(object[] matrix, int index)
        {
            string mappedTo = string.Empty;

            for (int i = 0; i < matrix.Length; i++)
            {
                object[] vec = (object[])matrix[i];
                if ((int)vec[1] == index)
                {
                    mappedTo += (mappedTo == string.Empty ? "" : " | ") + vec[0].ToString();
                }
            }

            return mappedTo;
        }

        /// <summary>
        /// Builds the mapping tables only when the confirmation list is missing, then copies each
        /// (field ID, enum name) pair into a two-column table.
        /// </summary>
        private static void ConfirmFieldMapping(ref DataTable dt)
        {
            if (_fieldsInConfigConfirmForm == null)
            {
                GenerateHashtablesForFieldNames();
            }

            dt.Columns.Add(Strings.Retrieve(Resources.FieldID));
            dt.Columns.Add(Strings.Retrieve(Resources.MappedTo));

            for (int i = 0; i < _fieldsInConfigConfirmForm.Count; i++)
            {
                dt.Rows.Add((object[])_fieldsInConfigConfirmForm[i]);
            }
        }

        private static void ShowError(string errMsg, IWin32Window window)
        {
            Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(window, errMsg, Strings.Retrieve(Resources.ParameterError), BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Stop);
        }

        #endregion

        #region Creat New From Queries

        /// <summary>
        /// For each source key, asks the host to create a new record and fills it from the folder's
        /// queries. parentWindow must be a DatasheetControl, and its DataRecord after OnNewClicked
        /// is taken as the new record. A null key array or folder does nothing.
        /// </summary>
        private static void CreateNewAnalysisFromNewFromQueries(long[] sourceKeys, Folder selectedFolder, IWin32Window parentWindow)
        {

            if (sourceKeys == null || selectedFolder == null)
            {
                return;
            }

            for (int index = 0; index < sourceKeys.Length; index++)
            {
                // creat new record form
                ((DatasheetControl)parentWindow).OnNewClicked(false);
                DataRecord record = (((DatasheetControl)parentWindow).DataRecord);
                // fill the new record with contents from basic, consequence and probabilioty queries.
                FillRecordWithNewFromQueries(record, selectedFolder, sourceKeys[index]);
            }
        }

        internal static Folder GetRootFolder(ApplicationUser user)
        {
            CatalogManager catalogManager = new CatalogManager(user);
            return catalogManager.FindFolderByPath(QUERY_ROOT);
        }

        /// <summary>
        /// Fill in the Basic, Probabilities and Consequence of the Criticality Analysis Entity.
        /// </summary>
        /// <param name="record"></param>
        /// <param name="sourceKey"></param>
        public static void FillRecordWithNewFromQueries(DataRecord record, long sourceKey)
        {
            // The query folder is the child of the query root whose ID equals the source entity's
            // family ID. Without such a folder the record cannot be filled and the call throws.
            Entity srcEntity = Entity.ExistingEntity(record.ApplicationUser, sourceKey);
            Folder selectedFolder = GetRootFolder(srcEntity.ApplicationUser).Children.FindItem(srcEntity.Family.ID);
            if (selectedFolder == null)
            {
                throw new BeldaviaException(Strings.Retrieve(Resources.NewFromQueriesHaveNotBeenSetup));
            }
            FillRecordWithNewFromQueries(record, selectedFolder, sourceKey);
        }


        /// <summary>
        /// Fills a record from the source entity's queries in the order Basic, probabilities,
        /// Consequence, then saves it. It links the record to the source through the equipment
        /// relationship only when the metadata defines that relationship between their families.
        /// Basic must exist and return a row; missing probability or Consequence queries are
        /// skipped.
        /// </summary>
        public static void FillRecordWithNewFromQueries(DataRecord record, Folder selectedFolder, long sourceKey)
        {
            // update existing entity with base values from queried entity
            FillInBasic(record, selectedFolder, sourceKey);
            FillInProbabilities(record, selectedFolder, sourceKey);
            FillInConsequence(record, selectedFolder, sourceKey);
            record.Update();

            #region create the relationship
            Entity srcEntity = Entity.ExistingEntity(record.ApplicationUser, sourceKey);
            RelationshipDefinition relationshipDef = GetRelationshipDefinition(record.Family, srcEntity.Family, HAS_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID);

            if (relationshipDef != null)
            {
                BulkDataFormGrid.SaveRelationship((Entity)record, relationshipDef, srcEntity);
            }
            #endregion
        }

        /// <summary>
        /// For a What-If or Future child, links the parent event to it with the child relationship
        /// and links the parent's equipment to it with the equipment relationship. Each link is
        /// saved only when the metadata defines it. RBI records get no links here, and a missing
        /// parent event makes FindParentEvent throw.
        /// </summary>
        private static void SaveRelationshipForNewChild(Entity entity)
        {
            if (GetEventType(entity) != EventType.RBI)
            {
                // get relationship with parent event.
                Entity parentEvent = FindParentEvent(entity);
                RelationshipDefinition relationshipDef = GetRelationshipDefinition(entity.Family, parentEvent.Family, HAS_CHILE_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID);

                if (relationshipDef != null)
                {
                    BulkDataFormGrid.SaveRelationship(entity, relationshipDef, parentEvent);
                }


                // get relationship with equipment.
                Entity equip = GetEquipmentThatIsRelatedToTheAnalysis(parentEvent);
                if (equip != null)
                {
                    RelationshipDefinition def = GetRelationshipDefinition(entity.Family, equip.Family, HAS_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID);
                    if (def != null)
                    {
                        BulkDataFormGrid.SaveRelationship(entity, def, equip);
                    }
                }
            }
        }

        /// <summary>
        /// Searches relFam's successor definitions for one of the given relationship family whose
        /// successor family is entFam, and returns the first match. It returns null when relFam is
        /// not an EntityFamily or nothing matches.
        /// </summary>
        private static RelationshipDefinition GetRelationshipDefinition(Family entFam, Family relFam, string relationshipFamilyID)
        {
            EntityFamily entityFamily = relFam as EntityFamily;
            if (entityFamily == null)
            {
                return null;
            }

            // check the metadata first to see if a relationship with that ID is defined between Analysis and equipment.
            string lookUpTable = entityFamily.Key.ToString() + relationshipFamilyID + entFam.Key.ToString();

            RelationshipDefinitionCollection relDefs = entityFamily.Successors;
            RelationshipDefinition relationshipDef = null;
            if (relDefs.Count > 0)
            {
                foreach (RelationshipDefinition relDef in relDefs)
                {
                    if (relDef.RelationshipFamily.ID == relationshipFamilyID && relDef.SuccessorFamily == entFam)
                    {
                        relationshipDef = relDef;
                        break;
                    }
                }
            }

            if (relationshipDef != null)
            {
                return relationshipDef;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the catalog query for the source key and returns the first row, passing the column
        /// count back through the ref argument. No rows throws an exception; extra rows are
        /// ignored.
        /// </summary>
        private static RowsetRow GetRowsetRow(ApplicationUser user, CatalogItem query, long srcEntityKey, ref int columnCount)
        {
            Rowset rs = CreateNewFrom.GetRowset(user, query, srcEntityKey);
            if (rs.Rows.Count == 0)
            {
                throw new Exception(Strings.Retrieve(Resources.InvalidQueryResults, new object[] { query.ID + "-" + srcEntityKey.ToString() }));
            }

            columnCount = rs.Columns.Count;

            return rs.Rows[0];
        }

        /// <summary>
        /// The common Basic fields are assigned first, then the piping set or the set for the other
        /// types, chosen from the folder path. Both passes read the same row, so their matrices can
        /// point at the same query columns.
        /// </summary>
        private static void FillInBasic(DataRecord record, Folder selectedFolder, long srcEntityKey)
        {
            CatalogItem query = selectedFolder.CatalogItems.FindItem("Basic");

            if (query == null)
            {
                throw new Exception(Strings.Retrieve(Resources.QueryNotFound, new object[] { "Basic" }));
            }

            int columnCount = 0;

            RowsetRow row = GetRowsetRow(record.ApplicationUser, query, srcEntityKey, ref columnCount);

            AssignEntityWithRowsetByMatrix((Entity)record, Consts.MatrixBasicCommon, row, columnCount);
            switch (GetEquipmentType(selectedFolder.Path))
            {
                case EquipmentType.PressureVesselPiping:
                    AssignEntityWithRowsetByMatrix((Entity)record, Consts.MatrixBasicPiping, row, columnCount);
                    break;
                case EquipmentType.TankBottom:
                case EquipmentType.TubeBundle:
                    AssignEntityWithRowsetByMatrix((Entity)record, Consts.MatrixBasicOther, row, columnCount);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps text to an equipment type, ignoring case. Tank bottom is tested first: 'Heat
        /// Exchanger Tubes' gives TubeBundle, 'Tank Bottom Tubes' gives TankBottom, and empty or
        /// unmatched text gives PressureVesselPiping.
        /// </summary>
        private static EquipmentType GetEquipmentType(string familyFolderName)
        {
            if (familyFolderName.ToUpperInvariant().IndexOf(TANK_BOTTOM.ToUpperInvariant()) > -1)
            {
                return EquipmentType.TankBottom;
            }
            else if (familyFolderName.ToUpperInvariant().IndexOf(BUNDLE.ToUpperInvariant()) > -1 ||
                familyFolderName.ToUpperInvariant().IndexOf(TUBES.ToUpperInvariant()) > -1)
            {
                return EquipmentType.TubeBundle;
            }
            else
            {
                return EquipmentType.PressureVesselPiping;
            }
        }

        /// <summary>
        /// Each matrix entry is (enum member, query column index, default). An index the query
        /// lacks is skipped. A DBNull cell puts in the default unless that default is null, with
        /// '$(NOW)' replaced by today's date as M/d/yyyy. A non-null cell is copied. Fields that
        /// are already dirty keep their edited value in both cases.
        /// </summary>
        private static void AssignEntityWithRowsetByMatrix(Entity entity, object[] matrix, RowsetRow row, int columnCount)
        {
            for (int index = 0; index < matrix.Length; index++)
            {
                object[] vec = (object[])matrix[index];

                string fieldName = EnumToFieldID(vec[0]);
                int queryFieldIndex = (int)vec[1];

                // Example: columnCount 5 makes indexes 0 to 4 usable, so an entry for index 5 is
                // skipped and its field is left as it was.
                if (queryFieldIndex > (columnCount - 1))
                {
                    continue;
                }
                object value = vec[2];

                DataField field = entity.Fields.FindItem(fieldName);
                if (row[queryFieldIndex] == DBNull.Value) // assign the evaluated/default value
                {
                    if (value != null)
                    {
                        if (typeof(string).IsAssignableFrom(value.GetType()) && ((string)value) == "$(NOW)")
                        {
                            value = System.DateTime.Now.ToString("M/d/yyyy");
                        }
                        bool switchedDontCalc = false;

                        // when the toxic volume gets a default value,
                        // temporarily mark it as overwritten so it is not recalculated.
                        if ((RBIInputNames)vec[0] == RBIInputNames.ToxicVol && !(bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOverwriteToxicVol)).Value)
                        {
                            entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOverwriteToxicVol)).Value = true;
                            switchedDontCalc = true;
                        }

                        if (!field.IsDirty)
                        {
                            field.Value = value;
                        }

                        if (switchedDontCalc)
                        {
                            entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOverwriteToxicVol)).Value = false;
                        }
                    }
                }
                else
                {
                    if (!field.IsDirty)
                    {
                        field.Value = row[queryFieldIndex];
                    }
                }
            }
        }

        private static void AssignBundleConsequence(DataRecord record, object[] matrix, RowsetRow row, int columnCount)
        {
            AssignEntityWithRowsetByMatrix((Entity)record, matrix, row, columnCount);
        }

        private static bool CanCastToString(object candidate)
        {
            return CanCastTo(typeof(string), candidate);
        }

        private static bool CanCastToDouble(object candidate)
        {
            return CanCastTo(typeof(double), candidate);
        }

        /// <summary>
        /// True when candidate is not null and its runtime type is the given type or derives from
        /// it. No numeric conversion is tried, so a boxed int is not a double and DBNull is neither
        /// a string nor a double.
        /// </summary>
        private static bool CanCastTo(Type type, object candidate)
        {
            if (candidate == null)
            {
                return false;
            }

            return type.IsAssignableFrom(candidate.GetType());
        }

        /// <summary>
        /// True only when every element passes; an empty array gives true.
        /// </summary>
        private static bool CanCastTo(Type type, object[] candidates)
        {
            for (int i = 0; i < candidates.Length; i++)
            {
                if (!CanCastTo(type, candidates[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool CanCastToString(object[] candidates)
        {
            return CanCastTo(typeof(string), candidates);
        }

        private static bool CanCastToDouble(object[] candidates)
        {
            return CanCastTo(typeof(double), candidates);
        }

        private static void AssignPipingOrTankBottomConsequence(DataRecord record, object[] matrix, RowsetRow row, int columnCount)
        {
            AssignEntityWithRowsetByMatrix((Entity)record, matrix, row, columnCount);
        }

        /// <summary>
        /// Looks up a fluid by name and copies into base values the attributes listed in
        /// Consts.FluidAttributes. Each attribute reads the result at the index of its own enum
        /// value.
        /// </summary>
        private static void GetFluidAttributes(DataRecord record, string sFluidName)
        {
            CCritical c = new CCritical();
            object[] result = c.SetFluidAttributes(record.ApplicationUser, sFluidName);

            for (int i = 0; i < Consts.FluidAttributes.Length; i++)
            {
                record.Fields.FindItem(EnumToFieldID(Consts.FluidAttributes[i])).BaseValue = result[(int)Consts.FluidAttributes[i]];
            }
        }

        /// <summary>
        /// Maps each probability query name to its mapping matrix. Each call returns a new table.
        /// </summary>
        private static Hashtable GetProbabilityMatrix()
        {
            return new Hashtable() 
            {                
                {"Internal Probability", Consts.MatrixInternalProbability}, 
                {"External Probability", Consts.MatrixExternalProbability}, 
                {"Environmental Probability", Consts.MatrixEnvironmentProbability}
            };
        }

        /// <summary>
        /// Runs each probability query the folder has, then sets the initial-potential text once
        /// phase and fluid type both hold strings, values those queries may have just filled.
        /// </summary>
        private static void FillInProbabilities(DataRecord record, Folder selectedFolder, long entityKey)
        {
            Hashtable probMatrix = GetProbabilityMatrix();

            foreach (DictionaryEntry entry in probMatrix)
            {
                AssignProbability(record.ApplicationUser, record, selectedFolder, entityKey, (object[])entry.Value, (string)entry.Key);
            }

            //initial potential text
            DataField phaseField = record.Fields[EnumToFieldID(RBIInputNames.Phase)];
            DataField fluidTypeField = record.Fields[EnumToFieldID(RBIInputNames.FluidType)];

            if (phaseField.Value != null
                && typeof(string).IsAssignableFrom(phaseField.Value.GetType())
                && fluidTypeField.Value != null
                && typeof(string).IsAssignableFrom(fluidTypeField.Value.GetType()))
            {
                record.Fields[EnumToFieldID(RBIOutputNames.InitialPotentialOption)].Value = Consts.GetInitialPotentialText((string)phaseField.Value, (string)fluidTypeField.Value);
            }
        }

        /// <summary>
        /// A missing query is skipped quietly, unlike Basic, which throws. A query that returns no
        /// rows still throws in GetRowsetRow.
        /// </summary>
        private static void AssignProbability(ApplicationUser user, DataRecord record, Folder selectedFolder, long srcEntityKey, object[] matrix, string queryName)
        {
            CatalogItem query = selectedFolder.CatalogItems.FindItem(queryName);
            if (query == null)
            {
                return;
            }

            int columnCount = 0;

            RowsetRow row = GetRowsetRow(user, query, srcEntityKey, ref columnCount);

            AssignEntityWithRowsetByMatrix((Entity)record, matrix, row, columnCount);
        }

        /// <summary>
        /// Same flow for the Consequence query. Piping and tank bottom share one assignment path
        /// but each uses its own matrix, and a missing query leaves the consequence fields
        /// untouched.
        /// </summary>
        private static void FillInConsequence(DataRecord record, Folder selectedFolder, long entityKey)
        {
            CatalogItem query = selectedFolder.CatalogItems.FindItem("Consequence");

            if (query == null)
            {
                return;
            }

            int columnCount = 0;

            RowsetRow row = GetRowsetRow(record.ApplicationUser, query, entityKey, ref columnCount);

            switch (GetEquipmentType(selectedFolder.Path))
            {
                case EquipmentType.PressureVesselPiping:
                    AssignPipingOrTankBottomConsequence(record, Consts.MatrixPipingConsequence, row, columnCount);
                    break;
                case EquipmentType.TubeBundle:
                    AssignBundleConsequence(record, Consts.MatrixBundleConsequence, row, columnCount);
                    break;
                case EquipmentType.TankBottom:
                    AssignPipingOrTankBottomConsequence(record, Consts.MatrixTankBottomConsequence, row, columnCount);
                    break;
                default:
                    break;
            }
        }        

        #endregion

        #region ButtonClicks

        /// <summary>
        /// Copies this child's values into its parent event. It is refused when the parent is on
        /// hold, and it asks for confirmation when equipment type or item type differ. Event type,
        /// child ID, event date, driving risk, on-hold, analysis date and calculated fields keep
        /// the parent's values. After saving, the host's explorer moves to the parent and this view
        /// refreshes.
        /// </summary>
        private void bbUpgrade_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataRecord record = _record;
            Entity parentEvent = FindParentEvent(record);

            if ((bool)parentEvent.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value == true)
            {
                Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.CantUpdateRiskCompletedEvent), 
                    Strings.Retrieve(Resources.UpdateParentEvent), 
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 0,
                    BeldaviaMsgBoxButton.Application);
                return;
            }

            // The values are compared as text and without case, so DBNull on both sides reads as
            // two equal empty strings.
            if (string.Compare(parentEvent.Fields.FindItem(EnumToFieldID(RBIInputNames.TypeOfEquipment)).Value.ToString(), 
                record.Fields.FindItem(EnumToFieldID(RBIInputNames.TypeOfEquipment)).Value.ToString(), 
                StringComparison.OrdinalIgnoreCase) != 0 
                || string.Compare(parentEvent.Fields.FindItem(EnumToFieldID(RBIInputNames.CriticalityItemType)).Value.ToString(), 
                record.Fields.FindItem(EnumToFieldID(RBIInputNames.CriticalityItemType)).Value.ToString(), 
                StringComparison.OrdinalIgnoreCase) != 0)
            {
                if (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.CantUpdateParentEvent), 
                    Strings.Retrieve(Resources.UpdateParentEvent), 
                    BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Information, 0,
                    BeldaviaMsgBoxButton.Yes) == BeldaviaMsgBoxButton.No)
                {
                    return;
                }
            }

            foreach (DataField field in parentEvent.Fields)
            {
                if (field.ID != EnumToFieldID(RBICommons.EventType) &&
                    field.ID != EnumToFieldID(RBICommons.ChildAnalysisID) &&
                    field.ID != EnumToFieldID(RBICommons.EventDate) &&
                    field.ID != EnumToFieldID(RBIInputNames.IsDrivingRisk) &&
                    field.ID != EnumToFieldID(RBIInputNames.IsOnHold) &&
                    field.ID != EnumToFieldID(RBIInputNames.CalcAnalysisDate) &&
                    !field.MetadataField.IsCalculated)
                {
                    field.Value = record.Fields.FindItem(field.ID).Value;
                }
            }

            parentEvent.Update();

            if (typeof(DatasheetControl).IsAssignableFrom(_parentWindow.GetType()))
            {
                ((RecordManagerForm)((DatasheetControl)_parentWindow).ParentForm).ExplorerControl.ExpandTree((long[])null, parentEvent.Key, false);
            }
            else if (typeof(Beldavia.Common.CustomForms.MasterDetail.MasterDetailForm).IsAssignableFrom(_parentWindow.GetType()))
            {
                ((RecordManagerForm)((Beldavia.Common.CustomForms.MasterDetail.MasterDetailForm)_parentWindow).ParentForm).ExplorerControl.ExpandTree((long[])null, parentEvent.Key, false);
            }
			RefreshRecord();
        }

        /// <summary>
        /// Finds the record with the same analysis ID whose analysis type is null, which marks a
        /// parent event. If several match, the first row is used; no match, or a DBNull key,
        /// throws.
        /// </summary>
        private static Entity FindParentEvent(DataRecord record)
        {
            // get the rundown
            string query = "SELECT [MI_MRBIANAL].ENTY_KEY FROM [MI_MRBIANAL] WHERE ([MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] = " +
                "(?) AND [MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] IS NULL)";
            Rowset rowset = CreateNewFrom.GetRowset(record.ApplicationUser, query, new object[] { record.Fields.FindItem(EnumToFieldID(RBIInputNames.AnalysisID)).Value });

            if (rowset.Rows.Count == 0 || rowset.Rows[0][0] == DBNull.Value)
            {
                throw new BeldaviaException(Strings.Retrieve(Resources.ParentEventNotFound));
            }

            return Entity.ExistingEntity(record.ApplicationUser, long.Parse(rowset.Rows[0][0].ToString()));
        }

        /// <summary>
        /// Compiles a catalog query's SQL so its output columns can be listed. The result is null
        /// when the compiled query is not a SelectQuery.
        /// </summary>
        private static SelectQuery GetSelectQuery(ApplicationUser user, string queryPath)
        {
            CatalogManager catalogManager = new CatalogManager(user);
            CatalogItem queryItem = catalogManager.FindItemByPath(queryPath);
            string sql = CreateNewFrom.GetSql(queryItem);

            Compiler compiler = new Compiler(MetadataReader.CreateInstance(user));
            SelectQuery query = compiler.CompileQuery(sql) as SelectQuery;
            return query;
        }

        /// <summary>
        /// Reads Consts.MatrixBaseMapping as three consecutive blocks: inputs, then outputs, then
        /// commons. With _inputs_count 10 and _outputs_count 5, output i sits at 10 + i and common
        /// i at 15 + i. Each confirmation row pairs the field ID with the enum member whose value
        /// is the loop index. Hashtable.Add throws on a repeated key within a block.
        /// </summary>
        private static void GenerateHashtablesForFieldNames()
        {
            _inputsEnumValueToFieldName = new Hashtable();
            _outputsEnumValueToFieldName = new Hashtable();
            _commonsEnumValueToFieldName = new Hashtable();
            _fieldsInConfigConfirmForm = new ArrayList();

            for (int i = 0; i < _inputs_count; i++)
            {
                object[] mapping = (object[])Consts.MatrixBaseMapping[i];
                _inputsEnumValueToFieldName.Add(mapping[0], mapping[1]);
                _fieldsInConfigConfirmForm.Add(new object[] { mapping[1], ((RBIInputNames)i).ToString() });
            }

            for (int i = 0; i < _outputs_count; i++)
            {
                object[] mapping = (object[])Consts.MatrixBaseMapping[_inputs_count + i];
                _outputsEnumValueToFieldName.Add(mapping[0], mapping[1]);
                _fieldsInConfigConfirmForm.Add(new object[] { mapping[1], ((RBIOutputNames)i).ToString() });
            }

            for (int i = 0; i < _commons_count; i++)
            {
                object[] mapping = (object[])Consts.MatrixBaseMapping[_inputs_count + _outputs_count + i];
                _commonsEnumValueToFieldName.Add(mapping[0], mapping[1]);
                _fieldsInConfigConfirmForm.Add(new object[] { mapping[1], ((RBICommons)i).ToString() });
            }
        }

        /// <summary>
        /// Resolves an enum member to its field ID and builds the tables on first use. A value past
        /// the counted slots of its enum finds no entry and gives null. Any argument that is not
        /// one of the three enums throws ArgumentException.
        /// </summary>
        public static string EnumToFieldID(object enm)
        {
            if (_inputsEnumValueToFieldName == null || _outputsEnumValueToFieldName == null || _commonsEnumValueToFieldName == null)
            {
                GenerateHashtablesForFieldNames();
            }

            if (enm is RBIInputNames)
            {
                return (string)_inputsEnumValueToFieldName[(int)enm];
            }
            else if (enm is RBIOutputNames)
            {
                return (string)_outputsEnumValueToFieldName[(int)enm];
            }
            else if (enm is RBICommons)
            {
                return (string)_commonsEnumValueToFieldName[(int)enm];
            }
            else
            {
                throw new ArgumentException();
            }
        }

        private void bbFuture_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoNewChildAnalysis("F");
        }

        private void bbWhatIf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DoNewChildAnalysis("W");
        }

        private static Entity CreateNewChildAnalysis(DataRecord record, string eventType)
        {
            return CreateNewChildAnalysis(record, eventType, null);
        }

        /// <summary>
        /// Creates a child analysis of the given event type. The listed field keys are passed to
        /// Copy, and then analysis ID, event type and the next child ID are written explicitly. For
        /// 'F' with no argument, the projection dialog is shown, and Cancel returns null with
        /// nothing saved. The child is saved, linked to the parent and the equipment, and gets
        /// copies of the UDM composite records.
        /// </summary>
        internal static Entity CreateNewChildAnalysis(DataRecord record, string eventType, FutureProjectionArg arg)
        {
            object analysisID = record.Fields.FindItem(EnumToFieldID(RBIInputNames.AnalysisID)).Value;

            ArrayList copyFields = new ArrayList();
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBIInputNames.AnalysisID)).Key);
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBICommons.EventType)).Key);
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBICommons.ChildAnalysisID)).Key);
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Key);
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Key);
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBIInputNames.CalcAnalysisDate)).Key);
            copyFields.Add(record.Fields.FindItem(EnumToFieldID(RBICommons.EventDate)).Key);

            if (UDMConfiguration.IsUDMSupported((Entity)record))
            {
                copyFields.Add(record.Fields.FindItem("MI_CRITANAL_CONSE_CATEG_UP_C").Key);
                copyFields.Add(record.Fields.FindItem("MI_CRITANAL_RSK_CAT_C").Key);
                copyFields.Add(record.Fields.FindItem("MI_CRITANAL_INSPE_PRIOR_UP_N").Key);
                copyFields.Add(record.Fields.FindItem("MI_CRITANAL_PROB_OF_FAIL_UP_C").Key);
            }

            Entity sourceEntity = (Entity)record;
            Entity newEntity1 = ((Entity)record).Copy((long[])copyFields.ToArray(typeof(long)));

            newEntity1.Fields.FindItem(EnumToFieldID(RBIInputNames.AnalysisID)).Value = analysisID;
            newEntity1.Fields.FindItem(EnumToFieldID(RBICommons.EventType)).Value = eventType;
            // Child IDs are numbered per event type and analysis ID, so the first What-If and the
            // first Future child of an analysis both get '001'.
            newEntity1.Fields.FindItem(EnumToFieldID(RBICommons.ChildAnalysisID)).Value = GetLatestSubID(record.ApplicationUser, eventType, sourceEntity.Fields.FindItem(EnumToFieldID(RBIInputNames.AnalysisID)).Value.ToString());

            if (eventType == "F")
            {
                if (arg == null)
                {
                    FutureProjectionArgForm futureProjForm = new FutureProjectionArgForm(true);
                    futureProjForm.dateTimePicker1.Value = DateTime.Now;
                    if (futureProjForm.ShowDialog() == DialogResult.OK)
                    {
                        // int.Parse throws if any inspection count box holds text that is not a
                        // number.
                        arg = new FutureProjectionArg(futureProjForm.dateTimePicker1.Value, int.Parse(futureProjForm.numIntInsp.Text), int.Parse(futureProjForm.numExtInsp.Text), int.Parse(futureProjForm.numEnvirInsp.Text), futureProjForm.txtturnaroundID.Text);
                    }
                    else
                    {
                        return null;
                    }
                }

                newEntity1.Fields.FindItem(EnumToFieldID(RBICommons.EventDate)).Value = arg.AnalysisDate;
                newEntity1.Fields.FindItem(EnumToFieldID(RBIInputNames.PlannedInspection)).Value = arg.AnalysisDate;
                newEntity1.Fields.FindItem(EnumToFieldID(RBIInputNames.InternalInspToAdd)).Value = arg.InternalInspectionToAdd;
                newEntity1.Fields.FindItem(EnumToFieldID(RBIInputNames.ExternalInspToAdd)).Value = arg.ExternalInspectionToAdd;
                newEntity1.Fields.FindItem(EnumToFieldID(RBIInputNames.EnvironInspToAdd)).Value = arg.EnvironInspectionToAdd;
                newEntity1.Fields.FindItem(EnumToFieldID(RBIInputNames.TurnaroundID)).Value = arg.TurnaroundID;
            }

            newEntity1.Update(UpdateMode.Normal);
            SaveRelationshipForNewChild(newEntity1);

            UDMCopyCompositeAnalysis(sourceEntity, newEntity1);

            return newEntity1;
        }

        /// <summary>
        /// For UDM analyses, copies each successor record of the configured relationship families
        /// onto the target analysis. For three families it first looks for the target's matching
        /// successor (damage mechanisms matched by mechanism text) and overwrites it. Otherwise it
        /// creates a new record plus relationship. All changes are collected in one Updater and
        /// saved together at the end.
        /// </summary>
        private static void UDMCopyCompositeAnalysis(Entity sourceAnalysis, Entity targetAnalysis)
        {
            if (UDMConfiguration.IsUDMSupported(sourceAnalysis))
            {
                Updater u = new Updater(sourceAnalysis.ApplicationUser);
                Command c = new Command(sourceAnalysis.ApplicationUser);
                Beldavia.Core.DataManager.Rowset rs;

                string[] relFams = UDMConfiguration.UDMRelationshipFamillies(sourceAnalysis);

                if (relFams != null)
                {
                    sourceAnalysis.LoadSuccessorRelationships();

                    foreach (string family in relFams)
                    {
                        RelationshipCollection relationships = sourceAnalysis.Relationships.Find(RelationshipProperty.FamilyID, family, true);

                        foreach (Relationship r in relationships)
                        {
                            Entity targetEntityForRelationship = null;

                            switch (family)
                            {
                                #region MIR_HSRBIDME
                                case "MIR_HSRBIDME":
                                    // Single quotes in the mechanism text are doubled to fit in
                                    // the SQL literal. The target key is a number and goes into
                                    // the text directly.
                                    c.CommandText = string.Format("SELECT [MI_RBDEMEEV].ENTY_KEY FROM [MI_MRBIANAL] JOIN {{MIR_HSRBIDME}} ON [MI_MRBIANAL].ENTY_KEY = {{MIR_HSRBIDME}}.PRED_ENTY_KEY JOIN [MI_RBDEMEEV] ON {{MIR_HSRBIDME}}.SUCC_ENTY_KEY = [MI_RBDEMEEV].ENTY_KEY WHERE ([MI_RBDEMEEV].[MI_RBDEMEEV_DAM_MECH_C] = '{0}' AND [MI_MRBIANAL].ENTY_KEY = {1})", r.Successor.Fields.FindItem("MI_RBDEMEEV_DAM_MECH_C").Value.ToString().Replace("'", "''"), targetAnalysis.Key);

                                    rs = c.Execute(RowsetMode.Normal);

                                    if (rs.Rows.Count > 0)
                                    {
                                        targetEntityForRelationship = Entity.ExistingEntity(sourceAnalysis.ApplicationUser, Convert.ToInt64(rs.Rows[0][0]));
                                    }
                                    break;
                                #endregion
                                #region MIR_HSCONEVA
                                case "MIR_HSCONEVA":
                                    // Only the first consequence evaluation found under the target
                                    // is reused; any others are left as they are.
                                    c.CommandText = string.Format("SELECT [MI_CRCOEVAL].ENTY_KEY FROM [MI_MRBIANAL] JOIN_SUCC [MI_CRCOEVAL] ON {{MIR_HSCONEVA}} WHERE [MI_MRBIANAL].ENTY_KEY = {0}", targetAnalysis.Key);

                                    rs = c.Execute(RowsetMode.Normal);

                                    if (rs.Rows.Count > 0)
                                    {
                                        targetEntityForRelationship = Entity.ExistingEntity(sourceAnalysis.ApplicationUser, Convert.ToInt64(rs.Rows[0][0]));
                                    }
                                    break;
                                #endregion
                                #region MIR_HSDEGMEC
                                case "MIR_HSDEGMEC":
                                    c.CommandText = string.Format("SELECT [MI_RBDEMECH].ENTY_KEY FROM [MI_MRBIANAL] JOIN_SUCC [MI_RBDEMECH] ON {{MIR_HSDEGMEC}} WHERE ([MI_MRBIANAL].ENTY_KEY = {0} AND [MI_RBDEMECH].[MI_DEGR_MECH_DEG_MECH_C] = '{1}')", targetAnalysis.Key, r.Successor.Fields.FindItem("MI_DEGR_MECH_DEG_MECH_C").Value.ToString().Replace("'", "''"));

                                    rs = c.Execute(RowsetMode.Normal);

                                    if (rs.Rows.Count > 0)
                                    {
                                        targetEntityForRelationship = Entity.ExistingEntity(sourceAnalysis.ApplicationUser, Convert.ToInt64(rs.Rows[0][0]));
                                    }
                                    break;
                                #endregion
                                default:
                                    break;
                            }

                            if (targetEntityForRelationship == null)
                            {
                                // New records are created for the current application context's
                                // user, not for the source analysis's user.
                                targetEntityForRelationship = Entity.NewEntity(BeldaviaApplicationContext.Current.User, r.Successor.Family.Key);

                                CopyFieldsForRelationshipFamily(targetEntityForRelationship, r.Successor);

                                u.Add(targetEntityForRelationship);
                                Relationship newRelationship = Relationship.NewRelationship(sourceAnalysis.ApplicationUser, r.Family.Key, targetAnalysis, targetEntityForRelationship);
                                u.Add(newRelationship);
                            }
                            else
                            {
                                CopyFieldsForRelationshipFamily(targetEntityForRelationship, r.Successor);
                                u.Add(targetEntityForRelationship);
                            }
                        }
                    }
                }

                u.Update(UpdateMode.Normal);
            }
        }

        /// <summary>
        /// Copies each field value by metadata ID from the source record to the new one, leaving
        /// out that family's do-not-copy list. MI_CROTHDME copies every field, and families not
        /// listed copy nothing. Each field ID of the target must also exist on the source, because
        /// FindItem's result is used directly.
        /// </summary>
        private static void CopyFieldsForRelationshipFamily(Entity newRelEntity, Entity SuccEntity)
        {
            DataField fld = null;
            string fldid;
            switch (SuccEntity.Family.ID)
            {
                case "MI_CRCOEVAL":
                    for (int j = 0; j < newRelEntity.Fields.Count; j++)
                    {
                        fld = newRelEntity.Fields[j];
                        fldid = fld.MetadataField.ID;
                        if (!FieldExistsCritConseqEval(fldid))
                        {
                            newRelEntity.Fields.FindItem(fldid).Value = SuccEntity.Fields.FindItem(fldid).Value;
                        }
                    }
                    break;
                case "MI_RBDEMECH":
                    for (int j = 0; j < newRelEntity.Fields.Count; j++)
                    {
                        fld = newRelEntity.Fields[j];
                        fldid = fld.MetadataField.ID;
                        if (!FieldExistsDegMech(fldid))
                        {
                            newRelEntity.Fields.FindItem(fldid).Value = SuccEntity.Fields.FindItem(fldid).Value;
                        }

                    }
                    break;
                case "MI_CRENCDME":
                    for (int j = 0; j < newRelEntity.Fields.Count; j++)
                    {
                        fld = newRelEntity.Fields[j];
                        fldid = fld.MetadataField.ID;
                        if (!FieldExistsEnvDegMechEval(fldid))
                        {
                            newRelEntity.Fields.FindItem(fldid).Value = SuccEntity.Fields.FindItem(fldid).Value;
                        }
                    }
                    break;
                case "MI_CREXCDME":
                    for (int j = 0; j < newRelEntity.Fields.Count; j++)
                    {
                        fld = newRelEntity.Fields[j];
                        fldid = fld.MetadataField.ID;
                        if (!FieldExistsExtDegMechEval(fldid))
                        {
                            newRelEntity.Fields.FindItem(fldid).Value = SuccEntity.Fields.FindItem(fldid).Value;
                        }

                    }
                    break;
                case "MI_CRINCDME":
                    for (int j = 0; j < newRelEntity.Fields.Count; j++)
                    {
                        fld = newRelEntity.Fields[j];
                        fldid = fld.MetadataField.ID;
                        if (!FieldExistsIntDegMechEval(fldid))
                        {
                            newRelEntity.Fields.FindItem(fldid).Value = SuccEntity.Fields.FindItem(fldid).Value;
                        }
                    }
                    break;

                case "MI_CROTHDME":
                    for (int j = 0; j < newRelEntity.Fields.Count; j++)
                    {
                        fld = newRelEntity.Fields[j];
                        fldid = fld.MetadataField.ID;

                        newRelEntity.Fields.FindItem(fldid).Value = SuccEntity.Fields.FindItem(fldid).Value;
                    }
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Linear, case-sensitive membership test against the consequence-evaluation list. The four
        /// methods below do the same against their own lists.
        /// </summary>
        public static bool FieldExistsCritConseqEval(string strFieldID)
        {
            for (int i = 0; (i < DoNotCopyFieldsCritConseqEval.Length); i = (i + 1))
            {
                if ((strFieldID == DoNotCopyFieldsCritConseqEval[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool FieldExistsDegMech(string strFieldID)
        {
            for (int i = 0; (i < DoNotCopyFieldsDegMEch.Length); i = (i + 1))
            {
                if ((strFieldID == DoNotCopyFieldsDegMEch[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool FieldExistsEnvDegMechEval(string strFieldID)
        {
            for (int i = 0; (i < DoNotCopyFieldsEnvCrackDegMechEval.Length); i = (i + 1))
            {
                if ((strFieldID == DoNotCopyFieldsEnvCrackDegMechEval[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool FieldExistsExtDegMechEval(string strFieldID)
        {
            for (int i = 0; (i < DoNotCopyFieldsExtCorrDegMechEval.Length); i = (i + 1))
            {
                if ((strFieldID == DoNotCopyFieldsExtCorrDegMechEval[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool FieldExistsIntDegMechEval(string strFieldID)
        {
            for (int i = 0; (i < DoNotCopyFieldsIntCorrDegMechEval.Length); i = (i + 1))
            {
                if ((strFieldID == DoNotCopyFieldsIntCorrDegMechEval[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates the child and, unless the Future dialog was cancelled, expands the host's
        /// explorer to the child, its family and the parent event. The parent window has to be a
        /// DatasheetControl or MasterDetailForm whose ParentForm is a RecordManagerForm for the
        /// explorer to move.
        /// </summary>
        private void DoNewChildAnalysis(string eventType)
        {
            Entity record = (Entity)_record;
            Entity ent = CreateNewChildAnalysis(record, eventType);

            if (ent == null)
            {
                return;
            }

            if (typeof(DatasheetControl).IsAssignableFrom(_parentWindow.GetType()))
            {
                ((RecordManagerForm)((DatasheetControl)_parentWindow).ParentForm).ExplorerControl.ExpandTree(new long[] { ent.Key, ent.Family.Key, FindParentEvent(record).Key }, null, false);
            }
            else if (typeof(Beldavia.Common.CustomForms.MasterDetail.MasterDetailForm).IsAssignableFrom(_parentWindow.GetType()))
            {
                ((RecordManagerForm)((Beldavia.Common.CustomForms.MasterDetail.MasterDetailForm)_parentWindow).ParentForm).ExplorerControl.ExpandTree(new long[] { ent.Key, ent.Family.Key, FindParentEvent(record).Key }, null, false);
            }

            RefreshRecord();
        }

        /// <summary>
        /// Next child number: the highest existing sub-ID for this event type and analysis, plus
        /// one, padded to three digits. '007' gives '008', no existing row gives '001', and '999'
        /// gives '1000'. The sort is on text, so it matches numeric order only while all sub-IDs
        /// have the same width.
        /// </summary>
        private static string GetLatestSubID(ApplicationUser user, string eventType, string analysisID)
        {
            string query = "SELECT [MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] " +
                            "FROM [MI_MRBIANAL] WHERE " +
                            "([MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] IS NOT NULL AND [MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] = (?) AND [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] = (?)) " +
                            "ORDER BY [MI_MRBIANAL].[MI_CRITANAL_SUB_ID_C] Desc";
            Rowset rs = CreateNewFrom.GetRowset(user, query, new object[] { eventType, analysisID });
            if (rs.Rows.Count == 0)
            {
                return "001";
            }

            if (rs.Rows[0][0] == DBNull.Value)
            {
                return "001";
            }

            return (int.Parse(rs.Rows[0][0].ToString()) + 1).ToString().PadLeft(3, '0');
        }
        #endregion

        #region Calculations
        private void bbCalculate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CalculateAnEvent(_record, false);

            RefreshRecord();
        }

        /// <summary>
        /// Batch Future projection without UI. It creates a Future child for each eligible parent
        /// of the given records, then calculates and saves the parents and all their children.
        /// </summary>
        public static void CalculateEvents(ApplicationUser user, long[] entityKeys, DateTime analysisDate, int internalInspectionsToAdd, int externalInspectionsToAdd, int environmentalInspectionsToAdd, string turnaroundID)
        {
            CalculateEvents(null, user, entityKeys, true, true, new FutureProjectionArg(analysisDate, internalInspectionsToAdd, externalInspectionsToAdd, environmentalInspectionsToAdd, turnaroundID));
        }

        /// <summary>
        /// Batch calculation without UI. Each given record not on hold is calculated and saved.
        /// </summary>
        public static void CalculateEvents(ApplicationUser user, long[] entityKeys)
        {
            CalculateEvents(null, user, entityKeys, true, false, null);
        }

        /// <summary>
        /// Shows the projection dialog with today's date. OK turns the date, the three inspection
        /// counts and the turnaround ID into an argument; Cancel returns null.
        /// </summary>
        public static FutureProjectionArg GetFutureProjectionArg(Entity analysis)
        {
            bool showUDM = UDMConfiguration.IsUDMSupported(analysis);
            FutureProjectionArgForm futureProjForm = new FutureProjectionArgForm(showUDM);
            futureProjForm.dateTimePicker1.Value = DateTime.Now;

            if (futureProjForm.ShowDialog() == DialogResult.OK)
            {
                return new FutureProjectionArg(futureProjForm.dateTimePicker1.Value, int.Parse(futureProjForm.numIntInsp.Text), int.Parse(futureProjForm.numExtInsp.Text), int.Parse(futureProjForm.numEnvirInsp.Text), futureProjForm.txtturnaroundID.Text);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Creates one Future child for each parent event of the selected records, skipping parents
        /// on hold. When needed, the dialog is shown once, based on the first parent. Nothing is
        /// calculated here.
        /// </summary>
        internal static void CreateFutureProj(ApplicationUser user, long[] entityKeys, FutureProjectionArg arg)
        {
            long[] parentEventKeys = GetParentEventKeys(user, entityKeys);
            if (parentEventKeys == null)
            {
                return;
            }

            Entity parentEvent = Entity.ExistingEntity(user, parentEventKeys[0]);
            if (arg == null)
            {
                arg = GetFutureProjectionArg(parentEvent);
            }

            if (arg == null)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            for (int i = 0; i < parentEventKeys.Length; i++)
            {
                Entity entity = Entity.ExistingEntity(user, parentEventKeys[i]);
                if (!(bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value)
                {
                    CreateNewChildAnalysis(entity, "F", arg);
                }

            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Creates one What-If child for each parent event of the selected records. No on-hold
        /// check is made here.
        /// </summary>
        internal static void CreateWhatIF(ApplicationUser user, long[] entityKeys)
        {
            long[] parentEventKeys = GetParentEventKeys(user, entityKeys);
            if (parentEventKeys == null)
            {
                return;
            }

            for (int i = 0; i < parentEventKeys.Length; i++)
            {
                Entity entity = Entity.ExistingEntity(user, parentEventKeys[i]);
                CreateNewChildAnalysis(entity, "W", null);
            }
        }


        /// <summary>
        /// Performs the same copy as the Upgrade button for the first selected record, and only
        /// when that record is a What-If child. After saving the parent, it also copies the child's
        /// UDM composite records into the parent.
        /// </summary>
        internal static void UpdateParentAnalysisfromChild(ApplicationUser user, long[] ChildEntityKeys)
        {
            Entity child = Entity.ExistingEntity(user, ChildEntityKeys[0]);
            if (GetEventType(child) != EventType.WhatIf)
            {
                Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.OnlyUpdateParentFromWhatIF),
                    Strings.Retrieve(Resources.UpdateParentAnalysis),
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 0,
                    BeldaviaMsgBoxButton.Application);
                return;
            }
            else
            {
                long[] parentEventKeys = GetParentEventKeys(user, ChildEntityKeys);
                Entity parentEvent = Entity.ExistingEntity(user, parentEventKeys[0]);
                Entity entity = Entity.ExistingEntity(user, ChildEntityKeys[0]);

                if ((bool)parentEvent.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value == true)
                {
                    Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.CantUpdateRiskCompletedEvent),
                        Strings.Retrieve(Resources.UpdateParentEvent),
                        BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 0,
                        BeldaviaMsgBoxButton.Application);
                    return;
                }

                if (string.Compare(parentEvent.Fields.FindItem(EnumToFieldID(RBIInputNames.TypeOfEquipment)).Value.ToString(),
                    entity.Fields.FindItem(EnumToFieldID(RBIInputNames.TypeOfEquipment)).Value.ToString(),
                    StringComparison.OrdinalIgnoreCase) != 0
                    || string.Compare(parentEvent.Fields.FindItem(EnumToFieldID(RBIInputNames.CriticalityItemType)).Value.ToString(),
                    entity.Fields.FindItem(EnumToFieldID(RBIInputNames.CriticalityItemType)).Value.ToString(),
                    StringComparison.OrdinalIgnoreCase) != 0)
                {
                    if (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.CantUpdateParentEvent),
                        Strings.Retrieve(Resources.UpdateParentEvent),
                        BeldaviaMsgBoxButtons.YesNo, BeldaviaMsgBoxIcon.Information, 0,
                        BeldaviaMsgBoxButton.Yes) == BeldaviaMsgBoxButton.No)
                    {
                        return;
                    }
                }

                foreach (DataField field in parentEvent.Fields)
                {
                    if (field.ID != EnumToFieldID(RBICommons.EventType) &&
                        field.ID != EnumToFieldID(RBICommons.ChildAnalysisID) &&
                        field.ID != EnumToFieldID(RBICommons.EventDate) &&
                        field.ID != EnumToFieldID(RBIInputNames.IsDrivingRisk) &&
                        field.ID != EnumToFieldID(RBIInputNames.IsOnHold) &&
                        field.ID != EnumToFieldID(RBIInputNames.CalcAnalysisDate) &&
                        !field.MetadataField.IsCalculated)
                    {
                        field.Value = entity.Fields.FindItem(field.ID).Value;
                    }
                }

                parentEvent.Update();

                UDMCopyCompositeAnalysis(entity, parentEvent);
            }
        }
        /// <summary>
        /// With suppressUI set, works synchronously. It builds a task list: for a projection, each
        /// parent not on hold (after creating its Future child) and then every child of those
        /// parents; otherwise the given records not on hold. Each task is calculated and saved.
        /// Without suppressUI, the user confirms the count and a ProgressForm does the work.
        /// </summary>
        internal static void CalculateEvents(Beldavia.Registry.Framework.MainFrameworkWindow mainfrm, ApplicationUser user, long[] entityKeys, bool suppressUI, bool futureProjection, FutureProjectionArg arg)
        {
            if (suppressUI)
            {
                ArrayList taskList = new ArrayList();
                if (futureProjection)
                {
                    // parentEventKeys can be null here, in which case there is nothing to project.
                    long[] parentEventKeys = GetParentEventKeys(user, entityKeys);
                    if (parentEventKeys == null)
                    {
                        return;
                    }

                    for (int i = 0; i < parentEventKeys.Length; i++)
                    {
                        Entity entity = Entity.ExistingEntity(user, parentEventKeys[i]);
                        if (!(bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value)
                        {
                            taskList.Add(entity);

                            // When no argument was passed in, the dialog is shown for the first
                            // eligible parent and its answer is reused for all the others. Cancel
                            // there ends the batch before anything is created or calculated.
                            if (arg == null)
                            {
                                arg = GetFutureProjectionArg(entity);
                            }

                            if (arg == null)
                            {
                                return;
                            }

                            CreateNewChildAnalysis(entity, "F", arg);
                        }
                    }

                    // Children are looked up after creation, so the new Future children are
                    // calculated along with the older What-If and Future children.
                    long[] childAnalysisKeys = GetAllChildrenEventKeys(user, parentEventKeys);

                    for (int i = 0; childAnalysisKeys != null && i < childAnalysisKeys.Length; i++)
                    {
                        Entity entity = Entity.ExistingEntity(user, childAnalysisKeys[i]);
                        if (!(bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value)
                        {
                            taskList.Add(entity);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < entityKeys.Length; i++)
                    {
                        Entity entity = Entity.ExistingEntity(user, entityKeys[i]);
                        if (!(bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value)
                        {
                            taskList.Add(entity);
                        }
                    }
                }



                Entity[] entities = (Entity[])taskList.ToArray(typeof(Entity));

                if (entities.Length < 1)
                {
                    return;
                }

                // The loop stops at the first failure. Records calculated before it stay saved,
                // and the later ones are not calculated.
                for (int i = 0; i < entities.Length; i++)
                {
                    try
                    {
                        CalculateAnEvent(entities[i], true);
                    }
                    catch (Exception ex)
                    {
                        throw new BeldaviaException(ex.Message, ex.InnerException);
                    }
                }

                return;
            }



            // this event handler is to ensure this progress bar form to come back to the front when the mainframe window gets activated.
            if (mainfrm != null)
            {
                mainfrm.Activated += new EventHandler(mainfrm_Activated);
            }

            if (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.ShowMessage(Strings.Retrieve(Resources.BatchCalculationConfirmationMessage, new object[] { entityKeys.Length }),
                    Strings.Retrieve(Resources.BatchCalculationConfirmationTitle), MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            _hasBroughtBackToTheFrontAfterCreation = false;
            _progressForm = new ProgressForm(user, entityKeys, futureProjection, null);
            _progressForm.Show();
        }

        /// <summary>
        /// Reads the base value of every input slot, in enum order, into the array that
        /// CCritical.Calculate takes, and writes every output slot back as base values. It then
        /// sets the operating stress unless the stress override is on, and the toxic volume unless
        /// the volume overwrite is on. The record is saved only when asked.
        /// </summary>
        internal static void CalculateAnEvent(DataRecord record, bool saveAfterCalculation)
        {
            object[] inputs = new object[_inputs_count];

            for (int i = 0; i < _inputs_count; i++)
            {
                inputs[i] = record.Fields.FindItem(EnumToFieldID((RBIInputNames)i)).BaseValue;
            }

            // A Future child is calculated as of its event date instead of its stored analysis
            // date.
            if (GetEventType(record) == EventType.FutureRisk)
            {
                inputs[(int)RBIInputNames.CalcAnalysisDate] = record.Fields.FindItem(EnumToFieldID(RBICommons.EventDate)).Value;
            }

            CCritical c = new CCritical();
            object[] outputs = c.Calculate(record.ApplicationUser, inputs);

            for (int i = 0; i < _outputs_count; i++)
            {
                record.Fields.FindItem(EnumToFieldID((RBIOutputNames)i)).BaseValue = outputs[i];
            }


            // Unless the override flag is set, the operating stress follows the calculated stress
            // at operating temperature. This write uses Value, not BaseValue.
            if (!(bool)record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOverrideStress)).Value)
            {
                record.Fields.FindItem(EnumToFieldID(RBIInputNames.OpStress)).Value = outputs[(int)RBIOutputNames.OperatingStressOperatingTemperature];
            }

            // recalculate toxic volume if
            // IsOverwriteToxicVol is false
            if (!(bool)inputs[(int)RBIInputNames.IsOverwriteToxicVol])
            {
                double totalVolume;
                double pt = CDbl(outputs[(int)RBIOutputNames.PotentialRelevant]);

                if ((int)GetEquipmentType(record) == (int)EquipmentType.PressureVesselPiping)
                {
                    double pvo = CDbl(inputs[(int)RBIInputNames.PressureVesselOpenings]);
                    double pfl = CDbl(inputs[(int)RBIInputNames.PumpFlangeLoops]);
                    double ofl = CDbl(inputs[(int)RBIInputNames.OpeningFlangeLoops]);
                    double ol = CDbl(inputs[(int)RBIInputNames.OpeningLoops]);
                    double ap = CDbl(inputs[(int)RBIInputNames.ArbitraryPipingLength]);

                    // Example: 2 vessel openings, no flange loops, no piping length and potential
                    // 0.5 give 2 * (85 * 4 * 0.5) = 340. The last term is PI / 4 * ap * ap / 144 *
                    // ol * pt.
                    totalVolume = pvo * (85 * 4D * pt) + pfl * (1500 * 4D * pt) + ofl * (15000 * 4D * pt) + Math.PI / 4D / 144D * ap * ap * ol * pt;
                }
                else
                {
                    double insideDia = CDbl(inputs[(int)RBIInputNames.EquipmentInsideDiameter]);
                    double structMinTck = CDbl(inputs[(int)RBIInputNames.StructMinTck]);

                    // A non-piping vessel's toxic volume is the circle area for the inside
                    // diameter in feet, times the structural minimum thickness, times the
                    // potential. Example: insideDia = 24, structMinTck = 1, pt = 1 gives PI / 4 *
                    // 2 * 2, about 3.14.
                    totalVolume = Math.PI / 4D * (insideDia / 12D) * (insideDia / 12D) * structMinTck * pt;
                }

                // An exact zero, from all-zero or DBNull inputs or from a zero potential, is
                // replaced by 40000.
                if (totalVolume == 0) // when there is no equipment data
                {
                    totalVolume = 40000;
                }

                // A tube bundle goes through the non-piping formula and the zero fallback, and
                // then always ends with zero.
                if (GetEquipmentType(record) == EquipmentType.TubeBundle) // when bundle
                {
                    totalVolume = 0;
                }

                record.Fields.FindItem(EnumToFieldID(RBIInputNames.ToxicVol)).BaseValue = totalVolume;
            }

            if (saveAfterCalculation)
            {
                record.Update();
            }
        }

        /// <summary>
        /// DBNull reads as 0. Anything else must be a boxed double, because the unboxing cast does
        /// not convert; a boxed int, for example, throws.
        /// </summary>
        private static double CDbl(object o)
        {
            if (o is DBNull)
            {
                return 0;
            }

            return (double)o;
        }

        /// <summary>
        /// Shows the matrix by default when there is no user or no saved preference. A saved value
        /// must be a bool.
        /// </summary>
        private static bool WillDispMatrix(ApplicationUser user)
        {
            if (user == null)
            {
                return true;
            }

            if (GetPreference(user, DISPLAY_MATRIX) == null)
            {
                return true;
            }

            return (bool)GetPreference(user, DISPLAY_MATRIX);
        }
        #endregion

        private void lblRating_MouseHover(object sender, EventArgs e)
        {
            if (!_willDisplayMatrix)
            {
                return;
            }

            ShowMatrix();
        }

        /// <summary>
        /// Creates the popup once, with the saved opacity or 0.4. On each call it refreshes the
        /// rating and places the popup so the cursor sits a quarter of its width and height inside
        /// its top-left corner. Example: a 400x300 popup with the cursor at (1000, 800) goes to
        /// (900, 725).
        /// </summary>
        private void ShowMatrix()
        {
            if (colorForm == null)
            {
                colorForm = new MatrixForm(this._user);
                colorForm.Opacity = (GetPreference(this._user, OPACITY) == null ? 0.4 : (double)GetPreference(this._user, OPACITY));
                SetMatrixRating((Entity)this._record, colorForm.criticalityMatrix1);
                colorForm.Show();

                colorForm.Location = new Point(Cursor.Position.X - colorForm.Width / 4, Cursor.Position.Y - colorForm.Height / 4);
            }
            else
            {
                SetMatrixRating((Entity)this._record, colorForm.criticalityMatrix1);
                colorForm.Location = new Point(Cursor.Position.X - colorForm.Width / 4, Cursor.Position.Y - colorForm.Height / 4);

                if (!colorForm.Visible)
                {
                    colorForm.Show();
                }
            }
        }

        /// <summary>
        /// Passes the consequence and probability category text to the matrix. UDM analyses read
        /// both from their configured fields, and DBNull gives empty text.
        /// </summary>
        private static void SetMatrixRating(Entity analysis, CriticalityMatrix matrix)
        {
            if (!UDMConfiguration.IsUDMSupported(analysis))
            {
                MatrixForm.SetRating(
                    analysis.Fields.FindItem(EnumToFieldID(RBIOutputNames.Consequence)).Value.ToString(),
                    analysis.Fields.FindItem(EnumToFieldID(RBIOutputNames.Probability)).Value.ToString(),
                    matrix);
            }
            else
            {
                MatrixForm.SetRating(
                    analysis.Fields.FindItem(UDMConfiguration.ConsequenceCategoryFieldID(analysis)).Value.ToString(),
                    analysis.Fields.FindItem(UDMConfiguration.ProbabilityCategoryFieldID(analysis)).Value.ToString(),
                    matrix);
            }
        }

        /// <summary>
        /// Reads a preference by name from the module's collection. Returns null when it is not
        /// set.
        /// </summary>
        public static object GetPreference(ApplicationUser user, string prefName)
        {
            PreferenceManager pm = new PreferenceManager(user);
            // keyed by module name
            PreferenceCollection preferences = pm.GetPreferences(CRITICALITY_CALCULATOR);

            // current user visible preference specifically
            Preference pref = preferences[CRITICALITY_CALCULATOR, prefName];

            if (pref == null)
            {
                return null;
            }

            return pref.Value;
        }

        /// <summary>
        /// Inserts the preference if it is missing or overwrites its value, then saves the whole
        /// collection.
        /// </summary>
        public static void SavePreference(ApplicationUser user, string prefName, object value)
        {
            PreferenceManager pm = new PreferenceManager(user);
            // keyed by module name
            PreferenceCollection preferences = pm.GetPreferences(CRITICALITY_CALCULATOR);

            // current user visible preference specifically
            Preference pref = preferences[CRITICALITY_CALCULATOR, prefName];

            if (pref == null)
            {
                preferences.Insert(new Preference(CRITICALITY_CALCULATOR, prefName, value));
            }
            else
            {
                pref.Value = value;
            }

            preferences.Update();
        }

        private static void mainfrm_Activated(object sender, EventArgs e)
        {
            if (_progressForm != null && !_hasBroughtBackToTheFrontAfterCreation)
            {
                _progressForm.BringToFront();
                _hasBroughtBackToTheFrontAfterCreation = true;
            }
        }

        private void cntMnuMatrix_Popup(object sender, EventArgs e)
        {
            mnuDisplayMatrix.Checked = _willDisplayMatrix;
        }

        /// <summary>
        /// Saves the opposite of the current setting, then reads it back instead of just flipping
        /// the flag, so the flag matches what was stored. Turning the setting on shows the popup at
        /// once.
        /// </summary>
        private void mnuDisplayMatrix_Click(object sender, System.EventArgs e)
        {
            SavePreference(this._user, DISPLAY_MATRIX, !_willDisplayMatrix);
            _willDisplayMatrix = WillDispMatrix(this._user);
            if (_willDisplayMatrix)
            {
                ShowMatrix();
            }
        }

        private void CalculatorForm_Load(object sender, System.EventArgs e)
        {
            _willDisplayMatrix = WillDispMatrix(this._user);
        }

        /// <summary>
        /// Keeps the matrix panel square and centred, with each side equal to the smaller dimension
        /// of its container. Example: 500x300 gives a 300 square at left 100, top 0.
        /// </summary>
        private void panel4_SizeChanged(object sender, System.EventArgs e)
        {
            int size = Math.Min(panel4.Width, panel4.Height);
            panel5.Width = size;
            panel5.Height = size;
            if (panel4.Width > panel4.Height)
            {
                panel5.Left = (panel4.Width - panel5.Width) / 2;
                panel5.Top = 0;
            }
            else
            {
                panel5.Left = 0;
                panel5.Top = (panel4.Height - panel5.Height) / 2;
            }
        }

        /// <summary>
        /// Returns the ID of another analysis of the same equipment that is flagged as driving
        /// risk, taking the first one found. It returns null when there is none, when the record is
        /// not an Entity, or when no equipment is linked.
        /// </summary>
        private static string ThereIsAlreadyADrivingRiskEvent(ApplicationUser user, DataRecord record)
        {
            // a check must be performed to only consider successors of the straightly related equipment.
            if (!typeof(Entity).IsAssignableFrom(record.GetType()))
            {
                return null;
            }

            RelationshipCollection relationships = GetAllRelationshipsRelatedToTheEquipmentThatIsRelatedToTheAnalysis((Entity)record);

            if (relationships == null)
            {
                return null;
            }

            foreach (Relationship r in relationships)
            {
                Entity e = r.Successor;
                if (e.Key != record.Key && (bool)e.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value == true)
                {
                    return e.ID;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the saved value, not the current edit.
        /// </summary>
        private static bool OriginiallyItWasNotADrivingRiskEvent(DataRecord record)
        {
            if ((bool)record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).OriginalValue == false)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the current value, which may not be saved yet.
        /// </summary>
        private static bool NowItIsADrivingRiskEvent(DataRecord record)
        {
            if ((bool)record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Guards edits from both datasheet views. A record saved as on hold rejects every change
        /// by putting back the saved value of the edited field. Turning on hold on asks for
        /// confirmation and reverts on Cancel. Turning driving risk on warns first; for a saved
        /// record it then warns again if another analysis of the same equipment already drives
        /// risk, and Cancel reverts.
        /// </summary>
        private void Field_CellValueChanged(object sender, DataSheetCellValueChangedEventArgs e)
        {
            // if the event was originally completed, don't allow any change
            if ((bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).OriginalValue == true)
            {
                Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.CantUpdateRiskCompletedEvent), 
                    Strings.Retrieve(Resources.EventCompleted), 
                    BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information, 0,
                    BeldaviaMsgBoxButton.Application);

                e.DataField.Value = e.DataField.OriginalValue;
                return;
            }
            else if (e.DataField.Key == _record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Key && (bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).OriginalValue == false)
            {
                if ((bool)_record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value)
                {
                    if (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.EventCompletedWarning), 
                        Strings.Retrieve(Resources.EventCompleted), 
                        BeldaviaMsgBoxButtons.OKCancel, 
                        BeldaviaMsgBoxIcon.Information, 0, BeldaviaMsgBoxButton.Application) == BeldaviaMsgBoxButton.Cancel)
                    {
                        _record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOnHold)).Value = false;
                        return;
                    }
                }
            }

            if (e.DataField.Key == _record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Key &&
                OriginiallyItWasNotADrivingRiskEvent(_record) &&
                NowItIsADrivingRiskEvent(_record))
            {
                if (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.DrivingRiskWarning), 
                    Strings.Retrieve(Resources.DrivingRiskFoundHeader), 
                    BeldaviaMsgBoxButtons.OKCancel, 
                    BeldaviaMsgBoxIcon.Information, 0,
                    BeldaviaMsgBoxButton.Application) == BeldaviaMsgBoxButton.Cancel)
                {
                    _record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value = false;
                    return;
                }

                // An unsaved record (key 0) skips the search for other driving-risk analyses.
                if (_record.Key == 0)
                {
                    return;
                }

                string analysisID;
                if ((analysisID = ThereIsAlreadyADrivingRiskEvent(this._user, this._record)) != null)
                {
                    if (Beldavia.Common.BeldaviaMsgBox.BeldaviaMsgBox.Show(Strings.Retrieve(Resources.DrivingRiskFound, new object[] { analysisID }), Strings.Retrieve(Resources.DrivingRiskFoundHeader), BeldaviaMsgBoxButtons.OKCancel, BeldaviaMsgBoxIcon.Information, 0, BeldaviaMsgBoxButton.Application) == BeldaviaMsgBoxButton.Cancel)
                    {
                        _record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes toxic weight and fraction when the critical fluid, either detectable fluid or
        /// either of their pressures changes. Det1 governs when its pressure is strictly greater,
        /// otherwise Det2, and a change to the fluid that does not govern does nothing. Example:
        /// pressures 50 and 50 pick Det2, so an edit to Det1 returns early.
        /// </summary>
        public static void OnToxicMixtureChanged(DataRecord record, DataField field)
        {
            object obj = null;

            if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidCrit)).Key)
            {
                obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidCrit)).Value;
            }
            else if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidDet1)).Key ||
                field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidDet2)).Key ||
                field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet1)).Key ||
                field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet2)).Key
                )
            {
                object pressForDet1 = record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet1)).Value;
                object pressForDet2 = record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet2)).Value;

                if (CDbl(pressForDet1) > CDbl(pressForDet2))
                {
                    if (field.Key != record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidDet2)).Key)
                    {
                        obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidDet1)).Value;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    if (field.Key != record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidDet1)).Key)
                    {
                        obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepFluidDet2)).Value;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }

            if (obj != DBNull.Value)
            {
                CCritical c = new CCritical();
                object[] results = c.SetToxicMixtureFluidAttributes(record.ApplicationUser, obj.ToString());

                // The lookup result is indexed by RBIInputNames values, so each field reads the
                // slot of its own enum member.
                record.Fields.FindItem(EnumToFieldID(RBIInputNames.ToxicWeight)).BaseValue = results[(int)RBIInputNames.ToxicWeight];
                record.Fields.FindItem(EnumToFieldID(RBIInputNames.ToxicFraction)).BaseValue = results[(int)RBIInputNames.ToxicFraction];
            }
        }

        /// <summary>
        /// Looks up fluid properties for the representative, critical or detectable fluid. When a
        /// pressure changes, it looks them up for whichever of the critical (pressure 1 strictly
        /// higher) or detectable fluid governs. Toxic and phase fields are written only when a
        /// fluid itself changes, into that fluid's own set of fields. The shared physical property
        /// fields are written only for the representative fluid or the governing one.
        /// </summary>
        public static void OnFluidChanged(DataRecord record, DataField field)
        {
            object obj = null;
            bool inclToxAtts = true; // whether to include set the toxic fraction, toxic weight; 
            bool calcFluidType = true; // whether to include set the fluid state; 
            object rep1 = record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet1)).Value;
            object rep2 = record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet2)).Value;

            if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepresentativeFlu)).Key)
            {
                obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepresentativeFlu)).Value;
            }
            else if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.CritFluid)).Key)
            {
                obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.CritFluid)).Value;
                // The critical fluid writes the shared properties only when pressure 1 exceeds
                // pressure 2. With 80 and 60 they are written; with 60 and 80 they are skipped.
                if (CDbl(rep1) <= CDbl(rep2))
                {
                    calcFluidType = false;
                }
            }
            else if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.DetectableFluid)).Key)
            {
                obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.DetectableFluid)).Value;
                if (CDbl(rep1) > CDbl(rep2))
                {
                    calcFluidType = false;
                }
            }
            else
            {
                inclToxAtts = false;
                if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet1)).Key ||
                    field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.PressForDet2)).Key)
                {
                    if (CDbl(rep1) > CDbl(rep2))
                    {
                        obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.CritFluid)).Value;
                    }
                    else
                    {
                        obj = record.Fields.FindItem(EnumToFieldID(RBIInputNames.DetectableFluid)).Value;
                    }
                }
                else
                {
                    return;
                }
            }

            if (obj != null && obj != DBNull.Value)
            {
                CCritical c = new CCritical();
                object[] results = c.SetFluidAttributes(record.ApplicationUser, obj.ToString());

                if (inclToxAtts)
                {
                    object key1, key2, key3, key4, key5;
                    if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.RepresentativeFlu)).Key)
                    {
                        key1 = RBIInputNames.MWF;
                        key2 = RBIOutputNames.FlowPhase;
                        key3 = RBIInputNames.ToxicFluid;
                        key4 = RBIInputNames.RepFluidCrit;
                        key5 = RBIInputNames.RepToxicWeight;
                    }
                    else if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.CritFluid)).Key)
                    {
                        key1 = RBIInputNames.CMWF;
                        key2 = RBIInputNames.CFLOW_PHASE;
                        key3 = RBIInputNames.CxicFluid;
                        key4 = RBIInputNames.RepFluidDet1;
                        key5 = RBIInputNames.CxicWeight;
                    }
                    else if (field.Key == record.Fields.FindItem(EnumToFieldID(RBIInputNames.DetectableFluid)).Key)
                    {
                        key1 = RBIInputNames.DMWF;
                        key2 = RBIInputNames.DFLOW_PHASE;
                        key3 = RBIInputNames.DxicFluid;
                        key4 = RBIInputNames.RepFluidDet2;
                        key5 = RBIInputNames.DxicWeight;
                    }
                    else
                    {
                        return;
                    }

                    record.Fields.FindItem(EnumToFieldID(key1)).BaseValue = results[(int)RBIInputNames.MWF];
                    if ((string)results[(int)RBIInputNames.MWF] == TOXIC)
                    {
                        record.Fields.FindItem(EnumToFieldID(key3)).BaseValue = false;
                        record.Fields.FindItem(EnumToFieldID(key4)).BaseValue = null;
                        record.Fields.FindItem(EnumToFieldID(key5)).BaseValue = null;
                    }

                    Beldavia.Core.SystemCodes.SystemCodeReader reader = Beldavia.Core.SystemCodes.SystemCodeReader.CreateInstance(record.ApplicationUser);
                    Beldavia.Core.SystemCodes.SystemCodeCollection collection;

                    // Above 100 in the vapour-pressure slot the phase field gets the LIQUID code,
                    // otherwise GAS. The code is found by value in the FLUID TYPES table, and when
                    // nothing matches the field is left as it is. The cast needs a double in that
                    // slot.
                    if ((double)results[(int)RBIInputNames.VapPress] > 100)
                    {
                        collection = reader.Tables["FLUID TYPES"].Codes.Find(Beldavia.Core.SystemCodes.DataClasses.SystemCodeProperty.Value, "LIQUID", true);

                        if (collection.Count > 0)
                        {
                            record.Fields.FindItem(EnumToFieldID(key2)).BaseValue = collection[0].Value;
                        }
                    }
                    else
                    {
                        collection = reader.Tables["FLUID TYPES"].Codes.Find(Beldavia.Core.SystemCodes.DataClasses.SystemCodeProperty.Value, "GAS", true);

                        if (collection.Count > 0)
                        {
                            record.Fields.FindItem(EnumToFieldID(key2)).BaseValue = collection[0].Value;
                        }
                    }
                }

                if (calcFluidType)
                {
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.MolWtT)).BaseValue = results[(int)RBIInputNames.MolWtT];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.VapPress)).BaseValue = results[(int)RBIInputNames.VapPress];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.SPECIFIC_GRAVITY_LIQUID)).BaseValue = results[(int)RBIInputNames.SPECIFIC_GRAVITY_LIQUID];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.VaporPressure)).BaseValue = results[(int)RBIInputNames.VaporPressure];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.BuoyancyC)).BaseValue = results[(int)RBIInputNames.BuoyancyC];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.VAPOR_HEAT_CAPACITY_RATIO)).BaseValue = results[(int)RBIInputNames.VAPOR_HEAT_CAPACITY_RATIO];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.ENDING_CAUSTIC_PERCENT_POINT)).BaseValue = results[(int)RBIInputNames.ENDING_CAUSTIC_PERCENT_POINT];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.BOILING_POINT)).BaseValue = results[(int)RBIInputNames.BOILING_POINT];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.FLASH_POINT)).BaseValue = results[(int)RBIInputNames.FLASH_POINT];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.AUTO_IGNITION_TEMPERATURE)).BaseValue = results[(int)RBIInputNames.AUTO_IGNITION_TEMPERATURE];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.POLAR_INDEX_POLAR_REGION_INDICATOR)).BaseValue = results[(int)RBIInputNames.POLAR_INDEX_POLAR_REGION_INDICATOR];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.LOWER_FLAMMABILITY_DISTANCE)).BaseValue = results[(int)RBIInputNames.LOWER_FLAMMABILITY_DISTANCE];
                    record.Fields.FindItem(EnumToFieldID(RBIInputNames.LOWER_BURNING_FLAME_LENGTH)).BaseValue = results[(int)RBIInputNames.LOWER_BURNING_FLAME_LENGTH];
                }
            }
        }

        /// <summary>
        /// Fills the pick list with the distinct, sorted values of column 0 from rows whose fluid
        /// type is Toxic.
        /// </summary>
        public static void Toxics(ApplicationUser user, DynamicPickList list)
        {
            ReferenceTable table = ReferenceTable.CreateInstance(user, SupportedReferenceTables.RepresentativeFluid);
            DataRow[] drs = table.Select(new object[] { (int)RepresentativeFluidTable.FluidType }, new object[] { TOXIC });
            ArrayList distinctValues = GetDistinctValues(drs, 0);

            foreach (string val in distinctValues)
            {
                list.Add(val);
            }
        }

        /// <summary>
        /// Selects representative-fluid rows using the field's value alone and tests whether the
        /// first row's type is exactly 'Toxic'. DBNull, no matching row or a type that is not a
        /// string gives false.
        /// </summary>
        public static bool IsToxic(ApplicationUser user, DataRecord record, DataField field)
        {
            object value = record.Fields.FindItem(field.Key).Value;
            if (value is DBNull)
            {
                return false;
            }

            ReferenceTable table = ReferenceTable.CreateInstance(user, SupportedReferenceTables.RepresentativeFluid);
            DataRow[] drs = table.Select(new object[] { value.ToString() });

            if (drs.Length < 1)
            {
                return false;
            }

            if (!typeof(string).IsAssignableFrom(drs[0][(int)RepresentativeFluidTable.FluidType].GetType()))
            {
                return false;
            }

            return (string)drs[0][(int)RepresentativeFluidTable.FluidType] == TOXIC;
        }

        /// <summary>
        /// Sets the stress from the table the record names. No operating temperature clears it, and
        /// empty table text gives 0. 'Tanks' matches code, grade and temperature exactly and reads
        /// column 4, or 0 when no row matches. Other tables need a construction code and a double
        /// temperature. DBNull texts become empty strings first.
        /// </summary>
        public static void SetStandardStress(ApplicationUser user, DataRecord record)
        {
            object matCode = record.Fields.FindItem("MI_CRITANAL_CONST_CODE_C").Value;
            object designStressTable = record.Fields.FindItem("MI_MRBIANAL_STRESS_TABLE_C").Value;

            object materialCode = record.Fields.FindItem(EnumToFieldID(RBIInputNames.MaterialCode)).Value;

            object matGrade = record.Fields.FindItem(EnumToFieldID(RBIInputNames.MaterialGrade)).Value;

            object designTempTank = record.Fields.FindItem(EnumToFieldID(RBIInputNames.DesignTemperatureTank)).Value;

            object opTemp = record.Fields.FindItem(EnumToFieldID(RBIInputNames.OpMetalProcTemp)).Value;

            DataField stressField = record.Fields.FindItem(EnumToFieldID(RBIInputNames.Stress));

            if (matCode is DBNull)
            {
                matCode = string.Empty;
            }

            if (materialCode is DBNull)
            {
                materialCode = string.Empty;
            }

            if (matGrade is DBNull)
            {
                matGrade = string.Empty;
            }

            if (designTempTank is DBNull)
            {
                designTempTank = string.Empty;
            }

            if (designStressTable is DBNull)
            {
                designStressTable = string.Empty;
            }

            if (opTemp is DBNull)
            {
                stressField.Value = null;
                return;
            }

            string mat = matCode.ToString();
            string stressTable = designStressTable.ToString();


            ReferenceTable refTable = GetReferenceTable(user, stressTable);

            if (refTable == null)
            {
                stressField.Value = 0;
                return;
            }

            // Only table text exactly equal to 'Tanks' takes the row-matching path, and that path
            // writes BaseValue while the others write Value.
            if (stressTable == "Tanks")
            {
                DataRow[] drs = refTable.Select(new object[] { (int)DesignStressTankTable.MaterialCode, (int)DesignStressTankTable.MaterialGrade, (int)DesignStressTankTable.DesignTemperature }, new object[] { materialCode, matGrade, opTemp });
                if (drs.Length == 0)
                {
                    stressField.BaseValue = 0;
                    return;
                }

                stressField.BaseValue = drs[0][(int)(DesignStressTankTable.Value)];
                return;
            }

            if (matCode.ToString() == string.Empty)
            {
                stressField.Value = 0;
                return;
            }

            if (!typeof(double).IsAssignableFrom(opTemp.GetType()))
            {
                throw new ArgumentException();
            }
            stressField.Value = refTable.GetPhysicalStress(mat, (string)materialCode, (string)matGrade, designTempTank.ToString(), (double)opTemp);
        }

        /// <summary>
        /// Lists the distinct, sorted grades (column 1) for the chosen material code (column 0),
        /// taken from the table named by the construction code. The list stays empty when either
        /// value is DBNull.
        /// </summary>
        public static void SetMaterialGrade(ApplicationUser user, DataRecord record, DynamicPickList pickList)
        {
            object code = record.Fields.FindItem("MI_CRITANAL_CONST_CODE_C").Value;
            object materialCode = record.Fields.FindItem(EnumToFieldID(RBIInputNames.MaterialCode)).Value;

            // if no updated material code, return empty pick list.
            if (code is DBNull || materialCode is DBNull)
            {
                return;
            }

            ReferenceTable table = GetReferenceTable(user, code.ToString());
            DataRow[] drs = table.Select(new object[] { (int)DesignStressTable.MaterialCode }, new object[] { materialCode.ToString() });
            ArrayList distValues = GetDistinctValues(drs, (int)DesignStressTable.MaterialGrade);
            for (int i = 0; i < distValues.Count; i++)
            {
                pickList.Add(distValues[i]);
            }

        }

        /// <summary>
        /// Collects one column's values as Hashtable keys so duplicates collapse, drops DBNull and
        /// sorts the rest. Sort needs values that compare with each other, so mixed types throw.
        /// Example: 'B', 'A', 'B', DBNull give A, B.
        /// </summary>
        private static ArrayList GetDistinctValues(DataRow[] drs, int index)
        {
            // to get distinct value
            Hashtable ht = new Hashtable();

            for (int i = 0; i < drs.Length; i++)
            {
                ht[drs[i][index]] = drs[i][index];
            }


            // to convert the keys into array list
            ArrayList mats = new ArrayList();
            foreach (DictionaryEntry entry in ht)
            {
                if (entry.Value != DBNull.Value)
                {
                    mats.Add(entry.Value);
                }
            }

            // sort the array
            mats.Sort();

            return mats;
        }

        public static void EquipmentTypes(ApplicationUser user, DynamicPickList list)
        {
            // index starts from zero
            ConstructPickList(user, list, SupportedReferenceTables.EquipmentType, 0);
        }

        public static void InsulationTypes(ApplicationUser user, DynamicPickList list)
        {
            ConstructPickList(user, list, SupportedReferenceTables.InsulationType, 0);
        }

        public static void FailureMechanisms(ApplicationUser user, DynamicPickList list)
        {
            ConstructPickList(user, list, SupportedReferenceTables.OtherFailureMechanism, 0);
        }

        public static void RepresentativeFluids(ApplicationUser user, DynamicPickList list)
        {
            ConstructPickList(user, list, SupportedReferenceTables.RepresentativeFluid, 0);
        }

        /// <summary>
        /// Takes every row of the reference table and lists the distinct values of one column. The
        /// foreach cast needs those values to be strings.
        /// </summary>
        private static void ConstructPickList(ApplicationUser user, DynamicPickList list, SupportedReferenceTables table, int index)
        {
            // table index starts from zero
            ReferenceTable refer = ReferenceTable.CreateInstance(user, table);

            DataRow[] drs = refer.Select();

            ArrayList distinctValues = GetDistinctValues(drs, index);

            foreach (string val in distinctValues)
            {
                list.Add(val);
            }
        }

        /// <summary>
        /// Copies equipment-type attributes from the lookup into the fields in
        /// Consts.AllEquipmentAttributes. It then fills the piping attribute fields for piping
        /// types and clears them for every other type. DBNull equipment type does nothing.
        /// </summary>
        public static void EquipmentTypeHasBeenSet(ApplicationUser user, DataRecord record)
        {
            object equipType = record.Fields.FindItem(EnumToFieldID(RBIInputNames.TypeOfEquipment)).Value;

            if (equipType is DBNull)
            {
                return;
            }

            CCritical c = new CCritical();
            object[] mat = c.SetEquipmentTypeAttributes(record.ApplicationUser, equipType.ToString());

            for (int i = 0; i < Consts.AllEquipmentAttributes.Length; i++)
            {
                record.Fields.FindItem(EnumToFieldID(Consts.AllEquipmentAttributes[i])).BaseValue = mat[(int)Consts.AllEquipmentAttributes[i]];
            }

            // The text is matched with IndexOf(...) > -1, so "pip" anywhere in the type name,
            // including the very start, is counted as piping.
            if (equipType.ToString().ToLowerInvariant().IndexOf("pip") > -1)
            {
                for (int i = 0; i < Consts.PipingEquipmentAttributes.Length; i++)
                {
                    record.Fields.FindItem(EnumToFieldID(Consts.PipingEquipmentAttributes[i])).BaseValue = mat[(int)Consts.PipingEquipmentAttributes[i]];
                }
            }
            else
            {
                for (int i = 0; i < Consts.PipingEquipmentAttributes.Length; i++)
                {
                    record.Fields.FindItem(EnumToFieldID(Consts.PipingEquipmentAttributes[i])).BaseValue = null;
                }
            }
        }

        /// <summary>
        /// Picks the stress table by case-sensitive substring, testing Pressure Vessels, then
        /// Piping, then Tanks. Null or empty text gives null, and text matching none of them
        /// throws. 'Piping Tanks', for example, resolves to piping.
        /// </summary>
        public static ReferenceTable GetReferenceTable(ApplicationUser user, string stressTable)
        {
            if (stressTable == null || stressTable == string.Empty)
            {
                return null;
            }

            SupportedReferenceTables table;
            if (stressTable.Contains("Pressure Vessels"))
            {
                table = SupportedReferenceTables.DesignStressVessels;
            }
            else if (stressTable.Contains("Piping"))
            {
                table = SupportedReferenceTables.DesignStressPiping;
            }
            else if (stressTable.Contains("Tanks"))
            {
                table = SupportedReferenceTables.DesignStressTanks;
            }
            else
            {
                throw new BeldaviaException(Strings.Retrieve(Resources.InvalidDesignCode, new object[] { stressTable }));
            }

            return ReferenceTable.CreateInstance(user, table);
        }

        /// <summary>
        /// Lists the distinct, sorted values of column 0 from every row of the table named by the
        /// construction code. Nothing is listed when that code is DBNull.
        /// </summary>
        public static void SetMaterialCode(ApplicationUser user, DataRecord record, DynamicPickList pickList)
        {
            object stressTable = record.Fields.FindItem("MI_CRITANAL_CONST_CODE_C").Value;

            if (stressTable is DBNull)
            {
                return;
            }

            ReferenceTable refTable = GetReferenceTable(user, stressTable.ToString());
            if (refTable == null)
            {
                return;
            }

            DataRow[] drs = refTable.Select(null);
            ArrayList matCodes = GetDistinctValues(drs, 0);
            for (int i = 0; i < matCodes.Count; i++)
            {
                pickList.Add(matCodes[i]);
            }
        }

        /// <summary>
        /// Runs only when the entity has just become driving risk, meaning it is true now and was
        /// false when saved. It clears and saves the flag on every other analysis of the same
        /// equipment, which leaves this entity as the only flagged one among them.
        /// </summary>
        public static void CleanUpOtherDrivingRisk(ApplicationUser user, Entity entity)
        {
            if ((bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value == false ||
                (bool)entity.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).OriginalValue == true)
            {
                return;
            }

            RelationshipCollection relationships = GetAllRelationshipsRelatedToTheEquipmentThatIsRelatedToTheAnalysis(entity);

            if (relationships == null)
            {
                return;
            }

            foreach (Relationship r in relationships)
            {
                Entity e = r.Successor;
                if (e.Key != entity.Key && (bool)e.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value == true)
                {
                    e.Fields.FindItem(EnumToFieldID(RBIInputNames.IsDrivingRisk)).Value = false;
                    e.Update(UpdateMode.Normal);
                }
            }
        }

        /// <summary>
        /// Successor analyses of the entity's equipment through the equipment relationship family.
        /// Returns null when no equipment is linked.
        /// </summary>
        private static RelationshipCollection GetAllRelationshipsRelatedToTheEquipmentThatIsRelatedToTheAnalysis(Entity entity)
        {
            Entity equip = GetEquipmentThatIsRelatedToTheAnalysis(entity);
            if (equip != null)
            {
                equip.LoadSuccessorRelationships(true);
                return equip.Relationships.Find(RelationshipProperty.FamilyID, HAS_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID, true);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The first predecessor through the equipment relationship family. When there are several,
        /// only the first is used; when there is none, the result is null.
        /// </summary>
        private static Entity GetEquipmentThatIsRelatedToTheAnalysis(Entity entity)
        {
            entity.LoadPredecessorRelationships(true);
            RelationshipCollection relationships = entity.Relationships.Find(RelationshipProperty.FamilyID, HAS_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID, true);

            if (relationships != null && relationships.Count > 0)
            {
                return relationships[0].Predecessor;
            }
            
            return null;
        }

        #region Datasheet Display & Record Deletion
        // the hash tables are used to memorize the dictionary sections of each datasheet form.
        // if a field is not within these dictionaries, they will be turned to disabled.
        private static Hashtable pvpFields = null;
        private static Hashtable tbmFields = null;
        private static Hashtable bdlFields = null;
        private static Hashtable othFields = null;

        /// <summary>
        /// Rebuilds all four tables from one datasheet, keyed by field key. The section caption
        /// decides the table, and a field placed in two sections is entered in both. The tables are
        /// static, so the datasheet set up last governs IsDisabled for every record.
        /// </summary>
        private static void SetupFieldHashtables(Datasheet dsht)
        {
            CalculatorForm.pvpFields = new Hashtable();
            CalculatorForm.tbmFields = new Hashtable();
            CalculatorForm.bdlFields = new Hashtable();
            CalculatorForm.othFields = new Hashtable();

            foreach (Section section in dsht.Sections)
            {
                if (section.Caption == CalculatorForm.pvpSectionName)
                {
                    AppendToAHashtable(CalculatorForm.pvpFields, section);
                }
                else if (section.Caption == CalculatorForm.tbmSectionName)
                {
                    AppendToAHashtable(CalculatorForm.tbmFields, section);
                }
                else if (section.Caption == CalculatorForm.bdlSectionName)
                {
                    AppendToAHashtable(CalculatorForm.bdlFields, section);
                }
                else
                {
                    AppendToAHashtable(CalculatorForm.othFields, section);
                }
            }
        }

        /// <summary>
        /// Marks every field placed in a cell of the section and skips empty cells. The stored
        /// value is only a marker; only the key is tested.
        /// </summary>
        private static void AppendToAHashtable(Hashtable fields, Section section)
        {
            for (int r = 0; r < section.Rows.Count; r++)
            {
                for (int c = 0; c < section.Columns.Count; c++)
                {
                    SectionCell cell = section[r, c];

                    if (cell != null && cell.Field != null)
                    {
                        fields[cell.Field.Key] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// The event date is editable only on Future records. Any other field is disabled only when
        /// it belongs to another equipment type's sections and not to its own or the shared ones.
        /// For a tank bottom, a field only in the piping section is disabled, and one also in the
        /// tank bottom section stays enabled. Fields in no table stay enabled.
        /// </summary>
        public static bool IsDisabled(DataRecord record, DataField field)
        {
            // check calculated analysis date for future risk analysis.
            if (field.Key == record.Fields.FindItem(EnumToFieldID(RBICommons.EventDate)).Key)
            {
                return GetEventType(record) != EventType.FutureRisk;
            }

            if (CalculatorForm.pvpFields == null ||
                CalculatorForm.tbmFields == null ||
                CalculatorForm.bdlFields == null ||
                CalculatorForm.othFields == null)
            {
                // When DisplayRecord has not built the tables, they are built from the record's
                // own datasheet. If that datasheet cannot be found, every field stays enabled.
                if (record.DatasheetID != null)
                {
                    RenderingInfoReader reader = new RenderingInfoReader(record.ApplicationUser, record.Family);

                    Datasheet dsht = reader.Datasheets[record.DatasheetID];

                    if (dsht != null)
                    {
                        SetupFieldHashtables(dsht);
                    }
                }
            }

            // in case still null;
            if (CalculatorForm.pvpFields == null ||
                CalculatorForm.tbmFields == null ||
                CalculatorForm.bdlFields == null ||
                CalculatorForm.othFields == null)
            {
                return false;
            }

            // if the dictionary doesn't contain a field
            // then disable it by returning true
            EquipmentType et = GetEquipmentType(record);
            if (et == EquipmentType.PressureVesselPiping &&
                !CalculatorForm.pvpFields.ContainsKey(field.Key) &&
                !CalculatorForm.othFields.ContainsKey(field.Key) &&
                (CalculatorForm.tbmFields.ContainsKey(field.Key) ||
                CalculatorForm.bdlFields.ContainsKey(field.Key)))
            {
                return true;
            }

            if (et == EquipmentType.TankBottom &&
                !CalculatorForm.tbmFields.ContainsKey(field.Key) &&
                !CalculatorForm.othFields.ContainsKey(field.Key) &&
                (CalculatorForm.bdlFields.ContainsKey(field.Key) ||
                CalculatorForm.pvpFields.ContainsKey(field.Key)))
            {
                return true;
            }

            if (et == EquipmentType.TubeBundle &&
                !CalculatorForm.bdlFields.ContainsKey(field.Key) &&
                !CalculatorForm.othFields.ContainsKey(field.Key) &&
                (CalculatorForm.pvpFields.ContainsKey(field.Key) ||
                CalculatorForm.tbmFields.ContainsKey(field.Key)))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Calculation Event Handlers

        /// <summary>
        /// A DBNull value, or a value that is not a string, counts as piping.
        /// </summary>
        private static EquipmentType GetEquipmentType(DataRecord record)
        {
            object o = record.Fields.FindItem(EnumToFieldID(RBIInputNames.TypeOfEquipment)).Value;
            if (o is DBNull)
            {
                return EquipmentType.PressureVesselPiping;
            }

            if (typeof(string).IsAssignableFrom(o.GetType()))
            {
                return GetEquipmentType((string)o);
            }
            else
            {
                return EquipmentType.PressureVesselPiping;
            }
        }
        #endregion

        public static bool IsFutureRisk(DataRecord record)
        {
            if (GetEventType(record) == EventType.FutureRisk)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the parent events (analysis type null or empty) that share an analysis ID with any
        /// of the given records. Passing a child, its parent or both yields that parent once.
        /// Returns null when nothing matches. The keys are written into the SQL as a comma list, so
        /// the array must not be empty.
        /// </summary>
        public static long[] GetParentEventKeys(ApplicationUser user, long[] entityKeys)
        {
            string filter = string.Empty;
            for (int i = 0; i < entityKeys.Length; i++)
            {
                if (i != 0)
                {
                    filter += ", ";
                }
                filter += entityKeys[i].ToString();
            }

            string cmdDS = "SELECT [MI_MRBIANAL].ENTY_KEY, [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] " +
                "FROM [MI_MRBIANAL] WHERE (" +
                "([MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] IS NULL OR [MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] = '') " +
                " AND [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] IN (SELECT [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] " +
                "FROM [MI_MRBIANAL] WHERE [MI_MRBIANAL].ENTY_KEY IN (" + filter + ")))";
            Rowset rs = CreateNewFrom.GetRowset(user, cmdDS, null);

            if (rs.Rows.Count == 0)
            {
                return null;
            }

            long[] parentEventKeys = new long[rs.Rows.Count];
            for (int i = 0; i < rs.Rows.Count; i++)
            {
                parentEventKeys[i] = Convert.ToInt64(rs.Rows[i][0]);
            }

            return parentEventKeys;
        }

        /// <summary>
        /// Same query with the opposite condition: records with a non-empty analysis type sharing
        /// an analysis ID with the given keys. Returns null when none match.
        /// </summary>
        public static long[] GetAllChildrenEventKeys(ApplicationUser user, long[] parentKeys)
        {
            string filter = string.Empty;
            for (int i = 0; i < parentKeys.Length; i++)
            {
                if (i != 0)
                {
                    filter += ", ";
                }
                filter += parentKeys[i].ToString();
            }

            string cmdDS = "SELECT [MI_MRBIANAL].ENTY_KEY, [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] " +
                "FROM [MI_MRBIANAL] WHERE (" +
                "([MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] IS NOT NULL AND [MI_MRBIANAL].[MI_CRITANAL_ANAL_TYPE_C] != '') " +
                " AND [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] IN (SELECT [MI_MRBIANAL].[MI_AN_ANALY_ID_CHR] " +
                "FROM [MI_MRBIANAL] WHERE [MI_MRBIANAL].ENTY_KEY IN (" + filter + ")))";
            Rowset rs = CreateNewFrom.GetRowset(user, cmdDS, null);

            if (rs.Rows.Count == 0)
            {
                return null;
            }

            long[] allChildAnalysisKeys = new long[rs.Rows.Count];
            for (int i = 0; i < rs.Rows.Count; i++)
            {
                allChildAnalysisKeys[i] = Convert.ToInt64(rs.Rows[i][0]);
            }

            return allChildAnalysisKeys;
        }

        /// <summary>
        /// raise an exception if the event has derivatives
        /// </summary>
        /// <param name="entity"></param>
        public static void ValidateHasChildEvent(Entity entity)
        {
            // Only parent events are checked, so a child passes. The child relationship is looked
            // up with the analysis family on both ends, and the check is skipped when no such
            // relationship is defined.
            if (GetEventType(entity) == EventType.RBI)
            {
                // find if any relationship is defined with RBI Criticality Analysis as the families involved.
                RelationshipDefinition relationshipDef = GetRelationshipDefinition(entity.Family, entity.Family, HAS_CHILE_RBI_CRITICALITY_ANALYSIS_RELATIONSHIP_FAMILY_ID);

                if (relationshipDef != null)
                {
                    entity.LoadRelationships(relationshipDef);
                    RelationshipCollection children = entity.Relationships.Find(RelationshipProperty.DefinitionKey, relationshipDef.Key, true);

                    if (children.Count > 0)
                    {
                        throw new BeldaviaException(Strings.Retrieve(Resources.HasChildAndCantBeDeleted));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the estimated minimum thickness factor. With the override flag true it takes the
        /// manual value. Otherwise, when both computed factors are doubles, it takes the larger one
        /// (the second when they are equal); else the one that is not DBNull; else null. A flag
        /// that is not a bool changes nothing. Example: 1.2 and 0.9 give 1.2, and DBNull and 0.9
        /// give 0.9.
        /// </summary>
        public static void OnFactorsOfEstimatedMinimunThicknessChanged(DataRecord record)
        {
            object fIEMT = record.Fields.FindItem(EnumToFieldID(RBIInputNames.RiskMaterial)).Value;
            object ACAFEMT = record.Fields.FindItem(EnumToFieldID(RBIOutputNames.CorrAnAFactorEstMinThickness)).Value;
            object manualFactorOpt = record.Fields.FindItem(EnumToFieldID(RBIInputNames.IsOverrideFactors)).Value;
            object manualFactorValue = record.Fields.FindItem(EnumToFieldID(RBIInputNames.FactorsOfEstimatedMinUserOvrRide)).Value;
            DataField target = record.Fields.FindItem(EnumToFieldID(RBIOutputNames.FactorEstimatedMinimumThickness));

            if (!typeof(bool).IsAssignableFrom(manualFactorOpt.GetType()))
            {
                return;
            }

            if ((bool)manualFactorOpt)
            {
                target.Value = manualFactorValue;
                return;
            }


            if (CanCastToDouble(new object[] { fIEMT, ACAFEMT }))
            {
                if ((double)fIEMT > (double)ACAFEMT)
                {
                    target.Value = fIEMT;
                    return;
                }
                else
                {
                    target.Value = ACAFEMT;
                    return;
                }
            }

            if (ACAFEMT is DBNull)
            {
                target.Value = fIEMT;
                return;
            }

            if (fIEMT is DBNull)
            {
                target.Value = ACAFEMT;
                return;
            }

            // some of them are null or not double
            target.Value = null;
        }

    }
}
