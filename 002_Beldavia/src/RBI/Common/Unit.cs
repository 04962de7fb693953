namespace Beldavia.RBI.Common
{
    using System;
    using System.Linq;
    using Core.DataManager;
    using Core.DataManager.ObjectModel;

    /// <summary>
    /// Wraps a unit entity whose RBI systems are linked as successors through MIR_HSRBISYS.
    /// </summary>
    public class Unit:EntityWrapper
    {

        #region Properties

        /// <summary>
        /// Gets the related systems. This is the child entity.
        /// </summary>
        public RelatedEntityCollection<RBISystem> Systems
        {
            get
            {
                // The collection is built on first access and then kept. Both LoadSystems
                // overloads replace it so the next read sees what they loaded.
                if (_systems == null)
                {
                    _systems = new RelatedEntityCollection<RBISystem>(this, "MIR_HSRBISYS", true);
                }
                return _systems;
            }
        }

        #endregion



        #region Private Members

        /// <summary>
        /// Backing field for the Systems property of the Unit class.
        /// </summary>
        private RelatedEntityCollection<RBISystem> _systems = null;

        /// <summary>
        /// Backing field for the Reader property of the Unit class.
        /// </summary>
        private Beldavia.Core.Metadata.MetadataReader _reader = null;
       
        /// <summary>
        /// Gets an instance of MetadataReader
        /// </summary>
        private Beldavia.Core.Metadata.MetadataReader Reader
        {
            get
            {
                if (_reader == null)
                {
                    // One metadata reader is created per Unit for the entity's user and then
                    // reused.
                    _reader = Beldavia.Core.Metadata.MetadataReader.CreateInstance(this.Entity.ApplicationUser);
                }
                return _reader;
            }
        }

        #endregion




        #region Methods

        /// <summary>
        /// This method loads the systems of this unit directly from the database, 
        /// restricted to the systems with the given entity keys
        /// </summary>
        /// <param name="entityKeys"></param>
        public void LoadSystems(long[] entityKeys)
        {
            Command systemCommand = new Command(this.Entity.ApplicationUser);
            systemCommand.Session = base.Entity.Session;

            // Single quotes in the family ID are doubled before it is placed in the query text.
            // The unit key is the one bound parameter.
            systemCommand.CommandText = "SELECT system.*, unit.ENTY_KEY FROM [" + this.Entity.Family.ID.Replace("'", "''") + "] unit JOIN_SUCC [MI_RBiSYS00] system ON {MIR_HSRBISYS} WHERE unit.ENTY_KEY = (? :n) AND (";
            systemCommand.Parameters.Add(new CommandParameter(Core.Internals.DataType.Integer, this.Entity.Key));

            if (entityKeys.Length > 0)
            {
                // System keys are added as literals joined by OR. Keys {5, 9} give
                // "system.ENTY_KEY = 5 OR system.ENTY_KEY = 9)".
                systemCommand.CommandText += " system.ENTY_KEY = " + entityKeys[0].ToString();
            }
            else
            {
                // No keys given: the condition matches no system.
                systemCommand.CommandText += " 1 = 0";
            }

            for (int i = 1; i < entityKeys.Length; i++)
            {
                systemCommand.CommandText += " OR system.ENTY_KEY = " + entityKeys[i].ToString();
            }

            systemCommand.CommandText += ")";
            systemCommand.Execute(RowsetMode.Nonscrollable);

            // The collection is rebuilt only after the command has run.
            _systems = new RelatedEntityCollection<RBISystem>(this, "MIR_HSRBISYS", true);
        }

        /// <summary>
        /// This method eagerly loads the Systems of this Unit
        /// </summary>
        public void LoadSystems()
        {
            // The cast assumes the lookup of MIR_HSRBISYS returns a relationship family.
            Core.Metadata.RelationshipFamily relationshipFamily = (Core.Metadata.RelationshipFamily) this.Reader.RelationshipFamilies.FindItem("MIR_HSRBISYS");
            this.Entity.LoadFamilyRelationships(relationshipFamily, true);
            _systems = new RelatedEntityCollection<RBISystem>(this, "MIR_HSRBISYS", true);
        }  

       #endregion



    }
}
