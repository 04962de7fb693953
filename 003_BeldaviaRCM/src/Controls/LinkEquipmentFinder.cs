/*
 * Wraps a single-select FinderDialog for picking equipment records, limited to the families linked
 * to the equipment family through one relationship family. The constructor configures the dialog
 * and counts those families. Show opens the dialog modally only when at least one such family
 * exists, and shows an information message otherwise. After Show returns, callers read
 * DialogResult and SelectedRecords, which pass straight through to the dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Beldavia.Common.BeldaviaMsgBox;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.UI.Properties;
using Beldavia.Registry.Finder;
using Beldavia.Registry.Finder.UI;

namespace Beldavia.RCM.Controls
{
    public class LinkEquipmentFinder
    {
        /// <summary>
        /// Relationship family record ID that PopulateList uses to select which predecessor
        /// relationships of the equipment family count.
        /// </summary>
        private const string IS_RCM_FMEA_EQUIPMENT_RELATIONSHIP_ID = "MIR_IRCMEQP";
        private const string EQUIPMENT_FAMILY_ID = "MI_RCMEQPMT";
        private FinderDialog _selectEquipment;
        private ApplicationUser _user;
        /// <summary>
        /// Number of matching relationships found by PopulateList; zero makes Show skip the dialog.
        /// </summary>
        private int _familyCount;

        public LinkEquipmentFinder(ApplicationUser user)
        {
            this._user = user;
            this._selectEquipment = new FinderDialog(_user);
            Initialize();
        }

        public DialogResult DialogResult
        {
            get { return _selectEquipment.DialogResult; }
        }

        public SelectedRecord[] SelectedRecords
        {
            get { return _selectEquipment.SelectedRecords; }
        }

        public void Show()
        {
            // A disposed dialog cannot be shown again, so a new one is created and configured,
            // which also recounts _familyCount.
            if (_selectEquipment.IsDisposed)
            {
                _selectEquipment = new FinderDialog(_user);
                this.Initialize();
            }

            if (_familyCount > 0)
            {
                _selectEquipment.ShowDialog();
            }
            else
            {
                BeldaviaMsgBox.Show(Resources.ERR_NO_FAMILY_IN_FINDER, Resources.NO_FAMILY_HEADER, BeldaviaMsgBoxButtons.OK, BeldaviaMsgBoxIcon.Information);
            }
        }

        private void Initialize()
        {
            _selectEquipment.AllowMultiSelect = false;
            _selectEquipment.AcceptButtonText = Resources.FINDER_DIALOG_OPEN_TXT;
            _selectEquipment.AllowRelatedFamilySelection = false;
            _selectEquipment.Title = Resources.FINDER_DIALOG_TITLE;
            PopulateList();
        }

        private void PopulateList()
        {
            // Takes the predecessor relationships of the equipment family whose relationship
            // family record ID matches the constant.
            EntityFamily equipmentFamily = (EntityFamily)MetadataReader.CreateInstance(_user).EntityFamilies.FindItem(EQUIPMENT_FAMILY_ID);
            RelationshipDefinitionCollection families = equipmentFamily.Predecessors.Find(RelationshipDefinitionProperty.RelationshipFamilyRecordId, IS_RCM_FMEA_EQUIPMENT_RELATIONSHIP_ID, true);
            _familyCount = families.Count;
            ArrayList searchList = new ArrayList();
            for (Int32 i = 0; i < families.Count; i++)
            {
                // Each relationship adds its predecessor family key as one search family, so two
                // relationships from the same family add that key twice.
                searchList.Add(families[i].PredecessorFamily.Key);
            }
            _selectEquipment.SearchFamilies = new Int64[searchList.Count];
            Int64[] searchFamilies = new Int64[searchList.Count];
            searchList.CopyTo(searchFamilies);
            _selectEquipment.SearchFamilies = searchFamilies;
        }
    }
}
