using System;
using System.Security.Cryptography;
using Beldavia.Core.DataManager;
using Beldavia.Core.DataManager.ObjectModel;
using Beldavia.Core.Internals;
using Beldavia.Core.Metadata;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Integration.CMMS;

namespace Beldavia.Tests.Integration
{
    /// <summary>The records part 001 works on, made through the records layer and the part's own wrappers.</summary>
    public static class IntegrationRecords
    {
        public static readonly ApplicationUser Admin = new ApplicationUser("admin");

        public static Entity New(EntitySession session, string family)
        {
            return Entity.NewEntity(session, MetadataReader.CreateInstance(session.User).EntityFamilies.FindItem(family).Key);
        }

        public static Entity Find(string family, string id)
        {
            foreach (Entity entity in Entity.ExistingEntity(Admin, id))
                if (entity.Family.ID == family) return entity;
            return null;
        }

        /// <summary>
        /// An RFC SAP system of the SAP stand-in (user RFCUSER), or its web service when a WSDL address is given, its
        /// password encrypted as the connector keeps it (with the connector's key, a placeholder in its code); assigned
        /// to the user when one is given.
        /// </summary>
        public static Entity SapSystem(string name, bool isDefault, string asiPrefix, string assignedUser, string wsdl = null)
        {
            EntitySession session = new EntitySession(Admin);
            Entity system = New(session, "MI_SAPSYSTM");
            system.Fields["MI_SAPSYSTM_NAME_C"].Value = name;
            system.Fields["MI_SAPSYSTM_DEFAULT_SYSTEM_F"].Value = isDefault;
            system.Fields["MI_SAPSYSTM_CONN_TYPE_C"].Value = wsdl == null ? "RFC" : "WebService";
            system.Fields["MI_SAPSYSTM_CONN_STRING_C"].Value = wsdl ?? "ASHOST=sapsystem|SYSNR=00|CLIENT=800";
            system.Fields["MI_SAPSYSTM_USER_ID_C"].Value = "RFCUSER";
            system.Fields["MI_SAPSYSTM_ENCR_PASS_C"].Value = new SymmetricEncryption(new TripleDESCryptoServiceProvider()).EncryptString("secret", "<encryption-key>");
            system.Fields["MI_SAPSYSTM_ASI_FM_PREFIX_C"].Value = asiPrefix;
            if (assignedUser != null)
                Relationship.NewRelationship(Admin, MetadataReader.CreateInstance(Admin).RelationshipFamilies.FindItem("MI User Assignment").Key,
                    Find("MI Security User", assignedUser), system);
            system.Update();
            return system;
        }

        /// <summary>
        /// A CMMS system with an interface of each type given, run by the Oracle EBS rules (stubs/RulesLibrary.Cmms):
        /// functional locations (FLE) and work history (WH) mapped to records, keyed by the location and the order name.
        /// </summary>
        public static CMMSSystem CmmsSystem(string name, params InterfaceTypes[] types)
        {
            EntitySession session = new EntitySession(Admin);
            CMMSSystem system = EntityWrapper.CreateNew<CMMSSystem>(session, "MI_CMMSSYST");
            system.Name = name;
            system.Enabled = true;
            foreach (InterfaceTypes type in types)
            {
                CMMSInterface cmmsInterface = EntityWrapper.CreateNew<CMMSInterface>(session, "MI_CMMSINTF");
                cmmsInterface.InterfaceType = type;
                cmmsInterface.ProjectPath = @"Rules Library\Client\CMMSInterfaces\OracleEBS";
                cmmsInterface.Class = type == InterfaceTypes.FLE ? "FunctionalLocationExtraction" : "WorkHistory";
                cmmsInterface.Enabled = true;
                system.CMMSInterfaces.Add(cmmsInterface);
                if (type == InterfaceTypes.FLE)
                {
                    Map(session, cmmsInterface, "MI Functional Location", "MI_FNCLOC00_FNC_LOC_C", "SERIAL_NUMBER", true);
                    Map(session, cmmsInterface, "MI Functional Location", "MI_FNCLOC00_FNC_LOC_DESC_C", "DESCRIPTIVE_TEXT", false);
                }
                else
                {
                    Map(session, cmmsInterface, "MI Work History", "MI_EVWKHST_ORDER_NUMBE_C", "WORK_ORDER_NAME", true);
                    Map(session, cmmsInterface, "MI Work History", "MI_EVWKHST_ORDER_DESCR_C", "WO_DESCRIPTION", false);
                    Map(session, cmmsInterface, "MI Work History", "MI_EVWKHST_ASSET_ID_C", "WO_ASSET_NUMBER", false);
                }
            }
            system.Entity.Update();
            return system;
        }

        private static void Map(EntitySession session, CMMSInterface cmmsInterface, string family, string field, string element, bool isKey)
        {
            CMMSMapping mapping = EntityWrapper.CreateNew<CMMSMapping>(session, "MI_CMMSMAPG");
            mapping.RecordType = family;
            mapping.RecordField = field;
            mapping.ElementField = element;
            mapping.Approach = "Field";
            mapping.IsKey = isKey;
            cmmsInterface.CMMSMappings.Add(mapping);
        }
    }
}
