/*
 * Wraps a stored RBI system entity, exposing its fields as typed properties and its related
 * degradation mechanisms, components and reference documents as collections. Field getters go
 * through the base class's GetStringValue and GetDateValue, while setters write straight into
 * Entity.Fields, so a set value is not persisted until Entity.Update runs. Create stamps the
 * creation fields and then updates. RelateComponentToSystem links a component, hands it this
 * system and updates both entities. The Load methods query or load relationships and then rebuild
 * the matching collection, replacing any collection a property getter already built lazily.
 */
namespace Beldavia.RBI.Common
{
    using System;

    using Beldavia.Core;
    using Beldavia.Core.DataManager;
    using Beldavia.Core.DataManager.ObjectModel;
    using Beldavia.Core.Data;
    using Beldavia.Core.Internals;
    using Beldavia.Core.Configuration;
    using Beldavia.Core.Support;
    using Beldavia.Core.Metadata;

    /// <summary>
    /// Each related collection is bound by a relationship name string. The degradation-mechanism
    /// and component names appear both in the Load methods and in the property getters, and must
    /// stay identical in both places.
    /// </summary>
    public class RBISystem : EntityWrapper
    {
        /// <summary>
        /// These stay null until the matching property is first read or a Load method assigns them.
        /// </summary>
        private RelatedEntityCollection<PotentialDegradationMechanism> _potentialDegradationMechanisms;
        private RelatedEntityCollection<RBIComponent> _components;
        private RelatedEntityCollection<ReferenceDocument> _referenceDocuments;
        
        private MetadataReader _reader;
        /// <summary>
        /// Created once per instance for the entity's application user and then reused;
        /// LoadComponents uses it to look up relationship families.
        /// </summary>
        private MetadataReader Reader
        {
            get
            {
                if (this._reader == null)
                {
                    this._reader = MetadataReader.CreateInstance(base.Entity.ApplicationUser);
                }

                return this._reader;
            }
        }

        /// <summary>
        /// The order matters: the component joins the collection first, then receives this system,
        /// and only then is its entity updated, so whatever that call changes is included. The
        /// system entity is updated last.
        /// </summary>
        public void RelateComponentToSystem(RBIComponent component)
        {
            this.Components.Add(component);
            component.SpreadSystemPDMtoComponent(this);
            component.Entity.Update();
            this.Entity.Update();
        }

        public void Create()
        {
            try
            {
                // Only empty values get defaults, so creation data set before Create is kept. For
                // example, an empty CreatedBy becomes the current user's ID, while a non-empty one
                // is left alone.
                if (this.CreatedOn == null)
                {
                    // DateTime.Now gives local time, not UTC.
                    this.CreatedOn = DateTime.Now;
                }

                if (string.IsNullOrEmpty(this.CreatedBy))
                {
                    this.CreatedBy = base.Entity.ApplicationUser.UserID;
                }

                this.Entity.Update();
            }
            catch (Exception ex)
            {
                // Any failure, including one from Entity.Update, reaches callers as a
                // BeldaviaException carrying only the original message. Callers cannot catch the
                // inner exception type.
                throw new BeldaviaException(ex.Message);

            }
        }

        /// <summary>
        /// Only sets the two fields in memory and does not call Entity.Update; the caller must
        /// persist the change.
        /// </summary>
        public void UpdateInformation()
        {
            this.LastUpdatedBy = this.Entity.ApplicationUser.UserID;
            this.LastUpdatedOn = DateTime.Now;
        }

        #region
        public void LoadPotentialDegradationMechanisms()
        {
            Command cmd = new Command(this.Entity.ApplicationUser);
            cmd.Session = this.Entity.Session;
            // The family ID is placed inside brackets with each single quote doubled, so an ID of
            // A'B is written as A''B. The entity key is not pasted into the text; it is bound as a
            // parameter.
            cmd.CommandText = "SELECT "
                            + "pdm.*"
                            + ", system.ENTY_KEY "
                            + "FROM "
                            + "[" + this.Entity.Family.ID.Replace("'", "''") + "] system "
                            + "JOIN_SUCC [MI_PTDEMECH] pdm ON {MIR_HSPODEME} "
                            + "WHERE system.ENTY_KEY = (? :n)";

            // The key is bound as a long integer to the single (? :n) placeholder in the WHERE
            // clause.
            cmd.Parameters.Add(new CommandParameter(DataType.LongInteger, this.Entity.Key));
            cmd.Execute(RowsetMode.Scroll);

            // Assigned after the query runs, discarding any earlier collection. It uses the same
            // relationship name as the JOIN_SUCC clause and the PotentialDegradationMechanisms
            // getter.
            this._potentialDegradationMechanisms = new RelatedEntityCollection<PotentialDegradationMechanism>(this, "MIR_HSPODEME", true);
            }
        #endregion

        #region
        /// <summary>
        /// Loads degradation mechanisms first, then components. Reference documents are not loaded
        /// here.
        /// </summary>
        public void LoadEverything()
        {
            this.LoadPotentialDegradationMechanisms();
            this.LoadComponents();
        }
        #endregion

        #region
        public void LoadComponents()
        {
            // The explicit cast throws InvalidCastException if the found item is not a
            // RelationshipFamily. The name must match the one used when the collection is built
            // below.
            RelationshipFamily relationship = (RelationshipFamily)this.Reader.RelationshipFamilies.FindItem("MIR_HSRBICMP");
            // Relationships are loaded onto the entity before the collection is created, so the
            // new collection is built after they are present.
            this.Entity.LoadFamilyRelationships(relationship, true);

            // Replaces any collection the Components getter created earlier.
            this._components = new RelatedEntityCollection<RBIComponent>(this, "MIR_HSRBICMP", true);
        }
        #endregion

        #region

        public void Delete(bool loadRelationships)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region [DataField Properties]

        /// <summary>
        /// The field ID appears three times here, in the attribute, the getter and the setter; all
        /// three must be changed together. The same holds for every property below.
        /// </summary>
        [DataFieldProperty("MI_RBI_SYSTEM_ASSO_PT_DE_ME_C")]
        public string AssociatedPotentialDegradationMechanisms
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_ASSO_PT_DE_ME_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_ASSO_PT_DE_ME_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_COMM_TX")]
        public string Comments
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_COMM_TX");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_COMM_TX"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_CREAT_BY_C")]
        public string CreatedBy
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_CREAT_BY_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_CREAT_BY_C"].Value = value;
            }
        }

        /// <summary>
        /// Nullable: null means the date was never set, which is the condition Create checks before
        /// stamping the current time.
        /// </summary>
        [DataFieldProperty("MI_RBI_SYSTEM_CREAT_ON_D")]
        public DateTime? CreatedOn
        {
            get
            {
                return this.GetDateValue("MI_RBI_SYSTEM_CREAT_ON_D");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_CREAT_ON_D"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_EQU_FAM_1_C")]
        public string EquipmentFamilies1
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_EQU_FAM_1_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_EQU_FAM_1_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_FUNC_LOC_1_C")]
        public string FunctionLocations1
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_FUNC_LOC_1_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_FUNC_LOC_1_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_LAST_UP_BY_C")]
        public string LastUpdatedBy
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_LAST_UP_BY_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_LAST_UP_BY_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_LAST_UP_ON_D")]
        public DateTime? LastUpdatedOn
        {
            get
            {
                return this.GetDateValue("MI_RBI_SYSTEM_LAST_UP_ON_D");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_LAST_UP_ON_D"].Value = value;
            }
        }

        /// <summary>
        /// The setter assigns directly to the field's Value with no checks or conversion; the same
        /// applies to every string property in this region.
        /// </summary>
        [DataFieldProperty("MI_RBI_SYSTEM_PROC_UNIT_1_C")]
        public string ProcessUnit1
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_PROC_UNIT_1_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_PROC_UNIT_1_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_RBI_COMP_1_C")]
        public string RBIComponents1
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_RBI_COMP_1_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_RBI_COMP_1_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_RBI_SYS_DESC_C")]
        public string RBISystemDescription
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_RBI_SYS_DESC_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_RBI_SYS_DESC_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_RBI_SYS_FROM_C")]
        public string RBISystemFrom
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_RBI_SYS_FROM_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_RBI_SYS_FROM_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_RBI_SYS_ID_C")]
        public string RBISystemID
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_RBI_SYS_ID_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_RBI_SYS_ID_C"].Value = value;
            }
        }

        [DataFieldProperty("MI_RBI_SYSTEM_RBI_SYS_TO_C")]
        public string RBISystemTo
        {
            get
            {
                return this.GetStringValue("MI_RBI_SYSTEM_RBI_SYS_TO_C");
            }
            set
            {
                this.Entity.Fields["MI_RBI_SYSTEM_RBI_SYS_TO_C"].Value = value;
            }
        }
        #endregion

        #region [Related Entity Collections]

        /// <summary>
        /// First access builds the collection without running the query in
        /// LoadPotentialDegradationMechanisms; a later call to that method replaces the instance
        /// returned here.
        /// </summary>
        public RelatedEntityCollection<PotentialDegradationMechanism> PotentialDegradationMechanisms
        {
            get
            {
                if (this._potentialDegradationMechanisms == null)
                {
                    this._potentialDegradationMechanisms = new RelatedEntityCollection<PotentialDegradationMechanism>(this, "MIR_HSPODEME", true);
                }

                return this._potentialDegradationMechanisms;
            }
        }

        /// <summary>
        /// RelateComponentToSystem adds to this collection, so calling it creates the collection
        /// even if LoadComponents was never called.
        /// </summary>
        public RelatedEntityCollection<RBIComponent> Components
        {
            get
            {
                if (this._components == null)
                {
                    this._components = new RelatedEntityCollection<RBIComponent>(this, "MIR_HSRBICMP", true);
                }

                return this._components;
            }
        }

        /// <summary>
        /// Built only through this getter, since neither LoadEverything nor any other method here
        /// assigns it. Its relationship name is written in a different form from the MIR_ names
        /// used by the other two collections.
        /// </summary>
        public RelatedEntityCollection<ReferenceDocument> ReferenceDocuments
        {
            get
            {
                if (this._referenceDocuments == null)
                {
                    this._referenceDocuments = new RelatedEntityCollection<ReferenceDocument>(this, "MI Has Reference Documents", true);
                }

                return this._referenceDocuments;
            }
        }

        #endregion

    }

}
