// Stand-in for the host platform's risk and site records (Beldavia.Common.RiskManagement.Client,
// Beldavia.Common.SiteReference.Client), kept in the records store: a risk matrix ("MI Risk
// Matrix") names its risk categories and its financial category; a risk ("MI_RISK") holds a
// category and its probability, consequence and protection factors; a risk assessment is a record
// (a failure effect or an "MI_RISKASSE") with its risks as successors through "MIR_HSRSKCA"; a site
// ("MI_SITEREF") names the key of its risk matrix.
using System;
using System.Collections;
using System.Collections.Generic;
using Beldavia.Core.DataManager;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform.Data;

namespace Beldavia.Common.RiskManagement.Client
{
    public partial class RiskCategory
    {
        internal RiskCategory(string name, bool isFinancial) { Name = name; IsFinancial = isFinancial; }
        public string Name { get; private set; }
        public bool IsFinancial { get; private set; }
        public override string ToString() { return Name; }
    }

    public partial class RiskMatrix
    {
        private readonly List<RiskCategory> _categories = new List<RiskCategory>();

        private RiskMatrix(Entity entity)
        {
            Key = entity.Key;
            Name = entity.ID;
            foreach (string name in Convert.ToString(entity.Fields["MI_RISK_MATRIX_CATEG_C"].Value).Split(','))
                if (name.Trim().Length > 0) _categories.Add(new RiskCategory(name.Trim(), false));
            string financial = Convert.ToString(entity.Fields["MI_RISK_MATRIX_FINAN_CATEG_C"].Value).Trim();
            if (financial.Length > 0) FinancialCategory = new RiskCategory(financial, true);
        }

        public long Key { get; private set; }
        public string Name { get; private set; }
        public IList<RiskCategory> Categories { get { return _categories; } }
        public RiskCategory FinancialCategory { get; private set; }

        internal static RiskMatrix Load(ApplicationUser user, long key)
        {
            return new RiskMatrix(Entity.ExistingEntity(user, key));
        }
    }

    public static partial class ReferenceDataReader
    {
        /// <summary>The risk matrix marked as the default one (else the first stored).</summary>
        public static RiskMatrix GetDefaultMatrix(ApplicationUser user)
        {
            object key = RecordStore.Scalar("SELECT ENTY_KEY FROM [MI Risk Matrix] ORDER BY CASE WHEN MI_RISK_MATRIX_DEFAULT_F = 'Y' THEN 0 ELSE 1 END, ENTY_KEY");
            if (key == null) throw new BeldaviaException("No risk matrix is stored.");
            return RiskMatrix.Load(user, Convert.ToInt64(key));
        }
    }

    /// <summary>A factor of a risk (probability, consequence or protection level).</summary>
    public partial class RiskFactor
    {
        internal RiskFactor(double factor) { Factor = factor; }
        public double Factor { get; private set; }
        public override string ToString() { return Factor.ToString(); }
    }

    public enum RiskProperty { CategoryName }

    public partial class Risk
    {
        protected Risk(Entity entity) { Entity = entity; }

        public Entity Entity { get; private set; }

        public RiskCategory Category
        {
            get { return new RiskCategory(Convert.ToString(Entity.Fields["MI_RISK_CATEG_C"].Value), this is FinancialRisk); }
        }

        public RiskFactor Probability { get { return Get("MI_RISK_PROBA_N"); } set { Set("MI_RISK_PROBA_N", value); } }
        public RiskFactor Consequence { get { return Get("MI_RISK_CONSE_N"); } set { Set("MI_RISK_CONSE_N", value); } }
        public RiskFactor ProtectionLevel { get { return Get("MI_RISK_PROTE_N"); } set { Set("MI_RISK_PROTE_N", value); } }

        private RiskFactor Get(string field)
        {
            object value = Entity.Fields[field].Value;
            return value == DBNull.Value ? null : new RiskFactor(Convert.ToDouble(value));
        }

        private void Set(string field, RiskFactor factor)
        {
            Entity.Fields[field].Value = factor == null ? null : (object)factor.Factor;
        }

        public static Risk CreateNew(EntitySession session, RiskMatrix matrix, RiskCategory category)
        {
            return new Risk(NewRiskEntity(session, matrix, category, false));
        }

        internal static Entity NewRiskEntity(EntitySession session, RiskMatrix matrix, RiskCategory category, bool financial)
        {
            Entity entity = Entity.NewEntity(session, MetadataReader.CreateInstance(session.User).EntityFamilies.FindItem("MI_RISK").Key);
            entity.Fields["MI_RISK_CATEG_C"].Value = category.Name;
            entity.Fields["MI_RISK_FINAN_F"].Value = financial;
            entity.Fields["MI_RISK_MATRIX_KEY_N"].Value = matrix.Key;
            return entity;
        }

        internal static Risk Wrap(Entity entity)
        {
            return true.Equals(entity.Fields["MI_RISK_FINAN_F"].Value) ? new FinancialRisk(entity) : new Risk(entity);
        }
    }

    public partial class FinancialRisk : Risk
    {
        internal FinancialRisk(Entity entity) : base(entity) { }

        /// <summary>The consequence as a number (0 when it has none).</summary>
        public double ConsequenceValue { get { return Consequence == null ? 0 : Consequence.Factor; } }

        public static FinancialRisk CreateNew(EntitySession session, RiskMatrix matrix, RiskCategory category)
        {
            return new FinancialRisk(NewRiskEntity(session, matrix, category, true));
        }
    }

    public partial class RiskCollection : IEnumerable<Risk>
    {
        private readonly List<Risk> _items = new List<Risk>();

        internal void Add(Risk risk) { _items.Add(risk); }
        public int Count { get { return _items.Count; } }
        public Risk this[int index] { get { return _items[index]; } }

        public RiskCollection Find(RiskProperty property, object value)
        {
            RiskCollection found = new RiskCollection();
            foreach (Risk risk in _items)
                if (string.Equals(risk.Category.Name, Convert.ToString(value), StringComparison.OrdinalIgnoreCase)) found.Add(risk);
            return found;
        }

        public IEnumerator<Risk> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>A record with its risks (linked as successors through MIR_HSRSKCA).</summary>
    public partial class RiskAssessment
    {
        private const string RiskLink = "MIR_HSRSKCA";

        private RiskAssessment(Entity entity) { Entity = entity; }

        public Entity Entity { get; private set; }

        public static RiskAssessment LoadExisting(Entity entity)
        {
            if (!entity.IsNew)
                entity.LoadFamilyRelationships((RelationshipFamily)MetadataReader.CreateInstance(entity.ApplicationUser).RelationshipFamilies.FindItem(RiskLink), false);
            return new RiskAssessment(entity);
        }

        private List<Risk> All
        {
            get
            {
                List<Risk> risks = new List<Risk>();
                foreach (Relationship link in Entity.SuccessorRelationships.Find(RelationshipProperty.RelationshipFamilyID, RiskLink))
                    risks.Add(Risk.Wrap(link.Successor));
                return risks;
            }
        }

        /// <summary>The risks of the categories (not the financial one).</summary>
        public RiskCollection Risks
        {
            get
            {
                RiskCollection risks = new RiskCollection();
                foreach (Risk risk in All) if (!(risk is FinancialRisk)) risks.Add(risk);
                return risks;
            }
        }

        public Risk FinancialRisk
        {
            get { return All.Find(r => r is FinancialRisk); }
        }

        /// <summary>A new, unsaved assessment record (in the same session) with copies of the fields and of every risk.</summary>
        public RiskAssessment Clone()
        {
            MetadataReader metadata = MetadataReader.CreateInstance(Entity.ApplicationUser);
            long family = metadata.EntityFamilies.FindItem("MI_RISKASSE").Key;
            Entity copy = Entity.Session != null ? Entity.NewEntity(Entity.Session, family) : Entity.NewEntity(Entity.ApplicationUser, family);
            foreach (DataField field in Entity.Fields)
                if (copy.Fields.FindItem(field.ID) != null && !field.MetadataField.IsCalculated) copy.Fields[field.ID].Value = field.Value;
            long link = metadata.RelationshipFamilies.FindItem(RiskLink).Key;
            foreach (Risk risk in All)
            {
                Entity riskCopy = copy.Session != null ? Entity.NewEntity(copy.Session, risk.Entity.Family.Key) : Entity.NewEntity(copy.ApplicationUser, risk.Entity.Family.Key);
                foreach (DataField field in risk.Entity.Fields) riskCopy.Fields[field.ID].Value = field.Value;
                Relationship.NewRelationship(copy.ApplicationUser, link, copy, riskCopy);
            }
            return new RiskAssessment(copy);
        }
    }
}

namespace Beldavia.Common.SiteReference.Client
{
    using Beldavia.Common.RiskManagement.Client;

    public partial class SiteReference
    {
        private SiteReference(Entity entity) { Entity = entity; }

        public Entity Entity { get; private set; }
        public long Key { get { return Entity.Key; } }
        public string Name { get { return Entity.ID; } }

        /// <summary>The site's risk matrix, else the default one.</summary>
        public RiskMatrix RiskMatrix
        {
            get
            {
                object key = Entity.Fields["MI_SITEREF_RISK_MATRIX_KEY_N"].Value;
                return key == DBNull.Value ? ReferenceDataReader.GetDefaultMatrix(Entity.ApplicationUser)
                    : RiskMatrix.Load(Entity.ApplicationUser, Convert.ToInt64(key));
            }
        }

        /// <summary>True when the asset is linked to this site (MIR_HSSTREF).</summary>
        public bool SiteContainsAsset(Entity asset)
        {
            return RecordStore.Scalar("SELECT 1 FROM [MIR_HSSTREF] WHERE PRED_ENTY_KEY = ? AND SUCC_ENTY_KEY = ?", asset.Key, Key) != null;
        }

        /// <summary>The stored site with this key; null when there is none.</summary>
        public static SiteReference LoadExisting(EntitySession session, long key)
        {
            if (!(RecordStore.FamilyOf(key) is EntityFamily) || RecordStore.FamilyOf(key).ID != "MI_SITEREF") return null;
            return new SiteReference(Entity.ExistingEntity(session, key));
        }
    }
}
