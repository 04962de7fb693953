using System;
using System.Xml;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using Beldavia.Core.Internals;
using Beldavia.Core.Security;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Core.DataManager;
using Beldavia.Core.Metadata;

using Beldavia.Common.SiteReference.Client;

namespace Beldavia.RCM.Client
{
	/// <summary>
	/// Base class for RCM and FMEA analyses.
	/// </summary>
	public abstract class AnalysisBase : AnalysisNode
	{
        /// <summary>
        /// The EntitySession object for accessing the Beldavia application.
        /// </summary>
        protected EntitySession _session;

        private AnalysisNodeCollection<Equipment> _equipment;
		/// <summary>
		/// Gets or sets the list of Equipment objects attached the 
		/// analysis.
		/// </summary>
		public AnalysisNodeCollection<Equipment> Equipment
		{
			get { return _equipment; }
			set { _equipment = value; }
		}

        private AnalysisNodeCollection<TeamMember> _team;
		/// <summary>
		/// Gets or sets the list of TeamMember objects attached to the 
		/// analysis.
		/// </summary>
		public AnalysisNodeCollection<TeamMember> Team
		{
			get { return _team; }
			set { _team = value; }
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisBase"/> class.
        /// </summary>
        /// <param name="session">The EntitySession object for accessing the 
        /// Beldavia application data.</param>
        protected AnalysisBase(EntitySession session)
            : base(session)
        {
            _session = session;
            _equipment = new AnalysisNodeCollection<Equipment>();
            _team = new AnalysisNodeCollection<TeamMember>();

            // Hooked so a changed analysis ID is pushed to every RCM recommendation's analysis-ID
            // field; Clone must hook its copy the same way.
            _entity.IDChanged += new EventHandler(entity_IDChanged);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisBase"/> class 
        /// that uses a specified Entity object as the underlying Entity of the 
        /// instance.
        /// </summary>
        /// <param name="entity">The Entity object that will act as the 
        /// underlying Entity of the new instance of the AnalysisBase class.
        /// </param>
        internal AnalysisBase(Entity entity)
            : base(entity)
        {
            _session = entity.Session;
            _equipment = new AnalysisNodeCollection<Equipment>();
            _team = new AnalysisNodeCollection<TeamMember>();

            // Same hook as the session constructor, so both construction paths keep recommendation
            // IDs in step.
            _entity.IDChanged += new EventHandler(entity_IDChanged);
        }

        /// <summary>
        /// Overridden.  Gets the family ID string that identifies the entity 
        /// family that represents an instance of the class.
        /// </summary>
        /// <returns>A string that represents the family ID of the Analysis 
        /// object.  This value is 'MI_RCMANALY'.</returns>
        protected override string FamilyID
        {
            get { return "MI_RCMANALY"; }
        }

        /// <summary>
        /// Overridden.  Gets the field ID string that identifies the field 
        /// containing the primary key for this class.
        /// </summary>
        /// <returns>A string that represents the name of the field containing 
        /// the Analysis ID of the Analysis object.  
        /// This value is 'MI_AN_ANALY_ID_CHR'.</returns>
        protected override string IDField
        {
            get { return "MI_AN_ANALY_ID_CHR"; }
        }

        /// <summary>
        /// Overridden.  The analysis has no relationship family to a parent 
        /// node.
        /// </summary>
        /// <returns>An empty string.</returns>
        protected override string RelationshipFamilyID
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Overridden.  Gets the field ID string that identifies the field 
        /// corresponding to the description field.
        /// </summary>
        /// <returns>A string that represents the name of the 
        /// description field of the master object.  This value is 
        /// 'MI_AN_SHORT_DESCR_CHR'.</returns>
        public override string DescriptionField
        {
            get { return "MI_AN_SHORT_DESCR_CHR"; }
        }

        /// <summary>
        /// Overridden.  Returns the analytic elements subordinate to the 
        /// analysis.
        /// </summary>
        /// <returns>List of TeamMember and Equipment objects.</returns>
        protected override List<AnalysisNode> Children
        {
            get 
            {
                // Team members come first, then equipment; GenerateID and other child walks follow
                // this order.
                List<AnalysisNode> children = _team.ConvertToAnalysisNodes();
                children.AddRange(_equipment.ConvertToAnalysisNodes());
                return children;
            }
        }

        private SiteReference _siteReference;
        public SiteReference SiteReference
        {
            get
            {
                if (_siteReference == null)
                {
                    // Built lazily and cached; the site is only looked up once a key is stored.
                    EntitySession session = _entity.Session;
                    if (session == null)
                    {
                        // With no session on the entity, a new one is made from the entity's user
                        // for this lookup.
                        session = new EntitySession(_entity.ApplicationUser);
                    }
                    long siteKey;
                    // A site key that does not parse, or is zero, leaves the reference null so the
                    // next read tries again.
                    if (long.TryParse(_entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value.ToString(), out siteKey))
                    {
                        if (siteKey != 0)
                        {
                            _siteReference = SiteReference.LoadExisting(session, siteKey);
                        }
                    }
                }
                return _siteReference;
            }
            set
            {
                // Reading the property here can trigger the lazy load; the key is written only
                // when no site could be found from the stored key.
                if (SiteReference == null)
                {
                    _entity.Fields["MI_RCMANALY_SITE_KEY_N"].Value = value.Key;
                }
            }
        }
        /// <summary>
        /// Loads an existing RCMAnalysis or FMEAAnalysis object using a known 
        /// entity key.
        /// </summary>
        /// <param name="user">An ApplicationUser object (represents the 
        /// connection to the Beldavia database).</param>
        /// <param name="entyKey">The entity key of the RCMAnalysis Entity.
        /// </param>
        /// <returns>An RCMAnalysis or FMEAAnalysis object that represents the 
        /// given entity in the database.</returns>
        public static AnalysisBase LoadExisting(ApplicationUser user, long entyKey)
        {
            EntitySession session = new EntitySession(user);
            // A new session is created per call, so the analysis does not share a session with
            // other loaded objects.
            return LoadExisting(Entity.ExistingEntity(session, entyKey));
        }

        /// <summary>
        /// Loads an existing RCMAnalysis or FMEAAnalysis object using the 
        /// entity found in the database.
        /// </summary>
        /// <param name="entity">Entity object representing an existing 
        /// database entity.</param>
        /// <returns>RCMAnalysis or FMEAAnalysis object.</returns>
        /// <remarks>This method is meant to be used for instantiating 
        /// RCMAnalysis objects when the entity has already been loaded 
        /// into an existing <see cref="Rowset"/> object.
        /// </remarks>
        public static AnalysisBase LoadExisting(Entity entity)
        {
            // The type field must hold an AnalysisType name exactly; Enum.Parse throws on any
            // other text, including an empty value.
            AnalysisType type = (AnalysisType)Enum.Parse(typeof(AnalysisType),
                entity.Fields["MI_AN_ANALY_TYPE_CHR"].Value.ToString());
            if (type == AnalysisType.RCM)
            {
                return RCMAnalysis.LoadExisting(entity);
            }
            else if (type == AnalysisType.FMEA)
            {
                return FMEAAnalysis.LoadExisting(entity);
            }
            // Any other analysis type yields null rather than an object, so callers must check the
            // result.
            return null;
        }

        /// <summary>
        /// Find the given node in the analysis hierarchy.
        /// </summary>
        /// <param name="entityKey">Entity key.</param>
        /// <returns>A matching node occurring with in the AnalysisNode subtree.</returns>
        public virtual AnalysisNode FindNode(long entityKey)
        {
            // The base only matches the analysis itself; subclasses extend the search into the
            // subtree.
            if (entityKey == Entity.Key)
            {
                return this;
            }
            return null;
        }

        public virtual bool HasRecommendations()
        {
            return false;
        }

        public virtual bool HasFailureEffects()
        {
            return false;
        }

        public bool UsesRiskMatrix()
        {
            // Failure effects alone are enough; otherwise any equipment linked to a physical asset
            // turns the risk matrix on.
            if (HasFailureEffects())
            {
                return true;
            }
            else
            {
                foreach (Equipment eqpmt in Equipment)
                {
                    if (eqpmt.PhysicalAsset != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks for any RCMEQPMT to ECM_EQUIP relationships.
        /// </summary>
        protected List<RelationshipDefinition> GetAssetRelationshipDefinitions()
        {
            List<RelationshipDefinition> relations = new List<RelationshipDefinition>();

            // An unsaved analysis has no stored equipment links, so no query is run and the list
            // is empty.
            if (_entity.Key == 0)
            {
                return relations;
            }
            MetadataReader metaReader = MetadataReader.CreateInstance(_entity.ApplicationUser);
            RelationshipFamily family = metaReader.RelationshipFamilies.FindItem("MIR_IRCMEQP") as RelationshipFamily;

            Command command = new Command(_entity.ApplicationUser);
            // The doubled braces emit a literal brace pair around the hierarchy relationship
            // family, as the query syntax needs; only relationships of the asset-to-equipment
            // family are kept.
            command.CommandText = string.Format("SELECT DISTINCT allrels.RLDF_KEY " +
                "FROM [{0}] analy " +
                "JOIN_SUCC [{1}] equip ON {{{2}}} r " +
                "JOIN MI_ENTY_RELS allrels ON allrels.SUCC_ENTY_KEY=equip.ENTY_KEY " +
                "WHERE analy.ENTY_KEY={3} AND allrels.FMLY_KEY={4}",
                "MI_RCMANALY", "MI_RCMEQPMT", "MIR_HRCMEQP", _entity.Key, family.Key);
            Rowset rowset = command.Execute();

            foreach (RowsetRow row in rowset.Rows)
            {
                RelationshipDefinition relDef = family.Relationships.FindItem(Convert.ToInt64(row[0]));
                // Keys the metadata no longer lists under this family are skipped instead of
                // failing.
                if (relDef != null)
                {
                    relations.Add(relDef);
                }
            }

            return relations;
        }

        /// <summary>
        /// Ensures that the analysis has an ID by fetching the next value from the 
		/// MI_RCMANALY_SEQ_NEXTVAL sequence. All child nodes in the 
		/// collection will have their ID's generated as well.
        /// </summary>
        /// <param name="parent">The parent node of the analysis.</param>
        public override void GenerateID(AnalysisNode parent)
        {
            // An existing ID is kept; only an empty one draws a new sequence value.
            if (ID == string.Empty)
            {
                _entity.Fields[IDField].Value = Utility.GetNextSequence(
                    _entity.ApplicationUser, "MI_RCMANALY_SEQ_NEXTVAL");
            }

			// Children are visited even when the analysis already had an ID, so newly added nodes
			// still get theirs.
			foreach (AnalysisNode child in Children)
			{
               child.GenerateID(this);
			}
        }

        /// <summary>
        /// Overridden.  Gets the type of node represented by the object.
        /// </summary>
        /// <remarks>
        /// For an AnalysisBase object, the value that is returned is 
        /// Analysis and as is listed in the <see cref="NodeType"/> enumeration.
        /// </remarks>
        public override NodeType Type
        {
            get { return NodeType.Analysis; }
        }

        /// <summary>
        /// Overridden.  Create a copy of the AnalysisBase instance.
        /// </summary>
        /// <returns>A clone of the AnalysisBase instance.</returns>
        public override object Clone()
        {
            AnalysisBase clone = (AnalysisBase)base.Clone();
            // The base clone does not carry the event subscription, so the copy must hook its own
            // ID-change handler.
            clone._entity.IDChanged += new EventHandler(clone.entity_IDChanged);
            
            foreach (Equipment item in _equipment)
            {
                Equipment eqpmt = item.Clone() as Equipment;
                // Setting Parent adds the copy to the clone's equipment list, so nothing is added
                // here by hand.
                eqpmt.Parent = clone;
            }

            foreach (TeamMember member in _team)
            {
                TeamMember clonedMember = member.Clone() as TeamMember;
                clonedMember.Parent = clone;
            }

            return clone;
        }

        /// <summary>
        /// Overridden.  Save method.
        /// </summary>
        /// <remarks>In the case that the object is a new instance with 
        /// recommendations, the Entity's Update() method is called first so 
        /// that the entity key associated with each recommendation can be 
        /// updated before saving.
        /// </remarks>
        public override void Save()
        {
            Dictionary<long, AnalysisNode> recommendations = new Dictionary<long,AnalysisNode>();
            GetDescendants(NodeType.Recommendation, recommendations);
            // A new analysis has key 0, so the entity is written first to get a real key; each RCM
            // recommendation then stores that key before the tree is saved.
            if (_entity.Key == 0 && recommendations.Count > 0)
            {
                _entity.Update();

                foreach (AnalysisNode child in recommendations.Values)
                {
                    if (child is RCMRecommendation)
                    {
                        ((RCMRecommendation)child).Entity.Fields["MI_REC_ANALY_KEY_NBR"].Value = _entity.Key;
                    }
                }
            }
            base.Save();
        }

		/// <summary>
		/// Saves the task-action mapping as a blob in the analysis data record.
		/// </summary>
		/// <param name="tasks">A list of tasks with each one contains a list of action references.</param>
		public void SaveMappings(ArrayList tasks)
		{
			// Create an XML structure for task-action mappings
			XmlDocument doc = new XmlDocument();
			XmlNode root = doc.CreateElement("mappings");

			// An empty list still writes an empty mappings element, clearing any earlier mappings.
			if (tasks.Count > 0)
			{
				foreach (GroupingTask task in tasks)
				{
					XmlNode taskNode = root.AppendChild(doc.CreateElement("task"));
					taskNode.Attributes.SetNamedItem(doc.CreateAttribute("key")).Value = task.Key.ToString();
                    taskNode.Attributes.SetNamedItem(doc.CreateAttribute("id")).Value = task.Id.ToString();
                    taskNode.Attributes.SetNamedItem(doc.CreateAttribute("type")).Value = task.Type.ToString();
                    taskNode.Attributes.SetNamedItem(doc.CreateAttribute("description")).Value = task.Description.ToString();
                    taskNode.Attributes.SetNamedItem(doc.CreateAttribute("interval")).Value = task.IntervalDesired.ToString();
                    taskNode.Attributes.SetNamedItem(doc.CreateAttribute("state")).Value = task.State.ToString();
                    
					// Action keys are written only for tasks with key 0; stored tasks keep just
					// their attributes.
					if (task.Key == 0)
					{
						foreach (DataRow actionRow in task.ActionsTable.Rows)
						{
							XmlNode actionNode = taskNode.AppendChild(doc.CreateElement("action"));
							// The first column of each action row is taken as the action key.
							actionNode.Attributes.SetNamedItem(doc.CreateAttribute("key")).Value = actionRow.ItemArray[0].ToString();
						}
					}
				}
			}

            DataField field = Entity.Fields.FindItem("MI_RCMANALY_ACTIO_MAPPI_T");
			// When the analysis family has no mapping field, nothing is stored and no save
			// happens.
			if (field != null)
			{
				field.Value = root.OuterXml;
				// Saves the whole analysis, not only the mapping field.
				Save();
			}
		}

        /// <summary>
        /// Called to update an ID field.  Handles changing the
        /// Analysis ID fields of all recommendations.
        /// </summary>
        protected void entity_IDChanged(object sender, EventArgs e)
        {
            Dictionary<long, AnalysisNode> recommendations = new Dictionary<long, AnalysisNode>();
            GetDescendants(NodeType.Recommendation, recommendations);
            foreach (AnalysisNode child in recommendations.Values)
            {
                if (child is RCMRecommendation)
                {
                    // Only RCM recommendations carry the analysis ID field; other recommendation
                    // nodes are left as they are.
                    child.Entity.Fields["MI_REC_ANALY_ID_CHR"].Value = _entity.ID;
                }
            }
        }

        /// <summary>
        /// Gets the status of the RCM analysis.
        /// </summary>
        public string Status
        {
            get
            {
                return _entity.Fields["MI_AN_ANALY_STATE_CHR"].Value.ToString();
            }
        }
    }
}
