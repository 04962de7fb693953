/*
 * Wraps a multi-select FinderDialog for linking existing records to an analysis. The constructor
 * stores the analysis entity, analysis family, related family and relationship family keys, and
 * then configures the dialog. By default it applies a relationship filter built from those four
 * keys. The search is set to the successor family of the relationship family's first relationship.
 * Show recreates and reconfigures the dialog if it has been disposed, then shows it modally;
 * callers read DialogResult and SelectedRecords afterwards.
 */
using System.Windows.Forms;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.RCM.UI.Properties;
using Beldavia.Registry.Finder;
using Beldavia.Registry.Finder.UI;

namespace Beldavia.RCM.Controls
{
    public class LinkExistingFinder
    {
        private FinderDialog _finderDialog;
        private ApplicationUser _user;
        private MetadataReader _reader;
        private long _analysisEntityKey;
        private long _analysisFamilyKey;
        private long _relatedFamilyKey;
        private long _relationshipFamilyKey;
        private bool _useFilter;

        /// <summary>
        /// Same as the full constructor, with useFilter set to true.
        /// </summary>
        public LinkExistingFinder(ApplicationUser user, long analysisEntityKey, long analysisFamilyKey, long relatedFamilyKey, long relationshipFamilyKey)
            : this (user, analysisEntityKey, analysisFamilyKey ,relatedFamilyKey, relationshipFamilyKey, true)
        {
        }

        public LinkExistingFinder(ApplicationUser user, long analysisEntityKey, long analysisFamilyKey, long relatedFamilyKey, long relationshipFamilyKey, bool useFilter)
        {
            _useFilter = useFilter;
            this._user = user;
            _analysisEntityKey = analysisEntityKey;
            this._analysisFamilyKey = analysisFamilyKey;
            this._relatedFamilyKey = relatedFamilyKey;
            this._relationshipFamilyKey = relationshipFamilyKey;
            this._finderDialog = new FinderDialog(_user);

            // The metadata reader is created once here and reused by PopulateList, including after
            // Show recreates the dialog.
            _reader = MetadataReader.CreateInstance(_user);

            Initialize();
        }

        public DialogResult DialogResult
        {
            get { return _finderDialog.DialogResult; }
        }

        public string Title
        {
            get { return this._finderDialog.Title; }
            set { this._finderDialog.Title = value; }
        }

        public void Show()
        {
            // A disposed dialog cannot be shown again, so a new one is created, and Initialize
            // reapplies the filter and search family from the stored keys.
            if (this._finderDialog.IsDisposed)
            {
                _finderDialog = new FinderDialog(_user);
                Initialize();
            }

            this._finderDialog.ShowDialog();
        }

        public SelectedRecord[] SelectedRecords
        {
            get 
            { 
                return this._finderDialog.SelectedRecords; 
            }
        }

        private void Initialize()
        {
            this._finderDialog.AllowMultiSelect = true;
            this._finderDialog.AcceptButtonText = Resources.FINDER_DIALOG_OPEN_TXT;
            this._finderDialog.AllowRelatedFamilySelection = true;

            // With useFilter false, the dialog searches the successor family without the
            // relationship filter.
            if (_useFilter)
            {
                this._finderDialog.SetRelationshipFilter(_analysisEntityKey, _analysisFamilyKey, _relatedFamilyKey, _relationshipFamilyKey);
            }

            PopulateList();
        }

        private void PopulateList()
        {
            EntityFamily analysisFamily = (EntityFamily)_reader.EntityFamilies.FindItem(_analysisFamilyKey);
            RelationshipFamily relationshipFamily = (RelationshipFamily)_reader.RelationshipFamilies.FindItem(_relationshipFamilyKey);

            _finderDialog.SearchFamilies = new long[1];

            long[] searchFamilies = new long[1];
            // Only the first relationship in the relationship family decides the search family.
            searchFamilies[0] = relationshipFamily.Relationships[0].SuccessorFamily.Key;
            _finderDialog.SearchFamilies = searchFamilies;
        }
    }
}
