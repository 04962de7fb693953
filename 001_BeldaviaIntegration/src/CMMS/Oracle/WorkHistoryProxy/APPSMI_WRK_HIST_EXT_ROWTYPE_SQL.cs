namespace Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="APPS.MI_WRK_HIST_EXT_ROWTYPE_SQL", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract" +
        "_wrk_hist/")]
    public partial class APPSMI_WRK_HIST_EXT_ROWTYPE_SQL {
        
        private string sCHED_PARENT_WIP_ENTITY_NAMEField;
        
        private System.Nullable<System.DateTime> aCTUAL_START_DATEField;
        
        private bool aCTUAL_START_DATEFieldSpecified;
        
        private System.Nullable<decimal> wORK_ORDER_IDField;
        
        private bool wORK_ORDER_IDFieldSpecified;
        
        private string wORK_ORDER_NAMEField;
        
        private System.Nullable<decimal> eNTITY_TYPEField;
        
        private bool eNTITY_TYPEFieldSpecified;
        
        private System.Nullable<decimal> wO_ORGANIZATION_IDField;
        
        private bool wO_ORGANIZATION_IDFieldSpecified;
        
        private System.Nullable<System.DateTime> wO_LAST_UPDATE_DATEField;
        
        private bool wO_LAST_UPDATE_DATEFieldSpecified;
        
        private System.Nullable<decimal> wO_LAST_UPDATED_BYField;
        
        private bool wO_LAST_UPDATED_BYFieldSpecified;
        
        private System.Nullable<System.DateTime> wO_CREATION_DATEField;
        
        private bool wO_CREATION_DATEFieldSpecified;
        
        private System.Nullable<decimal> wO_CREATED_BYField;
        
        private bool wO_CREATED_BYFieldSpecified;
        
        private System.Nullable<decimal> wO_LAST_UPDATE_LOGINField;
        
        private bool wO_LAST_UPDATE_LOGINFieldSpecified;
        
        private string wO_DESCRIPTIONField;
        
        private System.Nullable<decimal> pRIMARY_ITEM_IDField;
        
        private bool pRIMARY_ITEM_IDFieldSpecified;
        
        private System.Nullable<decimal> wO_ASSET_GROUP_IDField;
        
        private bool wO_ASSET_GROUP_IDFieldSpecified;
        
        private string wO_ASSET_NUMBERField;
        
        private string wO_ASSET_DESCRIPTIONField;
        
        private string cLASS_CODEField;
        
        private System.Nullable<decimal> sTATUS_TYPEField;
        
        private bool sTATUS_TYPEFieldSpecified;
        
        private System.Nullable<decimal> pM_SCHEDULE_IDField;
        
        private bool pM_SCHEDULE_IDFieldSpecified;
        
        private string mANUAL_REBUILD_FLAGField;
        
        private string wORK_ORDER_TYPEField;
        
        private string wORK_ORDER_TYPE_DISPField;
        
        private System.Nullable<decimal> mATERIAL_ACCOUNTField;
        
        private bool mATERIAL_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> mATERIAL_OVERHEAD_ACCOUNTField;
        
        private bool mATERIAL_OVERHEAD_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> rESOURCE_ACCOUNTField;
        
        private bool rESOURCE_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> oUTSIDE_PROCESSING_ACCOUNTField;
        
        private bool oUTSIDE_PROCESSING_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> mATERIAL_VARIANCE_ACCOUNTField;
        
        private bool mATERIAL_VARIANCE_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> rESOURCE_VARIANCE_ACCOUNTField;
        
        private bool rESOURCE_VARIANCE_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> oUTSIDE_PROC_VARIANCE_ACCOUNTField;
        
        private bool oUTSIDE_PROC_VARIANCE_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> sTD_COST_ADJUSTMENT_ACCOUNTField;
        
        private bool sTD_COST_ADJUSTMENT_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> oVERHEAD_ACCOUNTField;
        
        private bool oVERHEAD_ACCOUNTFieldSpecified;
        
        private System.Nullable<decimal> oVERHEAD_VARIANCE_ACCOUNTField;
        
        private bool oVERHEAD_VARIANCE_ACCOUNTFieldSpecified;
        
        private System.Nullable<System.DateTime> sCHEDULED_START_DATEField;
        
        private bool sCHEDULED_START_DATEFieldSpecified;
        
        private System.Nullable<System.DateTime> sCHEDULED_COMPLETION_DATEField;
        
        private bool sCHEDULED_COMPLETION_DATEFieldSpecified;
        
        private System.Nullable<System.DateTime> dATE_RELEASEDField;
        
        private bool dATE_RELEASEDFieldSpecified;
        
        private System.Nullable<System.DateTime> dATE_COMPLETEDField;
        
        private bool dATE_COMPLETEDFieldSpecified;
        
        private System.Nullable<System.DateTime> dATE_CLOSEDField;
        
        private bool dATE_CLOSEDFieldSpecified;
        
        private System.Nullable<decimal> oWNING_DEPARTMENTField;
        
        private bool oWNING_DEPARTMENTFieldSpecified;
        
        private string oWNING_DEPARTMENT_CODEField;
        
        private string aCTIVITY_TYPEField;
        
        private string aCTIVITY_TYPE_DISPField;
        
        private string aCTIVITY_CAUSEField;
        
        private string aCTIVITY_CAUSE_DISPField;
        
        private System.Nullable<decimal> pRIORITYField;
        
        private bool pRIORITYFieldSpecified;
        
        private string pRIORITY_DISPField;
        
        private System.Nullable<System.DateTime> rEQUESTED_START_DATEField;
        
        private bool rEQUESTED_START_DATEFieldSpecified;
        
        private System.Nullable<System.DateTime> rEQUESTED_DUE_DATEField;
        
        private bool rEQUESTED_DUE_DATEFieldSpecified;
        
        private System.Nullable<decimal> eSTIMATION_STATUSField;
        
        private bool eSTIMATION_STATUSFieldSpecified;
        
        private string nOTIFICATION_REQUIREDField;
        
        private string sHUTDOWN_TYPEField;
        
        private string sHUTDOWN_TYPE_DISPField;
        
        private string tAGOUT_REQUIREDField;
        
        private string pLAN_MAINTENANCEField;
        
        private System.Nullable<decimal> fIRM_PLANNED_FLAGField;
        
        private bool fIRM_PLANNED_FLAGFieldSpecified;
        
        private System.Nullable<decimal> sCHEDULE_GROUP_IDField;
        
        private bool sCHEDULE_GROUP_IDFieldSpecified;
        
        private string sCHEDULE_GROUP_NAMEField;
        
        private string pROJECT_NUMBERField;
        
        private string pROJECT_NAMEField;
        
        private System.Nullable<decimal> pROJECT_IDField;
        
        private bool pROJECT_IDFieldSpecified;
        
        private string tASK_NUMBERField;
        
        private string tASK_NAMEField;
        
        private System.Nullable<decimal> tASK_IDField;
        
        private bool tASK_IDFieldSpecified;
        
        private System.Nullable<decimal> pARENT_WIP_ENTITY_IDField;
        
        private bool pARENT_WIP_ENTITY_IDFieldSpecified;
        
        private string pARENT_WIP_ENTITY_NAMEField;
        
        private System.Nullable<decimal> rEBUILD_ITEM_IDField;
        
        private bool rEBUILD_ITEM_IDFieldSpecified;
        
        private string rEBUILD_SERIAL_NUMBERField;
        
        private System.Nullable<decimal> bOM_REFERENCE_IDField;
        
        private bool bOM_REFERENCE_IDFieldSpecified;
        
        private System.Nullable<decimal> rOUTING_REFERENCE_IDField;
        
        private bool rOUTING_REFERENCE_IDFieldSpecified;
        
        private System.Nullable<decimal> cOMMON_BOM_SEQUENCE_IDField;
        
        private bool cOMMON_BOM_SEQUENCE_IDFieldSpecified;
        
        private System.Nullable<decimal> cOMMON_ROUTING_SEQUENCE_IDField;
        
        private bool cOMMON_ROUTING_SEQUENCE_IDFieldSpecified;
        
        private string aLTERNATE_BOM_DESIGNATORField;
        
        private string bOM_REVISIONField;
        
        private System.Nullable<System.DateTime> bOM_REVISION_DATEField;
        
        private bool bOM_REVISION_DATEFieldSpecified;
        
        private string aLTERNATE_ROUTING_DESIGNATORField;
        
        private string rOUTING_REVISIONField;
        
        private System.Nullable<System.DateTime> rOUTING_REVISION_DATEField;
        
        private bool rOUTING_REVISION_DATEFieldSpecified;
        
        private string cOMPLETION_SUBINVENTORYField;
        
        private System.Nullable<decimal> cOMPLETION_LOCATOR_IDField;
        
        private bool cOMPLETION_LOCATOR_IDFieldSpecified;
        
        private string lOT_NUMBERField;
        
        private string dEMAND_CLASSField;
        
        private string wO_ATTRIBUTE_CATEGORYField;
        
        private string wO_ATTRIBUTE1Field;
        
        private string wO_ATTRIBUTE2Field;
        
        private string wO_ATTRIBUTE3Field;
        
        private string wO_ATTRIBUTE4Field;
        
        private string wO_ATTRIBUTE5Field;
        
        private string wO_ATTRIBUTE6Field;
        
        private string wO_ATTRIBUTE7Field;
        
        private string wO_ATTRIBUTE8Field;
        
        private string wO_ATTRIBUTE9Field;
        
        private string wO_ATTRIBUTE10Field;
        
        private string wO_ATTRIBUTE11Field;
        
        private string wO_ATTRIBUTE12Field;
        
        private string wO_ATTRIBUTE13Field;
        
        private string wO_ATTRIBUTE14Field;
        
        private string wO_ATTRIBUTE15Field;
        
        private System.Nullable<decimal> iNSTANCE_IDField;
        
        private bool iNSTANCE_IDFieldSpecified;
        
        private string iNSTANCE_NUMBERField;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_SOURCEField;
        
        private bool mAINTENANCE_OBJECT_SOURCEFieldSpecified;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_TYPEField;
        
        private bool mAINTENANCE_OBJECT_TYPEFieldSpecified;
        
        private string sOURCEField;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_IDField;
        
        private bool mAINTENANCE_OBJECT_IDFieldSpecified;
        
        private System.Nullable<decimal> sERVICE_REQUEST_IDField;
        
        private bool sERVICE_REQUEST_IDFieldSpecified;
        
        private string sERVICE_REQUESTField;
        
        private string mATERIAL_ISSUE_BY_MOField;
        
        private string aCTIVITY_SOURCEField;
        
        private string aCTIVITY_SOURCE_MEANINGField;
        
        private System.Nullable<decimal> eAM_LINEAR_LOCATION_IDField;
        
        private bool eAM_LINEAR_LOCATION_IDFieldSpecified;
        
        private string pENDING_FLAGField;
        
        private System.Nullable<decimal> uSER_DEFINED_STATUS_IDField;
        
        private bool uSER_DEFINED_STATUS_IDFieldSpecified;
        
        private string wORK_ORDER_STATUSField;
        
        private string wORK_ORDER_STATUS_PENDINGField;
        
        private System.Nullable<System.DateTime> mATERIAL_SHORTAGE_CHECK_DATEField;
        
        private bool mATERIAL_SHORTAGE_CHECK_DATEFieldSpecified;
        
        private System.Nullable<decimal> mATERIAL_SHORTAGE_FLAGField;
        
        private bool mATERIAL_SHORTAGE_FLAGFieldSpecified;
        
        private string mATERIAL_SHORTAGE_DISPField;
        
        private System.Nullable<decimal> wORKFLOW_TYPEField;
        
        private bool wORKFLOW_TYPEFieldSpecified;
        
        private System.Nullable<decimal> wARRANTY_CLAIM_STATUSField;
        
        private bool wARRANTY_CLAIM_STATUSFieldSpecified;
        
        private System.Nullable<decimal> cYCLE_IDField;
        
        private bool cYCLE_IDFieldSpecified;
        
        private System.Nullable<decimal> sEQ_IDField;
        
        private bool sEQ_IDFieldSpecified;
        
        private string dS_SCHEDULED_FLAGField;
        
        private string wO_ASSET_SERIAL_NUMBERField;
        
        private System.Nullable<decimal> mAINT_ORGANIZATION_IDField;
        
        private bool mAINT_ORGANIZATION_IDFieldSpecified;
        
        private string wO_ASSET_REBUILD_GROUPField;
        
        private System.Nullable<System.DateTime> pM_SUGGESTED_START_DATEField;
        
        private bool pM_SUGGESTED_START_DATEFieldSpecified;
        
        private System.Nullable<System.DateTime> pM_SUGGESTED_END_DATEField;
        
        private bool pM_SUGGESTED_END_DATEFieldSpecified;
        
        private System.Nullable<decimal> fAILURE_IDField;
        
        private bool fAILURE_IDFieldSpecified;
        
        private System.Nullable<decimal> fAILURE_ENTRY_IDField;
        
        private bool fAILURE_ENTRY_IDFieldSpecified;
        
        private string fAILURE_CODEField;
        
        private string cAUSE_CODEField;
        
        private string rESOLUTION_CODEField;
        
        private string fAILURE_CODE_REQUIREDField;
        
        private System.Nullable<System.DateTime> fAILURE_DATEField;
        
        private bool fAILURE_DATEFieldSpecified;
        
        private string cOMMENTSField;
        
        private string pARENT_INSTANCE_NUMBERField;
        
        private System.Nullable<decimal> aCTUAL_TOTAL_COSTField;
        
        private bool aCTUAL_TOTAL_COSTFieldSpecified;
        
        private System.Nullable<decimal> aCTUAL_MATERIAL_COSTField;
        
        private bool aCTUAL_MATERIAL_COSTFieldSpecified;
        
        private System.Nullable<decimal> aCTUAL_LABOR_COSTField;
        
        private bool aCTUAL_LABOR_COSTFieldSpecified;
        
        private System.Nullable<decimal> aCTUAL_EQUIPMENT_COSTField;
        
        private bool aCTUAL_EQUIPMENT_COSTFieldSpecified;
        
        private System.Nullable<decimal> eSTIMATED_TOTAL_COSTField;
        
        private bool eSTIMATED_TOTAL_COSTFieldSpecified;
        
        private System.Nullable<decimal> eSTIMATED_MATERIAL_COSTField;
        
        private bool eSTIMATED_MATERIAL_COSTFieldSpecified;
        
        private System.Nullable<decimal> eSTIMATED_LABOR_COSTField;
        
        private bool eSTIMATED_LABOR_COSTFieldSpecified;
        
        private System.Nullable<decimal> eSTIMATED_EQUIPMENT_COSTField;
        
        private bool eSTIMATED_EQUIPMENT_COSTFieldSpecified;
        
        private System.Nullable<decimal> vARIANCE_TOTAL_COSTField;
        
        private bool vARIANCE_TOTAL_COSTFieldSpecified;
        
        private System.Nullable<decimal> vARIANCE_MATERIAL_COSTField;
        
        private bool vARIANCE_MATERIAL_COSTFieldSpecified;
        
        private System.Nullable<decimal> vARIANCE_LABOR_COSTField;
        
        private bool vARIANCE_LABOR_COSTFieldSpecified;
        
        private System.Nullable<decimal> vARIANCE_EQUIPMENT_COSTField;
        
        private bool vARIANCE_EQUIPMENT_COSTFieldSpecified;
        
        private string aSSET_TYPEField;
        
        private string pARENT_ASSET_TYPEField;
        
        private System.Nullable<decimal> aSSET_ACTIVITY_IDField;
        
        private bool aSSET_ACTIVITY_IDFieldSpecified;
        
        private string aSSET_ACTIVITYField;
        
        private string aSSET_ACTIVITY_DESCRIPTIONField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SCHED_PARENT_WIP_ENTITY_NAME {
            get {
                return this.sCHED_PARENT_WIP_ENTITY_NAMEField;
            }
            set {
                this.sCHED_PARENT_WIP_ENTITY_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ACTUAL_START_DATE {
            get {
                return this.aCTUAL_START_DATEField;
            }
            set {
                this.aCTUAL_START_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUAL_START_DATESpecified {
            get {
                return this.aCTUAL_START_DATEFieldSpecified;
            }
            set {
                this.aCTUAL_START_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_ORDER_ID {
            get {
                return this.wORK_ORDER_IDField;
            }
            set {
                this.wORK_ORDER_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_ORDER_IDSpecified {
            get {
                return this.wORK_ORDER_IDFieldSpecified;
            }
            set {
                this.wORK_ORDER_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_ORDER_NAME {
            get {
                return this.wORK_ORDER_NAMEField;
            }
            set {
                this.wORK_ORDER_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ENTITY_TYPE {
            get {
                return this.eNTITY_TYPEField;
            }
            set {
                this.eNTITY_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ENTITY_TYPESpecified {
            get {
                return this.eNTITY_TYPEFieldSpecified;
            }
            set {
                this.eNTITY_TYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_ORGANIZATION_ID {
            get {
                return this.wO_ORGANIZATION_IDField;
            }
            set {
                this.wO_ORGANIZATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_ORGANIZATION_IDSpecified {
            get {
                return this.wO_ORGANIZATION_IDFieldSpecified;
            }
            set {
                this.wO_ORGANIZATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> WO_LAST_UPDATE_DATE {
            get {
                return this.wO_LAST_UPDATE_DATEField;
            }
            set {
                this.wO_LAST_UPDATE_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_LAST_UPDATE_DATESpecified {
            get {
                return this.wO_LAST_UPDATE_DATEFieldSpecified;
            }
            set {
                this.wO_LAST_UPDATE_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_LAST_UPDATED_BY {
            get {
                return this.wO_LAST_UPDATED_BYField;
            }
            set {
                this.wO_LAST_UPDATED_BYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_LAST_UPDATED_BYSpecified {
            get {
                return this.wO_LAST_UPDATED_BYFieldSpecified;
            }
            set {
                this.wO_LAST_UPDATED_BYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> WO_CREATION_DATE {
            get {
                return this.wO_CREATION_DATEField;
            }
            set {
                this.wO_CREATION_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_CREATION_DATESpecified {
            get {
                return this.wO_CREATION_DATEFieldSpecified;
            }
            set {
                this.wO_CREATION_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_CREATED_BY {
            get {
                return this.wO_CREATED_BYField;
            }
            set {
                this.wO_CREATED_BYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_CREATED_BYSpecified {
            get {
                return this.wO_CREATED_BYFieldSpecified;
            }
            set {
                this.wO_CREATED_BYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_LAST_UPDATE_LOGIN {
            get {
                return this.wO_LAST_UPDATE_LOGINField;
            }
            set {
                this.wO_LAST_UPDATE_LOGINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_LAST_UPDATE_LOGINSpecified {
            get {
                return this.wO_LAST_UPDATE_LOGINFieldSpecified;
            }
            set {
                this.wO_LAST_UPDATE_LOGINFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_DESCRIPTION {
            get {
                return this.wO_DESCRIPTIONField;
            }
            set {
                this.wO_DESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PRIMARY_ITEM_ID {
            get {
                return this.pRIMARY_ITEM_IDField;
            }
            set {
                this.pRIMARY_ITEM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRIMARY_ITEM_IDSpecified {
            get {
                return this.pRIMARY_ITEM_IDFieldSpecified;
            }
            set {
                this.pRIMARY_ITEM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_ASSET_GROUP_ID {
            get {
                return this.wO_ASSET_GROUP_IDField;
            }
            set {
                this.wO_ASSET_GROUP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_ASSET_GROUP_IDSpecified {
            get {
                return this.wO_ASSET_GROUP_IDFieldSpecified;
            }
            set {
                this.wO_ASSET_GROUP_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ASSET_NUMBER {
            get {
                return this.wO_ASSET_NUMBERField;
            }
            set {
                this.wO_ASSET_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ASSET_DESCRIPTION {
            get {
                return this.wO_ASSET_DESCRIPTIONField;
            }
            set {
                this.wO_ASSET_DESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CLASS_CODE {
            get {
                return this.cLASS_CODEField;
            }
            set {
                this.cLASS_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> STATUS_TYPE {
            get {
                return this.sTATUS_TYPEField;
            }
            set {
                this.sTATUS_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STATUS_TYPESpecified {
            get {
                return this.sTATUS_TYPEFieldSpecified;
            }
            set {
                this.sTATUS_TYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PM_SCHEDULE_ID {
            get {
                return this.pM_SCHEDULE_IDField;
            }
            set {
                this.pM_SCHEDULE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PM_SCHEDULE_IDSpecified {
            get {
                return this.pM_SCHEDULE_IDFieldSpecified;
            }
            set {
                this.pM_SCHEDULE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MANUAL_REBUILD_FLAG {
            get {
                return this.mANUAL_REBUILD_FLAGField;
            }
            set {
                this.mANUAL_REBUILD_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_ORDER_TYPE {
            get {
                return this.wORK_ORDER_TYPEField;
            }
            set {
                this.wORK_ORDER_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_ORDER_TYPE_DISP {
            get {
                return this.wORK_ORDER_TYPE_DISPField;
            }
            set {
                this.wORK_ORDER_TYPE_DISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MATERIAL_ACCOUNT {
            get {
                return this.mATERIAL_ACCOUNTField;
            }
            set {
                this.mATERIAL_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MATERIAL_ACCOUNTSpecified {
            get {
                return this.mATERIAL_ACCOUNTFieldSpecified;
            }
            set {
                this.mATERIAL_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MATERIAL_OVERHEAD_ACCOUNT {
            get {
                return this.mATERIAL_OVERHEAD_ACCOUNTField;
            }
            set {
                this.mATERIAL_OVERHEAD_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MATERIAL_OVERHEAD_ACCOUNTSpecified {
            get {
                return this.mATERIAL_OVERHEAD_ACCOUNTFieldSpecified;
            }
            set {
                this.mATERIAL_OVERHEAD_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> RESOURCE_ACCOUNT {
            get {
                return this.rESOURCE_ACCOUNTField;
            }
            set {
                this.rESOURCE_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RESOURCE_ACCOUNTSpecified {
            get {
                return this.rESOURCE_ACCOUNTFieldSpecified;
            }
            set {
                this.rESOURCE_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OUTSIDE_PROCESSING_ACCOUNT {
            get {
                return this.oUTSIDE_PROCESSING_ACCOUNTField;
            }
            set {
                this.oUTSIDE_PROCESSING_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OUTSIDE_PROCESSING_ACCOUNTSpecified {
            get {
                return this.oUTSIDE_PROCESSING_ACCOUNTFieldSpecified;
            }
            set {
                this.oUTSIDE_PROCESSING_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MATERIAL_VARIANCE_ACCOUNT {
            get {
                return this.mATERIAL_VARIANCE_ACCOUNTField;
            }
            set {
                this.mATERIAL_VARIANCE_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MATERIAL_VARIANCE_ACCOUNTSpecified {
            get {
                return this.mATERIAL_VARIANCE_ACCOUNTFieldSpecified;
            }
            set {
                this.mATERIAL_VARIANCE_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> RESOURCE_VARIANCE_ACCOUNT {
            get {
                return this.rESOURCE_VARIANCE_ACCOUNTField;
            }
            set {
                this.rESOURCE_VARIANCE_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RESOURCE_VARIANCE_ACCOUNTSpecified {
            get {
                return this.rESOURCE_VARIANCE_ACCOUNTFieldSpecified;
            }
            set {
                this.rESOURCE_VARIANCE_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OUTSIDE_PROC_VARIANCE_ACCOUNT {
            get {
                return this.oUTSIDE_PROC_VARIANCE_ACCOUNTField;
            }
            set {
                this.oUTSIDE_PROC_VARIANCE_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OUTSIDE_PROC_VARIANCE_ACCOUNTSpecified {
            get {
                return this.oUTSIDE_PROC_VARIANCE_ACCOUNTFieldSpecified;
            }
            set {
                this.oUTSIDE_PROC_VARIANCE_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> STD_COST_ADJUSTMENT_ACCOUNT {
            get {
                return this.sTD_COST_ADJUSTMENT_ACCOUNTField;
            }
            set {
                this.sTD_COST_ADJUSTMENT_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STD_COST_ADJUSTMENT_ACCOUNTSpecified {
            get {
                return this.sTD_COST_ADJUSTMENT_ACCOUNTFieldSpecified;
            }
            set {
                this.sTD_COST_ADJUSTMENT_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OVERHEAD_ACCOUNT {
            get {
                return this.oVERHEAD_ACCOUNTField;
            }
            set {
                this.oVERHEAD_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OVERHEAD_ACCOUNTSpecified {
            get {
                return this.oVERHEAD_ACCOUNTFieldSpecified;
            }
            set {
                this.oVERHEAD_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OVERHEAD_VARIANCE_ACCOUNT {
            get {
                return this.oVERHEAD_VARIANCE_ACCOUNTField;
            }
            set {
                this.oVERHEAD_VARIANCE_ACCOUNTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OVERHEAD_VARIANCE_ACCOUNTSpecified {
            get {
                return this.oVERHEAD_VARIANCE_ACCOUNTFieldSpecified;
            }
            set {
                this.oVERHEAD_VARIANCE_ACCOUNTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SCHEDULED_START_DATE {
            get {
                return this.sCHEDULED_START_DATEField;
            }
            set {
                this.sCHEDULED_START_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SCHEDULED_START_DATESpecified {
            get {
                return this.sCHEDULED_START_DATEFieldSpecified;
            }
            set {
                this.sCHEDULED_START_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SCHEDULED_COMPLETION_DATE {
            get {
                return this.sCHEDULED_COMPLETION_DATEField;
            }
            set {
                this.sCHEDULED_COMPLETION_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SCHEDULED_COMPLETION_DATESpecified {
            get {
                return this.sCHEDULED_COMPLETION_DATEFieldSpecified;
            }
            set {
                this.sCHEDULED_COMPLETION_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DATE_RELEASED {
            get {
                return this.dATE_RELEASEDField;
            }
            set {
                this.dATE_RELEASEDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DATE_RELEASEDSpecified {
            get {
                return this.dATE_RELEASEDFieldSpecified;
            }
            set {
                this.dATE_RELEASEDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DATE_COMPLETED {
            get {
                return this.dATE_COMPLETEDField;
            }
            set {
                this.dATE_COMPLETEDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DATE_COMPLETEDSpecified {
            get {
                return this.dATE_COMPLETEDFieldSpecified;
            }
            set {
                this.dATE_COMPLETEDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DATE_CLOSED {
            get {
                return this.dATE_CLOSEDField;
            }
            set {
                this.dATE_CLOSEDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DATE_CLOSEDSpecified {
            get {
                return this.dATE_CLOSEDFieldSpecified;
            }
            set {
                this.dATE_CLOSEDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OWNING_DEPARTMENT {
            get {
                return this.oWNING_DEPARTMENTField;
            }
            set {
                this.oWNING_DEPARTMENTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OWNING_DEPARTMENTSpecified {
            get {
                return this.oWNING_DEPARTMENTFieldSpecified;
            }
            set {
                this.oWNING_DEPARTMENTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OWNING_DEPARTMENT_CODE {
            get {
                return this.oWNING_DEPARTMENT_CODEField;
            }
            set {
                this.oWNING_DEPARTMENT_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTIVITY_TYPE {
            get {
                return this.aCTIVITY_TYPEField;
            }
            set {
                this.aCTIVITY_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTIVITY_TYPE_DISP {
            get {
                return this.aCTIVITY_TYPE_DISPField;
            }
            set {
                this.aCTIVITY_TYPE_DISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTIVITY_CAUSE {
            get {
                return this.aCTIVITY_CAUSEField;
            }
            set {
                this.aCTIVITY_CAUSEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTIVITY_CAUSE_DISP {
            get {
                return this.aCTIVITY_CAUSE_DISPField;
            }
            set {
                this.aCTIVITY_CAUSE_DISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PRIORITY {
            get {
                return this.pRIORITYField;
            }
            set {
                this.pRIORITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRIORITYSpecified {
            get {
                return this.pRIORITYFieldSpecified;
            }
            set {
                this.pRIORITYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PRIORITY_DISP {
            get {
                return this.pRIORITY_DISPField;
            }
            set {
                this.pRIORITY_DISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> REQUESTED_START_DATE {
            get {
                return this.rEQUESTED_START_DATEField;
            }
            set {
                this.rEQUESTED_START_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REQUESTED_START_DATESpecified {
            get {
                return this.rEQUESTED_START_DATEFieldSpecified;
            }
            set {
                this.rEQUESTED_START_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> REQUESTED_DUE_DATE {
            get {
                return this.rEQUESTED_DUE_DATEField;
            }
            set {
                this.rEQUESTED_DUE_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REQUESTED_DUE_DATESpecified {
            get {
                return this.rEQUESTED_DUE_DATEFieldSpecified;
            }
            set {
                this.rEQUESTED_DUE_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ESTIMATION_STATUS {
            get {
                return this.eSTIMATION_STATUSField;
            }
            set {
                this.eSTIMATION_STATUSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESTIMATION_STATUSSpecified {
            get {
                return this.eSTIMATION_STATUSFieldSpecified;
            }
            set {
                this.eSTIMATION_STATUSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NOTIFICATION_REQUIRED {
            get {
                return this.nOTIFICATION_REQUIREDField;
            }
            set {
                this.nOTIFICATION_REQUIREDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SHUTDOWN_TYPE {
            get {
                return this.sHUTDOWN_TYPEField;
            }
            set {
                this.sHUTDOWN_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SHUTDOWN_TYPE_DISP {
            get {
                return this.sHUTDOWN_TYPE_DISPField;
            }
            set {
                this.sHUTDOWN_TYPE_DISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAGOUT_REQUIRED {
            get {
                return this.tAGOUT_REQUIREDField;
            }
            set {
                this.tAGOUT_REQUIREDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PLAN_MAINTENANCE {
            get {
                return this.pLAN_MAINTENANCEField;
            }
            set {
                this.pLAN_MAINTENANCEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FIRM_PLANNED_FLAG {
            get {
                return this.fIRM_PLANNED_FLAGField;
            }
            set {
                this.fIRM_PLANNED_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FIRM_PLANNED_FLAGSpecified {
            get {
                return this.fIRM_PLANNED_FLAGFieldSpecified;
            }
            set {
                this.fIRM_PLANNED_FLAGFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> SCHEDULE_GROUP_ID {
            get {
                return this.sCHEDULE_GROUP_IDField;
            }
            set {
                this.sCHEDULE_GROUP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SCHEDULE_GROUP_IDSpecified {
            get {
                return this.sCHEDULE_GROUP_IDFieldSpecified;
            }
            set {
                this.sCHEDULE_GROUP_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SCHEDULE_GROUP_NAME {
            get {
                return this.sCHEDULE_GROUP_NAMEField;
            }
            set {
                this.sCHEDULE_GROUP_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PROJECT_NUMBER {
            get {
                return this.pROJECT_NUMBERField;
            }
            set {
                this.pROJECT_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PROJECT_NAME {
            get {
                return this.pROJECT_NAMEField;
            }
            set {
                this.pROJECT_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PROJECT_ID {
            get {
                return this.pROJECT_IDField;
            }
            set {
                this.pROJECT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROJECT_IDSpecified {
            get {
                return this.pROJECT_IDFieldSpecified;
            }
            set {
                this.pROJECT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TASK_NUMBER {
            get {
                return this.tASK_NUMBERField;
            }
            set {
                this.tASK_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TASK_NAME {
            get {
                return this.tASK_NAMEField;
            }
            set {
                this.tASK_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> TASK_ID {
            get {
                return this.tASK_IDField;
            }
            set {
                this.tASK_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TASK_IDSpecified {
            get {
                return this.tASK_IDFieldSpecified;
            }
            set {
                this.tASK_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PARENT_WIP_ENTITY_ID {
            get {
                return this.pARENT_WIP_ENTITY_IDField;
            }
            set {
                this.pARENT_WIP_ENTITY_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PARENT_WIP_ENTITY_IDSpecified {
            get {
                return this.pARENT_WIP_ENTITY_IDFieldSpecified;
            }
            set {
                this.pARENT_WIP_ENTITY_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PARENT_WIP_ENTITY_NAME {
            get {
                return this.pARENT_WIP_ENTITY_NAMEField;
            }
            set {
                this.pARENT_WIP_ENTITY_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> REBUILD_ITEM_ID {
            get {
                return this.rEBUILD_ITEM_IDField;
            }
            set {
                this.rEBUILD_ITEM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REBUILD_ITEM_IDSpecified {
            get {
                return this.rEBUILD_ITEM_IDFieldSpecified;
            }
            set {
                this.rEBUILD_ITEM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string REBUILD_SERIAL_NUMBER {
            get {
                return this.rEBUILD_SERIAL_NUMBERField;
            }
            set {
                this.rEBUILD_SERIAL_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> BOM_REFERENCE_ID {
            get {
                return this.bOM_REFERENCE_IDField;
            }
            set {
                this.bOM_REFERENCE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BOM_REFERENCE_IDSpecified {
            get {
                return this.bOM_REFERENCE_IDFieldSpecified;
            }
            set {
                this.bOM_REFERENCE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ROUTING_REFERENCE_ID {
            get {
                return this.rOUTING_REFERENCE_IDField;
            }
            set {
                this.rOUTING_REFERENCE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ROUTING_REFERENCE_IDSpecified {
            get {
                return this.rOUTING_REFERENCE_IDFieldSpecified;
            }
            set {
                this.rOUTING_REFERENCE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> COMMON_BOM_SEQUENCE_ID {
            get {
                return this.cOMMON_BOM_SEQUENCE_IDField;
            }
            set {
                this.cOMMON_BOM_SEQUENCE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMMON_BOM_SEQUENCE_IDSpecified {
            get {
                return this.cOMMON_BOM_SEQUENCE_IDFieldSpecified;
            }
            set {
                this.cOMMON_BOM_SEQUENCE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> COMMON_ROUTING_SEQUENCE_ID {
            get {
                return this.cOMMON_ROUTING_SEQUENCE_IDField;
            }
            set {
                this.cOMMON_ROUTING_SEQUENCE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMMON_ROUTING_SEQUENCE_IDSpecified {
            get {
                return this.cOMMON_ROUTING_SEQUENCE_IDFieldSpecified;
            }
            set {
                this.cOMMON_ROUTING_SEQUENCE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ALTERNATE_BOM_DESIGNATOR {
            get {
                return this.aLTERNATE_BOM_DESIGNATORField;
            }
            set {
                this.aLTERNATE_BOM_DESIGNATORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BOM_REVISION {
            get {
                return this.bOM_REVISIONField;
            }
            set {
                this.bOM_REVISIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> BOM_REVISION_DATE {
            get {
                return this.bOM_REVISION_DATEField;
            }
            set {
                this.bOM_REVISION_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BOM_REVISION_DATESpecified {
            get {
                return this.bOM_REVISION_DATEFieldSpecified;
            }
            set {
                this.bOM_REVISION_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ALTERNATE_ROUTING_DESIGNATOR {
            get {
                return this.aLTERNATE_ROUTING_DESIGNATORField;
            }
            set {
                this.aLTERNATE_ROUTING_DESIGNATORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ROUTING_REVISION {
            get {
                return this.rOUTING_REVISIONField;
            }
            set {
                this.rOUTING_REVISIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ROUTING_REVISION_DATE {
            get {
                return this.rOUTING_REVISION_DATEField;
            }
            set {
                this.rOUTING_REVISION_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ROUTING_REVISION_DATESpecified {
            get {
                return this.rOUTING_REVISION_DATEFieldSpecified;
            }
            set {
                this.rOUTING_REVISION_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string COMPLETION_SUBINVENTORY {
            get {
                return this.cOMPLETION_SUBINVENTORYField;
            }
            set {
                this.cOMPLETION_SUBINVENTORYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> COMPLETION_LOCATOR_ID {
            get {
                return this.cOMPLETION_LOCATOR_IDField;
            }
            set {
                this.cOMPLETION_LOCATOR_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMPLETION_LOCATOR_IDSpecified {
            get {
                return this.cOMPLETION_LOCATOR_IDFieldSpecified;
            }
            set {
                this.cOMPLETION_LOCATOR_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LOT_NUMBER {
            get {
                return this.lOT_NUMBERField;
            }
            set {
                this.lOT_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DEMAND_CLASS {
            get {
                return this.dEMAND_CLASSField;
            }
            set {
                this.dEMAND_CLASSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE_CATEGORY {
            get {
                return this.wO_ATTRIBUTE_CATEGORYField;
            }
            set {
                this.wO_ATTRIBUTE_CATEGORYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE1 {
            get {
                return this.wO_ATTRIBUTE1Field;
            }
            set {
                this.wO_ATTRIBUTE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE2 {
            get {
                return this.wO_ATTRIBUTE2Field;
            }
            set {
                this.wO_ATTRIBUTE2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE3 {
            get {
                return this.wO_ATTRIBUTE3Field;
            }
            set {
                this.wO_ATTRIBUTE3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE4 {
            get {
                return this.wO_ATTRIBUTE4Field;
            }
            set {
                this.wO_ATTRIBUTE4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE5 {
            get {
                return this.wO_ATTRIBUTE5Field;
            }
            set {
                this.wO_ATTRIBUTE5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE6 {
            get {
                return this.wO_ATTRIBUTE6Field;
            }
            set {
                this.wO_ATTRIBUTE6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE7 {
            get {
                return this.wO_ATTRIBUTE7Field;
            }
            set {
                this.wO_ATTRIBUTE7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE8 {
            get {
                return this.wO_ATTRIBUTE8Field;
            }
            set {
                this.wO_ATTRIBUTE8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE9 {
            get {
                return this.wO_ATTRIBUTE9Field;
            }
            set {
                this.wO_ATTRIBUTE9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE10 {
            get {
                return this.wO_ATTRIBUTE10Field;
            }
            set {
                this.wO_ATTRIBUTE10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE11 {
            get {
                return this.wO_ATTRIBUTE11Field;
            }
            set {
                this.wO_ATTRIBUTE11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE12 {
            get {
                return this.wO_ATTRIBUTE12Field;
            }
            set {
                this.wO_ATTRIBUTE12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE13 {
            get {
                return this.wO_ATTRIBUTE13Field;
            }
            set {
                this.wO_ATTRIBUTE13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE14 {
            get {
                return this.wO_ATTRIBUTE14Field;
            }
            set {
                this.wO_ATTRIBUTE14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ATTRIBUTE15 {
            get {
                return this.wO_ATTRIBUTE15Field;
            }
            set {
                this.wO_ATTRIBUTE15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> INSTANCE_ID {
            get {
                return this.iNSTANCE_IDField;
            }
            set {
                this.iNSTANCE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INSTANCE_IDSpecified {
            get {
                return this.iNSTANCE_IDFieldSpecified;
            }
            set {
                this.iNSTANCE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string INSTANCE_NUMBER {
            get {
                return this.iNSTANCE_NUMBERField;
            }
            set {
                this.iNSTANCE_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAINTENANCE_OBJECT_SOURCE {
            get {
                return this.mAINTENANCE_OBJECT_SOURCEField;
            }
            set {
                this.mAINTENANCE_OBJECT_SOURCEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAINTENANCE_OBJECT_SOURCESpecified {
            get {
                return this.mAINTENANCE_OBJECT_SOURCEFieldSpecified;
            }
            set {
                this.mAINTENANCE_OBJECT_SOURCEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAINTENANCE_OBJECT_TYPE {
            get {
                return this.mAINTENANCE_OBJECT_TYPEField;
            }
            set {
                this.mAINTENANCE_OBJECT_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAINTENANCE_OBJECT_TYPESpecified {
            get {
                return this.mAINTENANCE_OBJECT_TYPEFieldSpecified;
            }
            set {
                this.mAINTENANCE_OBJECT_TYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SOURCE {
            get {
                return this.sOURCEField;
            }
            set {
                this.sOURCEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAINTENANCE_OBJECT_ID {
            get {
                return this.mAINTENANCE_OBJECT_IDField;
            }
            set {
                this.mAINTENANCE_OBJECT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAINTENANCE_OBJECT_IDSpecified {
            get {
                return this.mAINTENANCE_OBJECT_IDFieldSpecified;
            }
            set {
                this.mAINTENANCE_OBJECT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> SERVICE_REQUEST_ID {
            get {
                return this.sERVICE_REQUEST_IDField;
            }
            set {
                this.sERVICE_REQUEST_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SERVICE_REQUEST_IDSpecified {
            get {
                return this.sERVICE_REQUEST_IDFieldSpecified;
            }
            set {
                this.sERVICE_REQUEST_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SERVICE_REQUEST {
            get {
                return this.sERVICE_REQUESTField;
            }
            set {
                this.sERVICE_REQUESTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MATERIAL_ISSUE_BY_MO {
            get {
                return this.mATERIAL_ISSUE_BY_MOField;
            }
            set {
                this.mATERIAL_ISSUE_BY_MOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTIVITY_SOURCE {
            get {
                return this.aCTIVITY_SOURCEField;
            }
            set {
                this.aCTIVITY_SOURCEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ACTIVITY_SOURCE_MEANING {
            get {
                return this.aCTIVITY_SOURCE_MEANINGField;
            }
            set {
                this.aCTIVITY_SOURCE_MEANINGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EAM_LINEAR_LOCATION_ID {
            get {
                return this.eAM_LINEAR_LOCATION_IDField;
            }
            set {
                this.eAM_LINEAR_LOCATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EAM_LINEAR_LOCATION_IDSpecified {
            get {
                return this.eAM_LINEAR_LOCATION_IDFieldSpecified;
            }
            set {
                this.eAM_LINEAR_LOCATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PENDING_FLAG {
            get {
                return this.pENDING_FLAGField;
            }
            set {
                this.pENDING_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> USER_DEFINED_STATUS_ID {
            get {
                return this.uSER_DEFINED_STATUS_IDField;
            }
            set {
                this.uSER_DEFINED_STATUS_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool USER_DEFINED_STATUS_IDSpecified {
            get {
                return this.uSER_DEFINED_STATUS_IDFieldSpecified;
            }
            set {
                this.uSER_DEFINED_STATUS_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_ORDER_STATUS {
            get {
                return this.wORK_ORDER_STATUSField;
            }
            set {
                this.wORK_ORDER_STATUSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_ORDER_STATUS_PENDING {
            get {
                return this.wORK_ORDER_STATUS_PENDINGField;
            }
            set {
                this.wORK_ORDER_STATUS_PENDINGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> MATERIAL_SHORTAGE_CHECK_DATE {
            get {
                return this.mATERIAL_SHORTAGE_CHECK_DATEField;
            }
            set {
                this.mATERIAL_SHORTAGE_CHECK_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MATERIAL_SHORTAGE_CHECK_DATESpecified {
            get {
                return this.mATERIAL_SHORTAGE_CHECK_DATEFieldSpecified;
            }
            set {
                this.mATERIAL_SHORTAGE_CHECK_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MATERIAL_SHORTAGE_FLAG {
            get {
                return this.mATERIAL_SHORTAGE_FLAGField;
            }
            set {
                this.mATERIAL_SHORTAGE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MATERIAL_SHORTAGE_FLAGSpecified {
            get {
                return this.mATERIAL_SHORTAGE_FLAGFieldSpecified;
            }
            set {
                this.mATERIAL_SHORTAGE_FLAGFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MATERIAL_SHORTAGE_DISP {
            get {
                return this.mATERIAL_SHORTAGE_DISPField;
            }
            set {
                this.mATERIAL_SHORTAGE_DISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORKFLOW_TYPE {
            get {
                return this.wORKFLOW_TYPEField;
            }
            set {
                this.wORKFLOW_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORKFLOW_TYPESpecified {
            get {
                return this.wORKFLOW_TYPEFieldSpecified;
            }
            set {
                this.wORKFLOW_TYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WARRANTY_CLAIM_STATUS {
            get {
                return this.wARRANTY_CLAIM_STATUSField;
            }
            set {
                this.wARRANTY_CLAIM_STATUSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WARRANTY_CLAIM_STATUSSpecified {
            get {
                return this.wARRANTY_CLAIM_STATUSFieldSpecified;
            }
            set {
                this.wARRANTY_CLAIM_STATUSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CYCLE_ID {
            get {
                return this.cYCLE_IDField;
            }
            set {
                this.cYCLE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CYCLE_IDSpecified {
            get {
                return this.cYCLE_IDFieldSpecified;
            }
            set {
                this.cYCLE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> SEQ_ID {
            get {
                return this.sEQ_IDField;
            }
            set {
                this.sEQ_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SEQ_IDSpecified {
            get {
                return this.sEQ_IDFieldSpecified;
            }
            set {
                this.sEQ_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DS_SCHEDULED_FLAG {
            get {
                return this.dS_SCHEDULED_FLAGField;
            }
            set {
                this.dS_SCHEDULED_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ASSET_SERIAL_NUMBER {
            get {
                return this.wO_ASSET_SERIAL_NUMBERField;
            }
            set {
                this.wO_ASSET_SERIAL_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAINT_ORGANIZATION_ID {
            get {
                return this.mAINT_ORGANIZATION_IDField;
            }
            set {
                this.mAINT_ORGANIZATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAINT_ORGANIZATION_IDSpecified {
            get {
                return this.mAINT_ORGANIZATION_IDFieldSpecified;
            }
            set {
                this.mAINT_ORGANIZATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_ASSET_REBUILD_GROUP {
            get {
                return this.wO_ASSET_REBUILD_GROUPField;
            }
            set {
                this.wO_ASSET_REBUILD_GROUPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PM_SUGGESTED_START_DATE {
            get {
                return this.pM_SUGGESTED_START_DATEField;
            }
            set {
                this.pM_SUGGESTED_START_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PM_SUGGESTED_START_DATESpecified {
            get {
                return this.pM_SUGGESTED_START_DATEFieldSpecified;
            }
            set {
                this.pM_SUGGESTED_START_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PM_SUGGESTED_END_DATE {
            get {
                return this.pM_SUGGESTED_END_DATEField;
            }
            set {
                this.pM_SUGGESTED_END_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PM_SUGGESTED_END_DATESpecified {
            get {
                return this.pM_SUGGESTED_END_DATEFieldSpecified;
            }
            set {
                this.pM_SUGGESTED_END_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FAILURE_ID {
            get {
                return this.fAILURE_IDField;
            }
            set {
                this.fAILURE_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAILURE_IDSpecified {
            get {
                return this.fAILURE_IDFieldSpecified;
            }
            set {
                this.fAILURE_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FAILURE_ENTRY_ID {
            get {
                return this.fAILURE_ENTRY_IDField;
            }
            set {
                this.fAILURE_ENTRY_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAILURE_ENTRY_IDSpecified {
            get {
                return this.fAILURE_ENTRY_IDFieldSpecified;
            }
            set {
                this.fAILURE_ENTRY_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAILURE_CODE {
            get {
                return this.fAILURE_CODEField;
            }
            set {
                this.fAILURE_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAUSE_CODE {
            get {
                return this.cAUSE_CODEField;
            }
            set {
                this.cAUSE_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RESOLUTION_CODE {
            get {
                return this.rESOLUTION_CODEField;
            }
            set {
                this.rESOLUTION_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAILURE_CODE_REQUIRED {
            get {
                return this.fAILURE_CODE_REQUIREDField;
            }
            set {
                this.fAILURE_CODE_REQUIREDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FAILURE_DATE {
            get {
                return this.fAILURE_DATEField;
            }
            set {
                this.fAILURE_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAILURE_DATESpecified {
            get {
                return this.fAILURE_DATEFieldSpecified;
            }
            set {
                this.fAILURE_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string COMMENTS {
            get {
                return this.cOMMENTSField;
            }
            set {
                this.cOMMENTSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PARENT_INSTANCE_NUMBER {
            get {
                return this.pARENT_INSTANCE_NUMBERField;
            }
            set {
                this.pARENT_INSTANCE_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ACTUAL_TOTAL_COST {
            get {
                return this.aCTUAL_TOTAL_COSTField;
            }
            set {
                this.aCTUAL_TOTAL_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUAL_TOTAL_COSTSpecified {
            get {
                return this.aCTUAL_TOTAL_COSTFieldSpecified;
            }
            set {
                this.aCTUAL_TOTAL_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ACTUAL_MATERIAL_COST {
            get {
                return this.aCTUAL_MATERIAL_COSTField;
            }
            set {
                this.aCTUAL_MATERIAL_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUAL_MATERIAL_COSTSpecified {
            get {
                return this.aCTUAL_MATERIAL_COSTFieldSpecified;
            }
            set {
                this.aCTUAL_MATERIAL_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ACTUAL_LABOR_COST {
            get {
                return this.aCTUAL_LABOR_COSTField;
            }
            set {
                this.aCTUAL_LABOR_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUAL_LABOR_COSTSpecified {
            get {
                return this.aCTUAL_LABOR_COSTFieldSpecified;
            }
            set {
                this.aCTUAL_LABOR_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ACTUAL_EQUIPMENT_COST {
            get {
                return this.aCTUAL_EQUIPMENT_COSTField;
            }
            set {
                this.aCTUAL_EQUIPMENT_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTUAL_EQUIPMENT_COSTSpecified {
            get {
                return this.aCTUAL_EQUIPMENT_COSTFieldSpecified;
            }
            set {
                this.aCTUAL_EQUIPMENT_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ESTIMATED_TOTAL_COST {
            get {
                return this.eSTIMATED_TOTAL_COSTField;
            }
            set {
                this.eSTIMATED_TOTAL_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESTIMATED_TOTAL_COSTSpecified {
            get {
                return this.eSTIMATED_TOTAL_COSTFieldSpecified;
            }
            set {
                this.eSTIMATED_TOTAL_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ESTIMATED_MATERIAL_COST {
            get {
                return this.eSTIMATED_MATERIAL_COSTField;
            }
            set {
                this.eSTIMATED_MATERIAL_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESTIMATED_MATERIAL_COSTSpecified {
            get {
                return this.eSTIMATED_MATERIAL_COSTFieldSpecified;
            }
            set {
                this.eSTIMATED_MATERIAL_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ESTIMATED_LABOR_COST {
            get {
                return this.eSTIMATED_LABOR_COSTField;
            }
            set {
                this.eSTIMATED_LABOR_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESTIMATED_LABOR_COSTSpecified {
            get {
                return this.eSTIMATED_LABOR_COSTFieldSpecified;
            }
            set {
                this.eSTIMATED_LABOR_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ESTIMATED_EQUIPMENT_COST {
            get {
                return this.eSTIMATED_EQUIPMENT_COSTField;
            }
            set {
                this.eSTIMATED_EQUIPMENT_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESTIMATED_EQUIPMENT_COSTSpecified {
            get {
                return this.eSTIMATED_EQUIPMENT_COSTFieldSpecified;
            }
            set {
                this.eSTIMATED_EQUIPMENT_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> VARIANCE_TOTAL_COST {
            get {
                return this.vARIANCE_TOTAL_COSTField;
            }
            set {
                this.vARIANCE_TOTAL_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VARIANCE_TOTAL_COSTSpecified {
            get {
                return this.vARIANCE_TOTAL_COSTFieldSpecified;
            }
            set {
                this.vARIANCE_TOTAL_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> VARIANCE_MATERIAL_COST {
            get {
                return this.vARIANCE_MATERIAL_COSTField;
            }
            set {
                this.vARIANCE_MATERIAL_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VARIANCE_MATERIAL_COSTSpecified {
            get {
                return this.vARIANCE_MATERIAL_COSTFieldSpecified;
            }
            set {
                this.vARIANCE_MATERIAL_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> VARIANCE_LABOR_COST {
            get {
                return this.vARIANCE_LABOR_COSTField;
            }
            set {
                this.vARIANCE_LABOR_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VARIANCE_LABOR_COSTSpecified {
            get {
                return this.vARIANCE_LABOR_COSTFieldSpecified;
            }
            set {
                this.vARIANCE_LABOR_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> VARIANCE_EQUIPMENT_COST {
            get {
                return this.vARIANCE_EQUIPMENT_COSTField;
            }
            set {
                this.vARIANCE_EQUIPMENT_COSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VARIANCE_EQUIPMENT_COSTSpecified {
            get {
                return this.vARIANCE_EQUIPMENT_COSTFieldSpecified;
            }
            set {
                this.vARIANCE_EQUIPMENT_COSTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_TYPE {
            get {
                return this.aSSET_TYPEField;
            }
            set {
                this.aSSET_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PARENT_ASSET_TYPE {
            get {
                return this.pARENT_ASSET_TYPEField;
            }
            set {
                this.pARENT_ASSET_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ASSET_ACTIVITY_ID {
            get {
                return this.aSSET_ACTIVITY_IDField;
            }
            set {
                this.aSSET_ACTIVITY_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ASSET_ACTIVITY_IDSpecified {
            get {
                return this.aSSET_ACTIVITY_IDFieldSpecified;
            }
            set {
                this.aSSET_ACTIVITY_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_ACTIVITY {
            get {
                return this.aSSET_ACTIVITYField;
            }
            set {
                this.aSSET_ACTIVITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_ACTIVITY_DESCRIPTION {
            get {
                return this.aSSET_ACTIVITY_DESCRIPTIONField;
            }
            set {
                this.aSSET_ACTIVITY_DESCRIPTIONField = value;
            }
        }
    }
}
