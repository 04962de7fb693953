// Stand-in for the host platform's risk assessment (Beldavia.Common.RiskManagement.Client, .UI), the
// rest of RiskAssessment (Data/RiskManagement.cs holds its records): an assessment names the fields
// of its record that keep its ranks. A risk's rank is probability x consequence x protection level
// (a missing protection level counts as 1; a risk without probability or consequence has no rank);
// the assessment's risk rank is the sum of its categories' ranks, its driving risk the category of
// the highest rank (rank, category, and as alias the category's name), its financial risk rank the
// financial risk's rank. The dialog edits the factors of one assessment of a risk analysis.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldavia.Common.RiskManagement.Client;
using Beldavia.Common.SiteReference.Client;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;

namespace Beldavia.Core.DataManager.ObjectModel
{
    /// <summary>An object of the platform built over one entity.</summary>
    public abstract partial class WrappedEntity
    {
        public Entity Entity { get { return WrappedRecord; } }
        protected abstract Entity WrappedRecord { get; }
    }
}

namespace Beldavia.Common.RiskManagement.Client
{
    public partial class RiskAssessment : WrappedEntity
    {
        private string _rankField;
        private string _financialField;
        private string _drivingRankField;
        private string _drivingCategoryField;
        private string _aliasField;

        protected override Entity WrappedRecord { get { return Entity; } }

        public long Key { get { return Entity.Key; } }
        public ApplicationUser User { get { return Entity.ApplicationUser; } }

        public double RiskRank { get { return Number(_rankField); } }
        public double FinancialRiskRank { get { return Number(_financialField); } }
        public string RiskRankAlias { get { return Field(_aliasField) == null ? null : Convert.ToString(Field(_aliasField).Value); } }

        private DataField Field(string id) { return id == null ? null : Entity.Fields.FindItem(id); }

        private double Number(string id)
        {
            DataField field = Field(id);
            return field == null || field.Value == DBNull.Value ? 0 : Convert.ToDouble(field.Value, CultureInfo.InvariantCulture);
        }

        private RiskAssessment WithFields(string rank, string financial, string drivingRank, string drivingCategory, string alias)
        {
            _rankField = rank;
            _financialField = financial;
            _drivingRankField = drivingRank;
            _drivingCategoryField = drivingCategory;
            _aliasField = alias;
            return this;
        }

        /// <summary>A new assessment record of the family (its rank fields named <FAMILY>_RANK_N, _FINAN_RISK_N, _DRIV_RISK_RANK_N, _DRIV_RISK_CATEG_C, _DRIV_RISK_ALIAS_C) with a risk per category of the matrix.</summary>
        public static RiskAssessment CreateNew(EntitySession session, string familyId, RiskMatrix matrix)
        {
            return CreateNew(session, familyId, familyId + "_RANK_N", familyId + "_FINAN_RISK_N", familyId + "_DRIV_RISK_RANK_N",
                familyId + "_DRIV_RISK_CATEG_C", familyId + "_DRIV_RISK_ALIAS_C", matrix);
        }

        /// <summary>A new assessment record of the family, its ranks kept in the fields named, with a new risk (linked through MIR_HSRSKCA) per category of the matrix and one for its financial category.</summary>
        public static RiskAssessment CreateNew(EntitySession session, string familyId, string rankField, string financialRiskField,
            string drivingRiskRankField, string drivingRiskCategoryField, string drivingRiskAliasField, RiskMatrix matrix)
        {
            MetadataReader metadata = MetadataReader.CreateInstance(session.User);
            Entity entity = Entity.NewEntity(session, metadata.EntityFamilies.FindItem(familyId).Key);
            long link = metadata.RelationshipFamilies.FindItem(RiskLink).Key;
            foreach (RiskCategory category in matrix.Categories)
                Relationship.NewRelationship(session.User, link, entity, Risk.CreateNew(session, matrix, category).Entity);
            if (matrix.FinancialCategory != null)
                Relationship.NewRelationship(session.User, link, entity, Client.FinancialRisk.CreateNew(session, matrix, matrix.FinancialCategory).Entity);
            return new RiskAssessment(entity).WithFields(rankField, financialRiskField, drivingRiskRankField, drivingRiskCategoryField, drivingRiskAliasField);
        }

        /// <summary>The assessment of a stored record, its ranks kept in the fields named.</summary>
        public static RiskAssessment LoadExisting(Entity entity, string rankField, string financialRiskField, string drivingRiskRankField, string drivingRiskCategoryField)
        {
            return LoadExisting(entity).WithFields(rankField, financialRiskField, drivingRiskRankField, drivingRiskCategoryField, null);
        }

        public static RiskAssessment LoadExisting(EntitySession session, long key, string rankField, string financialRiskField, string drivingRiskRankField, string drivingRiskCategoryField)
        {
            return LoadExisting(Entity.ExistingEntity(session, key), rankField, financialRiskField, drivingRiskRankField, drivingRiskCategoryField);
        }

        /// <summary>Gives each risk of the target (matched by category) and its financial risk this assessment's factors.</summary>
        public void CopyTo(RiskAssessment target)
        {
            foreach (Risk risk in Risks)
                foreach (Risk other in target.Risks.Find(RiskProperty.CategoryName, risk.Category.Name))
                {
                    other.Probability = risk.Probability;
                    other.Consequence = risk.Consequence;
                    other.ProtectionLevel = risk.ProtectionLevel;
                }
            if (FinancialRisk != null && target.FinancialRisk != null)
            {
                target.FinancialRisk.Probability = FinancialRisk.Probability;
                target.FinancialRisk.Consequence = FinancialRisk.Consequence;
                target.FinancialRisk.ProtectionLevel = FinancialRisk.ProtectionLevel;
            }
        }

        internal static double? RankOf(Risk risk)
        {
            if (risk.Probability == null || risk.Consequence == null) return null;
            return risk.Probability.Factor * risk.Consequence.Factor * (risk.ProtectionLevel == null ? 1 : risk.ProtectionLevel.Factor);
        }

        /// <summary>Works out the ranks from the risks' factors into the assessment's rank fields.</summary>
        public void RecalculateRiskRank()
        {
            double total = 0;
            double? driving = null;
            string drivingCategory = null;
            foreach (Risk risk in Risks)
            {
                double? rank = RankOf(risk);
                if (!rank.HasValue) continue;
                total += rank.Value;
                if (!driving.HasValue || rank.Value > driving.Value)
                {
                    driving = rank;
                    drivingCategory = risk.Category.Name;
                }
            }
            Set(_rankField, total);
            Set(_drivingRankField, driving);
            Set(_drivingCategoryField, drivingCategory);
            Set(_aliasField, drivingCategory);
            Set(_financialField, FinancialRisk == null ? null : RankOf(FinancialRisk));
        }

        private void Set(string id, object value)
        {
            DataField field = Field(id);
            if (field != null) field.Value = value;
        }

        /// <summary>Writes the assessment with its risks.</summary>
        public void Save(UpdateMode mode)
        {
            Entity.Update(mode);
        }
    }

    /// <summary>The unmitigated (driving) assessment of a record and, when there is one, the assessment of its mitigation.</summary>
    public partial class RiskAnalysis
    {
        private RiskAnalysis(RiskAssessment unmitigated, RiskAssessment mitigated)
        {
            UnmitigatedAssessment = unmitigated;
            MitigatedAssessment = mitigated;
        }

        public RiskAssessment UnmitigatedAssessment { get; private set; }
        public RiskAssessment MitigatedAssessment { get; private set; }

        public static RiskAnalysis CreateInstance(RiskAssessment unmitigated, RiskAssessment mitigated)
        {
            return new RiskAnalysis(unmitigated, mitigated);
        }

        /// <summary>Loads the stored assessments (mitigatedKey 0: none) with the fields that keep their ranks.</summary>
        public static RiskAnalysis Load(long unmitigatedKey, string unmitigatedRankField, string unmitigatedFinancialField,
            long mitigatedKey, string mitigatedRankField, string mitigatedFinancialField,
            string unmitigatedDrivingRankField, string unmitigatedDrivingCategoryField,
            string mitigatedDrivingRankField, string mitigatedDrivingCategoryField, EntitySession session)
        {
            RiskAssessment unmitigated = RiskAssessment.LoadExisting(session, unmitigatedKey, unmitigatedRankField, unmitigatedFinancialField,
                unmitigatedDrivingRankField, unmitigatedDrivingCategoryField);
            RiskAssessment mitigated = mitigatedKey == 0 ? null : RiskAssessment.LoadExisting(session, mitigatedKey, mitigatedRankField,
                mitigatedFinancialField, mitigatedDrivingRankField, mitigatedDrivingCategoryField);
            return new RiskAnalysis(unmitigated, mitigated);
        }
    }
}

namespace Beldavia.Common.RiskManagement.UI
{
    public enum AssessmentType { Unmitigated, Driving, Mitigated }

    /// <summary>
    /// Edits the factors of the risks of one assessment (the mitigated one for Mitigated, else the
    /// unmitigated one): a row per category and one for the financial risk. OK (unless ReadOnly)
    /// puts the factors into the risks, works out the ranks and saves the assessment with the
    /// record's basis-for-assessment text.
    /// </summary>
    public partial class RiskAssessmentDialog : Form
    {
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly TextBox _basis = new TextBox { Dock = DockStyle.Bottom, Multiline = true, Height = 60 };
        private readonly Label _about = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly Button _ok = new Button { Text = "OK" };

        public RiskAssessmentDialog()
        {
            Text = "Risk Assessment";
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string column in new[] { "Category", "Probability", "Consequence", "Protection Level", "Rank", "Unmitigated Rank" })
                _grid.Columns.Add(column.Replace(" ", string.Empty), column);
            _grid.Columns[0].ReadOnly = _grid.Columns[4].ReadOnly = _grid.Columns[5].ReadOnly = true;
            _grid.CellValueChanged += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 1 && e.ColumnIndex <= 3) ShowRank(_grid.Rows[e.RowIndex]);
            };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(_ok);
            Controls.Add(_grid);
            Controls.Add(_basis);
            Controls.Add(_about);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = cancel;
            _ok.Click += OnOk;
        }

        public AssessmentType AssessmentType { get; set; }
        public string BasisForAssessmentField { get; set; }
        public ApplicationUser User { get; set; }
        public RiskAnalysis RiskAnalysis { get; set; }
        public Beldavia.Common.SiteReference.Client.SiteReference SiteReference { get; set; }
        public Entity RiskOf { get; set; }
        public Entity MitigatedBy { get; set; }
        public bool ReadOnly { get; set; }

        private RiskAssessment Edited
        {
            get { return AssessmentType == AssessmentType.Mitigated ? RiskAnalysis.MitigatedAssessment : RiskAnalysis.UnmitigatedAssessment; }
        }

        private DataField Basis
        {
            get { return RiskOf == null || BasisForAssessmentField == null ? null : RiskOf.Fields.FindItem(BasisForAssessmentField); }
        }

        /// <summary>Fills the dialog from the properties set.</summary>
        public void Initialize()
        {
            _about.Text = AssessmentType + " risk of " + (RiskOf == null ? string.Empty : RiskOf.Caption)
                + (MitigatedBy != null && MitigatedBy != RiskOf ? ", mitigated by " + MitigatedBy.Caption : string.Empty)
                + (SiteReference != null ? "\r\nSite: " + SiteReference.Name : string.Empty);
            _grid.Rows.Clear();
            foreach (Risk risk in Edited.Risks) AddRow(risk);
            if (Edited.FinancialRisk != null) AddRow(Edited.FinancialRisk);
            _grid.Columns[5].Visible = AssessmentType == AssessmentType.Mitigated;
            _grid.ReadOnly = ReadOnly;
            _basis.Visible = Basis != null;
            _basis.ReadOnly = ReadOnly;
            if (Basis != null) _basis.Text = Convert.ToString(Basis.Value);
        }

        private void AddRow(Risk risk)
        {
            DataGridViewRow row = _grid.Rows[_grid.Rows.Add(risk.Category.Name, FactorText(risk.Probability), FactorText(risk.Consequence), FactorText(risk.ProtectionLevel))];
            row.Tag = risk;
            if (AssessmentType == AssessmentType.Mitigated)
            {
                Risk unmitigated = risk is FinancialRisk ? RiskAnalysis.UnmitigatedAssessment.FinancialRisk
                    : First(RiskAnalysis.UnmitigatedAssessment.Risks.Find(RiskProperty.CategoryName, risk.Category.Name));
                double? rank = unmitigated == null ? null : RiskAssessment.RankOf(unmitigated);
                row.Cells[5].Value = rank.HasValue ? rank.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            }
            ShowRank(row);
        }

        private static Risk First(RiskCollection risks) { return risks.Count > 0 ? risks[0] : null; }

        private static string FactorText(RiskFactor factor) { return factor == null ? string.Empty : factor.Factor.ToString(CultureInfo.CurrentCulture); }

        private static double? Factor(object cell)
        {
            string text = Convert.ToString(cell).Trim();
            if (text.Length == 0) return null;
            return double.Parse(text, NumberStyles.Float, CultureInfo.CurrentCulture);
        }

        private void ShowRank(DataGridViewRow row)
        {
            try
            {
                double? p = Factor(row.Cells[1].Value), c = Factor(row.Cells[2].Value), pl = Factor(row.Cells[3].Value);
                row.Cells[4].Value = p.HasValue && c.HasValue ? (p.Value * c.Value * (pl ?? 1)).ToString(CultureInfo.CurrentCulture) : string.Empty;
            }
            catch (FormatException)
            {
                row.Cells[4].Value = "?";
            }
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            try
            {
                _grid.EndEdit();
                foreach (DataGridViewRow row in _grid.Rows)
                {
                    Risk risk = (Risk)row.Tag;
                    risk.Probability = Make(Factor(row.Cells[1].Value));
                    risk.Consequence = Make(Factor(row.Cells[2].Value));
                    risk.ProtectionLevel = Make(Factor(row.Cells[3].Value));
                }
                if (Basis != null) Basis.Value = _basis.Text;
                Edited.RecalculateRiskRank();
                Edited.Save(UpdateMode.Save);
                if (Basis != null && RiskOf != Edited.Entity) RiskOf.Update();
                DialogResult = DialogResult.OK;
            }
            catch (FormatException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static RiskFactor Make(double? factor) { return factor.HasValue ? new RiskFactor(factor.Value) : null; }
    }
}
