/*
 * A two-page wizard that builds one recommendation for a chosen degradation mechanism of an RBI
 * analysis. The constructor fills the combo on the first page with the analysis's mechanisms and
 * puts a datasheet control on the second page. When the selection moves to the second page with a
 * mechanism chosen, a new recommendation entity is created, filled from the asset, component and
 * analysis, and bound to a datasheet. Finish attaches that recommendation to the analysis, the
 * asset and each mechanism whose text matches, then calls Update on its entity.
 */
using System;
using System.Windows.Forms;
using Beldavia.Common.Controls.UI;
using Beldavia.RBI.Common;
using Beldavia.RBI.Client.Properties;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Preferences;
using Beldavia.Registry.Datasheet.UI;
using Beldavia.Core.RenderingInfo.Reader;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.RBI.Client
{
  public partial class CreateRecommendationWizard : BeldaviaWelcomingWizard
  {

    #region Constants

    private const int DM_PAGE = 1;
    private const int DATASHEET_PAGE= 2;
    #endregion

    #region Member Variables

    private Asset _asset;
    private RBIComponent _component;
    private Analysis _rbiAnalysis;
    private Recommendation _recommendation;
    private DatasheetControl _dataSheetControl;

    #endregion

    #region Constructor

    public CreateRecommendationWizard(Asset asset, RBIComponent component, Analysis rbiAnalysis)      
    {
      InitializeComponent();
      

      // The datasheet control is built in code rather than by the designer, docked to fill panel2,
      // and shows only the validation button on its toolbar.
      _dataSheetControl = new DatasheetControl();
      panel2.Controls.Add(_dataSheetControl);
      _dataSheetControl.Dock = DockStyle.Fill;
      _dataSheetControl.DatasheetGridOptions.AutoWidth = true;
      _dataSheetControl.VisibleToolbarItems = Beldavia.Registry.Datasheet.UI.DatasheetToolbarItems.ValidationButton;

      // The asset must be non-null here, because its user backs the wizard's preferences.
      this.PreferenceManager = new PreferenceManager(asset.Entity.ApplicationUser);
      _asset = asset;
      _component = component;
      _rbiAnalysis = rbiAnalysis;
      SetTextFields();
      PopulateDegMechs();
    }


    #endregion

    #region Private Methods

    private void SetTextFields()
    {
      this.welcomeDescriptionLabel.Text = Resources.RECOMM_WELCOME_DESCRIPTION;
    }

    private void PopulateDegMechs()
    {
      // Items are added as ToString text in collection order. Finish later finds mechanisms by
      // this text, not by index.
      _rbiAnalysis.LoadDegradationMechanisms();

      for (int i = 0; i < _rbiAnalysis.DegradationMechanisms.Count; i++)
      {
        DegMechCombo.Items.Add(_rbiAnalysis.DegradationMechanisms[i].DegradationMech.ToString());
      }
    }

    private void InitDatasheetControl()
    {
      // Each call creates a fresh entity and replaces the one held in _recommendation. Going back
      // and forward therefore drops earlier datasheet edits.
      _recommendation = EntityWrapper.CreateNew<Recommendation>(_rbiAnalysis.Entity.Session, "MI_RBIRECOM");


      _recommendation.AssociatedReference = _rbiAnalysis.AnalysisID;
      _recommendation.Status = "CREATED";  
      _recommendation.RecommendationMethodology = "Criticality Calculator";
      _recommendation.RBIComponent = _component.ComponentDescription;
      _recommendation.DamageMechanism = (string)DegMechCombo.SelectedItem;
      _recommendation.FunctionalLocationID = _rbiAnalysis.EquipmentID;
      _recommendation.AnalysisID = _rbiAnalysis.AnalysisID;
      _recommendation.AssetID = _asset.Entity.ID;
      // For example, component "C1" and selected mechanism "M" give the headline "RBI-C1-M".
      _recommendation.RecommendationHeadline = "RBI-" + _rbiAnalysis.Component + "-" + (string)DegMechCombo.SelectedItem;

      //datasheet for recommendation with isdefault
      Datasheet datasheet = getDatasheet(_rbiAnalysis.Entity.Session.User, _recommendation.Entity.Family.ID);

      // The datasheet is null when the recommendation's family has no datasheets.
      _dataSheetControl.Initialize(datasheet, _recommendation.Entity);

    }

    /// <summary>
    /// A datasheet is chosen in this order: null if the family has none; the name in the user's
    /// "Datasheet Selection" preference, used only when exactly one such preference exists and it
    /// matches; else the first one flagged IsDefault; else the first one in the collection.
    /// </summary>
    private Datasheet getDatasheet(ApplicationUser user, string familyID)
    {
      RenderingInfoReader renderingInfoReader = new RenderingInfoReader(user);

      Beldavia.Core.RenderingInfo.Reader.DatasheetCollection datasheets = renderingInfoReader.Datasheets.
        Find(Beldavia.Core.RenderingInfo.DataClasses.DatasheetProperty.Family, familyID, true);

      if (datasheets == null || datasheets.Count <= 0)
      {
        return null;
      }

      PreferenceManager preferenceManager = new PreferenceManager(user);
      PreferenceCollection prefs = preferenceManager.GetPreferences("Datasheet Selection", familyID);

      if (prefs.Count == 1)
      {
        Beldavia.Core.RenderingInfo.Reader.DatasheetCollection preferred = datasheets.Find(
          Beldavia.Core.RenderingInfo.DataClasses.DatasheetProperty.Name,
          prefs[0].Value, true);

        if (preferred != null && preferred.Count > 0)
        {
          return preferred[0];
        }
      }

      for (int i = 0; i < datasheets.Count; i++)
      {
        if (datasheets[i].IsDefault)
        {
          return datasheets[i];
        }
      }

      return datasheets[0];
    }

    #endregion

    #region Event handlers

    private void Wizard_FinishButtonClick(Object sender, System.EventArgs e)
    {
      MetadataReader mdr = MetadataReader.CreateInstance(_rbiAnalysis.Entity.ApplicationUser);
      Cursor lastCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      _rbiAnalysis.Recommendations.Add(this._recommendation);
      _asset.Recommendations.Add(this._recommendation);

      // Matching is by text, so every mechanism whose text equals the recommendation's
      // DamageMechanism receives it, duplicates included.
      for (int i = 0; i < _rbiAnalysis.DegradationMechanisms.Count; i++)
      {
        if (_rbiAnalysis.DegradationMechanisms[i].DegradationMech.ToString() == _recommendation.DamageMechanism)
        {
          _rbiAnalysis.DegradationMechanisms[i].Recommendations.Add(_recommendation); 
        }
      }

      // Update runs after all the collection links are made, and the previous cursor is then put
      // back.
      _recommendation.Entity.Update();

      Cursor.Current = lastCursor;
    }

    public BeldaviaTypeAheadCombo pDegMechCombo
    {
      get { return DegMechCombo; }
    }

    /// <summary>
    /// The designer disables Next on this page, so it stays disabled until an item is picked. It is
    /// disabled again if the index drops back to -1.
    /// </summary>
    private void DegMechCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (DegMechCombo.SelectedIndex >= 0)
      {
        wizardDegMechPage1.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.True;
      }
      else
      {
        wizardDegMechPage1.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.False;
      }
    }

    private void showHelp()
    {
      string chmName = "ClientMaster.chm";

      // The help file is looked up by a relative path and downloaded only when it is missing
      // there.
      if (!System.IO.File.Exists(chmName))
      {
        Beldavia.Registry.Framework.BeldaviaApplicationContext.Current.DownloadFile(chmName);
      }

      Help.ShowHelp(this, "ClientMaster.chm", HelpNavigator.Topic, "RBI.chm::/Creating_RBI_Recommendations_Manually.htm");
    }



    private void Wizard_HelpButtonClick(object sender, EventArgs e)
    {
      showHelp();
    }

    /// <summary>
    /// e.Page is the target page. The selected-index check stops a recommendation from being built
    /// with no damage mechanism.
    /// </summary>
    private void Wizard_SelectionChanging(object sender, ActiproSoftware.Wizard.WizardPageCancelEventArgs e)
    {
      //When the transition is from the dMechPage the initialize the recommendation
      if (e.Page == wizardDSPage2 && DegMechCombo.SelectedIndex >= 0)
      {
        InitDatasheetControl();
        
      }
    }

    private void Wizard_SelectionChanged(object sender, EventArgs e)
    {
      // Coming back to the first page turns Next on again while a mechanism is still selected,
      // because the page's designer default is disabled.
      if (this.Wizard.SelectedPage == wizardDegMechPage1 && DegMechCombo.SelectedIndex >= 0)
      {
        wizardDegMechPage1.NextButtonEnabled = ActiproSoftware.Wizard.WizardButtonEnabledDefault.True;
      }
    }

    #endregion

  }
}
