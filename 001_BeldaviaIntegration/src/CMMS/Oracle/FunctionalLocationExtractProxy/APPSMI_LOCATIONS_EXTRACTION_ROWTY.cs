namespace Beldavia.Integration.CMMS.Oracle.FunctionalLocationExtractProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="APPS.MI_LOCATIONS_EXTRACTION_ROWTY", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/extra" +
        "ct_locations/")]
    public partial class APPSMI_LOCATIONS_EXTRACTION_ROWTY {
        
        private System.Nullable<decimal> iNVENTORY_ITEM_IDField;
        
        private bool iNVENTORY_ITEM_IDFieldSpecified;
        
        private string sERIAL_NUMBERField;
        
        private string dESCRIPTIVE_TEXTField;
        
        private string cURRENT_SUBINVENTORY_CODEField;
        
        private System.Nullable<decimal> cURRENT_LOCATOR_IDField;
        
        private bool cURRENT_LOCATOR_IDFieldSpecified;
        
        private string nETWORK_ASSET_FLAGField;
        
        private string cONTEXTField;
        
        private string aTTRIBUTE1Field;
        
        private string aTTRIBUTE2Field;
        
        private string aTTRIBUTE3Field;
        
        private string aTTRIBUTE4Field;
        
        private string aTTRIBUTE5Field;
        
        private string aTTRIBUTE6Field;
        
        private string aTTRIBUTE7Field;
        
        private string aTTRIBUTE8Field;
        
        private string aTTRIBUTE9Field;
        
        private string aTTRIBUTE10Field;
        
        private string aTTRIBUTE11Field;
        
        private string aTTRIBUTE12Field;
        
        private string aTTRIBUTE13Field;
        
        private string aTTRIBUTE14Field;
        
        private string aTTRIBUTE15Field;
        
        private string aTTRIBUTE16Field;
        
        private string aTTRIBUTE17Field;
        
        private string aTTRIBUTE18Field;
        
        private string aTTRIBUTE19Field;
        
        private string aTTRIBUTE20Field;
        
        private string aTTRIBUTE21Field;
        
        private string aTTRIBUTE22Field;
        
        private string aTTRIBUTE23Field;
        
        private string aTTRIBUTE24Field;
        
        private string aTTRIBUTE25Field;
        
        private string aTTRIBUTE26Field;
        
        private string aTTRIBUTE27Field;
        
        private string aTTRIBUTE28Field;
        
        private string aTTRIBUTE29Field;
        
        private string aTTRIBUTE30Field;
        
        private System.Nullable<decimal> cURRENT_ORGANIZATION_IDField;
        
        private bool cURRENT_ORGANIZATION_IDFieldSpecified;
        
        private string iNV_ORGANIZATION_CODEField;
        
        private string cONCATENATED_SEGMENTSField;
        
        private System.Nullable<decimal> eAM_ITEM_TYPEField;
        
        private bool eAM_ITEM_TYPEFieldSpecified;
        
        private string aSSET_GROUP_DESCRIPTIONField;
        
        private System.Nullable<decimal> cATEGORY_IDField;
        
        private bool cATEGORY_IDFieldSpecified;
        
        private string cATEGORY_NAMEField;
        
        private System.Nullable<decimal> pN_LOCATION_IDField;
        
        private bool pN_LOCATION_IDFieldSpecified;
        
        private string pN_LOCATION_NAMEField;
        
        private string pN_LOCATION_CODEField;
        
        private string aSSET_CRITICALITY_CODEField;
        
        private string aSSET_CRITICALITYField;
        
        private string wIP_ACCOUNTING_CLASS_CODEField;
        
        private string mAINTAINABLE_FLAGField;
        
        private System.Nullable<decimal> aREA_IDField;
        
        private bool aREA_IDFieldSpecified;
        
        private string aREAField;
        
        private System.Nullable<decimal> oWNING_DEPARTMENT_IDField;
        
        private bool oWNING_DEPARTMENT_IDFieldSpecified;
        
        private string oWNING_DEPARTMENTField;
        
        private string pROD_ORGANIZATION_CODEField;
        
        private System.Nullable<decimal> pROD_ORGANIZATION_IDField;
        
        private bool pROD_ORGANIZATION_IDFieldSpecified;
        
        private System.Nullable<decimal> eQUIPMENT_ITEM_IDField;
        
        private bool eQUIPMENT_ITEM_IDFieldSpecified;
        
        private string eQP_SERIAL_NUMBERField;
        
        private System.Nullable<decimal> eQUIPMENT_GEN_OBJECT_IDField;
        
        private bool eQUIPMENT_GEN_OBJECT_IDFieldSpecified;
        
        private System.Nullable<decimal> fA_ASSET_IDField;
        
        private bool fA_ASSET_IDFieldSpecified;
        
        private System.Nullable<decimal> aSSET_CATEGORY_IDField;
        
        private bool aSSET_CATEGORY_IDFieldSpecified;
        
        private string fA_ASSET_NUMBERField;
        
        private System.Nullable<decimal> pARENT_ITEM_IDField;
        
        private bool pARENT_ITEM_IDFieldSpecified;
        
        private string pARENT_SERIAL_NUMBERField;
        
        private System.Nullable<decimal> pARENT_GEN_OBJECT_IDField;
        
        private bool pARENT_GEN_OBJECT_IDFieldSpecified;
        
        private string pARENT_INSTANCE_NUMBERField;
        
        private string mAINTAINED_UNITField;
        
        private string iNSTANCE_NUMBERField;
        
        private System.Nullable<decimal> iNV_ORGANIZATION_IDField;
        
        private bool iNV_ORGANIZATION_IDFieldSpecified;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_TYPEField;
        
        private bool mAINTENANCE_OBJECT_TYPEFieldSpecified;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_IDField;
        
        private bool mAINTENANCE_OBJECT_IDFieldSpecified;
        
        private System.Nullable<decimal> gEN_OBJECT_IDField;
        
        private bool gEN_OBJECT_IDFieldSpecified;
        
        private System.Nullable<decimal> cURRENT_STATUSField;
        
        private bool cURRENT_STATUSFieldSpecified;
        
        private string lOCATION_TYPE_CODEField;
        
        private System.Nullable<decimal> lOCATION_IDField;
        
        private bool lOCATION_IDFieldSpecified;
        
        private string cURRENT_LOCATIONField;
        
        private System.Nullable<decimal> cREATED_BYField;
        
        private bool cREATED_BYFieldSpecified;
        
        private System.Nullable<System.DateTime> cREATION_DATEField;
        
        private bool cREATION_DATEFieldSpecified;
        
        private System.Nullable<decimal> lAST_UPDATED_BYField;
        
        private bool lAST_UPDATED_BYFieldSpecified;
        
        private System.Nullable<System.DateTime> lAST_UPDATE_DATEField;
        
        private bool lAST_UPDATE_DATEFieldSpecified;
        
        private System.Nullable<decimal> lAST_UPDATE_LOGINField;
        
        private bool lAST_UPDATE_LOGINFieldSpecified;
        
        private System.Nullable<System.DateTime> sUPPLIER_WARRANTY_EXP_DATEField;
        
        private bool sUPPLIER_WARRANTY_EXP_DATEFieldSpecified;
        
        private System.Nullable<decimal> cHECKIN_STATUSField;
        
        private bool cHECKIN_STATUSFieldSpecified;
        
        private string oPERATIONAL_LOG_FLAGField;
        
        private string cURRENT_STATUS_MEANINGField;
        
        private System.Nullable<System.DateTime> aCTIVE_START_DATEField;
        
        private bool aCTIVE_START_DATEFieldSpecified;
        
        private System.Nullable<System.DateTime> aCTIVE_END_DATEField;
        
        private bool aCTIVE_END_DATEFieldSpecified;
        
        private string fA_SYNC_FLAGField;
        
        private System.Nullable<decimal> pARENT_ORGANIZATION_IDField;
        
        private bool pARENT_ORGANIZATION_IDFieldSpecified;

        private string lAT_DEGREESField;

        private string lAT_MINUTESField;

        private string lAT_SECONDSField;

        private string lAT_DIRECTIONField;

        private string lONG_DEGREESField;

        private string lONG_MINUTESField;

        private string lONG_SECONDSField;

        private string lONG_DIRECTIONField;

        private string oRGANIZATION_NAMEField;

        private string oWNING_DEPARTMENT_DESCField;

        private string aREA_DESCRIPTIONField;

        private string aSSET_ROUTEField;

        private string pARENT_ASSET_TYPEField;

        private string aSSET_CRITICALITY_DESCField;

        private string iS_ACTIVE_FLAGField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> INVENTORY_ITEM_ID {
            get {
                return this.iNVENTORY_ITEM_IDField;
            }
            set {
                this.iNVENTORY_ITEM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INVENTORY_ITEM_IDSpecified {
            get {
                return this.iNVENTORY_ITEM_IDFieldSpecified;
            }
            set {
                this.iNVENTORY_ITEM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SERIAL_NUMBER {
            get {
                return this.sERIAL_NUMBERField;
            }
            set {
                this.sERIAL_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPTIVE_TEXT {
            get {
                return this.dESCRIPTIVE_TEXTField;
            }
            set {
                this.dESCRIPTIVE_TEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CURRENT_SUBINVENTORY_CODE {
            get {
                return this.cURRENT_SUBINVENTORY_CODEField;
            }
            set {
                this.cURRENT_SUBINVENTORY_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CURRENT_LOCATOR_ID {
            get {
                return this.cURRENT_LOCATOR_IDField;
            }
            set {
                this.cURRENT_LOCATOR_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CURRENT_LOCATOR_IDSpecified {
            get {
                return this.cURRENT_LOCATOR_IDFieldSpecified;
            }
            set {
                this.cURRENT_LOCATOR_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NETWORK_ASSET_FLAG {
            get {
                return this.nETWORK_ASSET_FLAGField;
            }
            set {
                this.nETWORK_ASSET_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONTEXT {
            get {
                return this.cONTEXTField;
            }
            set {
                this.cONTEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE1 {
            get {
                return this.aTTRIBUTE1Field;
            }
            set {
                this.aTTRIBUTE1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE2 {
            get {
                return this.aTTRIBUTE2Field;
            }
            set {
                this.aTTRIBUTE2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE3 {
            get {
                return this.aTTRIBUTE3Field;
            }
            set {
                this.aTTRIBUTE3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE4 {
            get {
                return this.aTTRIBUTE4Field;
            }
            set {
                this.aTTRIBUTE4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE5 {
            get {
                return this.aTTRIBUTE5Field;
            }
            set {
                this.aTTRIBUTE5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE6 {
            get {
                return this.aTTRIBUTE6Field;
            }
            set {
                this.aTTRIBUTE6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE7 {
            get {
                return this.aTTRIBUTE7Field;
            }
            set {
                this.aTTRIBUTE7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE8 {
            get {
                return this.aTTRIBUTE8Field;
            }
            set {
                this.aTTRIBUTE8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE9 {
            get {
                return this.aTTRIBUTE9Field;
            }
            set {
                this.aTTRIBUTE9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE10 {
            get {
                return this.aTTRIBUTE10Field;
            }
            set {
                this.aTTRIBUTE10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE11 {
            get {
                return this.aTTRIBUTE11Field;
            }
            set {
                this.aTTRIBUTE11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE12 {
            get {
                return this.aTTRIBUTE12Field;
            }
            set {
                this.aTTRIBUTE12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE13 {
            get {
                return this.aTTRIBUTE13Field;
            }
            set {
                this.aTTRIBUTE13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE14 {
            get {
                return this.aTTRIBUTE14Field;
            }
            set {
                this.aTTRIBUTE14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE15 {
            get {
                return this.aTTRIBUTE15Field;
            }
            set {
                this.aTTRIBUTE15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE16 {
            get {
                return this.aTTRIBUTE16Field;
            }
            set {
                this.aTTRIBUTE16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE17 {
            get {
                return this.aTTRIBUTE17Field;
            }
            set {
                this.aTTRIBUTE17Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE18 {
            get {
                return this.aTTRIBUTE18Field;
            }
            set {
                this.aTTRIBUTE18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE19 {
            get {
                return this.aTTRIBUTE19Field;
            }
            set {
                this.aTTRIBUTE19Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE20 {
            get {
                return this.aTTRIBUTE20Field;
            }
            set {
                this.aTTRIBUTE20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE21 {
            get {
                return this.aTTRIBUTE21Field;
            }
            set {
                this.aTTRIBUTE21Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE22 {
            get {
                return this.aTTRIBUTE22Field;
            }
            set {
                this.aTTRIBUTE22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE23 {
            get {
                return this.aTTRIBUTE23Field;
            }
            set {
                this.aTTRIBUTE23Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE24 {
            get {
                return this.aTTRIBUTE24Field;
            }
            set {
                this.aTTRIBUTE24Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE25 {
            get {
                return this.aTTRIBUTE25Field;
            }
            set {
                this.aTTRIBUTE25Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE26 {
            get {
                return this.aTTRIBUTE26Field;
            }
            set {
                this.aTTRIBUTE26Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE27 {
            get {
                return this.aTTRIBUTE27Field;
            }
            set {
                this.aTTRIBUTE27Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE28 {
            get {
                return this.aTTRIBUTE28Field;
            }
            set {
                this.aTTRIBUTE28Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE29 {
            get {
                return this.aTTRIBUTE29Field;
            }
            set {
                this.aTTRIBUTE29Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE30 {
            get {
                return this.aTTRIBUTE30Field;
            }
            set {
                this.aTTRIBUTE30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CURRENT_ORGANIZATION_ID {
            get {
                return this.cURRENT_ORGANIZATION_IDField;
            }
            set {
                this.cURRENT_ORGANIZATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CURRENT_ORGANIZATION_IDSpecified {
            get {
                return this.cURRENT_ORGANIZATION_IDFieldSpecified;
            }
            set {
                this.cURRENT_ORGANIZATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string INV_ORGANIZATION_CODE {
            get {
                return this.iNV_ORGANIZATION_CODEField;
            }
            set {
                this.iNV_ORGANIZATION_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CONCATENATED_SEGMENTS {
            get {
                return this.cONCATENATED_SEGMENTSField;
            }
            set {
                this.cONCATENATED_SEGMENTSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EAM_ITEM_TYPE {
            get {
                return this.eAM_ITEM_TYPEField;
            }
            set {
                this.eAM_ITEM_TYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EAM_ITEM_TYPESpecified {
            get {
                return this.eAM_ITEM_TYPEFieldSpecified;
            }
            set {
                this.eAM_ITEM_TYPEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_GROUP_DESCRIPTION {
            get {
                return this.aSSET_GROUP_DESCRIPTIONField;
            }
            set {
                this.aSSET_GROUP_DESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CATEGORY_ID {
            get {
                return this.cATEGORY_IDField;
            }
            set {
                this.cATEGORY_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CATEGORY_IDSpecified {
            get {
                return this.cATEGORY_IDFieldSpecified;
            }
            set {
                this.cATEGORY_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CATEGORY_NAME {
            get {
                return this.cATEGORY_NAMEField;
            }
            set {
                this.cATEGORY_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PN_LOCATION_ID {
            get {
                return this.pN_LOCATION_IDField;
            }
            set {
                this.pN_LOCATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PN_LOCATION_IDSpecified {
            get {
                return this.pN_LOCATION_IDFieldSpecified;
            }
            set {
                this.pN_LOCATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PN_LOCATION_NAME {
            get {
                return this.pN_LOCATION_NAMEField;
            }
            set {
                this.pN_LOCATION_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PN_LOCATION_CODE {
            get {
                return this.pN_LOCATION_CODEField;
            }
            set {
                this.pN_LOCATION_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_CRITICALITY_CODE {
            get {
                return this.aSSET_CRITICALITY_CODEField;
            }
            set {
                this.aSSET_CRITICALITY_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_CRITICALITY {
            get {
                return this.aSSET_CRITICALITYField;
            }
            set {
                this.aSSET_CRITICALITYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WIP_ACCOUNTING_CLASS_CODE {
            get {
                return this.wIP_ACCOUNTING_CLASS_CODEField;
            }
            set {
                this.wIP_ACCOUNTING_CLASS_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MAINTAINABLE_FLAG {
            get {
                return this.mAINTAINABLE_FLAGField;
            }
            set {
                this.mAINTAINABLE_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> AREA_ID {
            get {
                return this.aREA_IDField;
            }
            set {
                this.aREA_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AREA_IDSpecified {
            get {
                return this.aREA_IDFieldSpecified;
            }
            set {
                this.aREA_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AREA {
            get {
                return this.aREAField;
            }
            set {
                this.aREAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OWNING_DEPARTMENT_ID {
            get {
                return this.oWNING_DEPARTMENT_IDField;
            }
            set {
                this.oWNING_DEPARTMENT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OWNING_DEPARTMENT_IDSpecified {
            get {
                return this.oWNING_DEPARTMENT_IDFieldSpecified;
            }
            set {
                this.oWNING_DEPARTMENT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OWNING_DEPARTMENT {
            get {
                return this.oWNING_DEPARTMENTField;
            }
            set {
                this.oWNING_DEPARTMENTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PROD_ORGANIZATION_CODE {
            get {
                return this.pROD_ORGANIZATION_CODEField;
            }
            set {
                this.pROD_ORGANIZATION_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PROD_ORGANIZATION_ID {
            get {
                return this.pROD_ORGANIZATION_IDField;
            }
            set {
                this.pROD_ORGANIZATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROD_ORGANIZATION_IDSpecified {
            get {
                return this.pROD_ORGANIZATION_IDFieldSpecified;
            }
            set {
                this.pROD_ORGANIZATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EQUIPMENT_ITEM_ID {
            get {
                return this.eQUIPMENT_ITEM_IDField;
            }
            set {
                this.eQUIPMENT_ITEM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EQUIPMENT_ITEM_IDSpecified {
            get {
                return this.eQUIPMENT_ITEM_IDFieldSpecified;
            }
            set {
                this.eQUIPMENT_ITEM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQP_SERIAL_NUMBER {
            get {
                return this.eQP_SERIAL_NUMBERField;
            }
            set {
                this.eQP_SERIAL_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EQUIPMENT_GEN_OBJECT_ID {
            get {
                return this.eQUIPMENT_GEN_OBJECT_IDField;
            }
            set {
                this.eQUIPMENT_GEN_OBJECT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EQUIPMENT_GEN_OBJECT_IDSpecified {
            get {
                return this.eQUIPMENT_GEN_OBJECT_IDFieldSpecified;
            }
            set {
                this.eQUIPMENT_GEN_OBJECT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FA_ASSET_ID {
            get {
                return this.fA_ASSET_IDField;
            }
            set {
                this.fA_ASSET_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FA_ASSET_IDSpecified {
            get {
                return this.fA_ASSET_IDFieldSpecified;
            }
            set {
                this.fA_ASSET_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ASSET_CATEGORY_ID {
            get {
                return this.aSSET_CATEGORY_IDField;
            }
            set {
                this.aSSET_CATEGORY_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ASSET_CATEGORY_IDSpecified {
            get {
                return this.aSSET_CATEGORY_IDFieldSpecified;
            }
            set {
                this.aSSET_CATEGORY_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FA_ASSET_NUMBER {
            get {
                return this.fA_ASSET_NUMBERField;
            }
            set {
                this.fA_ASSET_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PARENT_ITEM_ID {
            get {
                return this.pARENT_ITEM_IDField;
            }
            set {
                this.pARENT_ITEM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PARENT_ITEM_IDSpecified {
            get {
                return this.pARENT_ITEM_IDFieldSpecified;
            }
            set {
                this.pARENT_ITEM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PARENT_SERIAL_NUMBER {
            get {
                return this.pARENT_SERIAL_NUMBERField;
            }
            set {
                this.pARENT_SERIAL_NUMBERField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PARENT_GEN_OBJECT_ID {
            get {
                return this.pARENT_GEN_OBJECT_IDField;
            }
            set {
                this.pARENT_GEN_OBJECT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PARENT_GEN_OBJECT_IDSpecified {
            get {
                return this.pARENT_GEN_OBJECT_IDFieldSpecified;
            }
            set {
                this.pARENT_GEN_OBJECT_IDFieldSpecified = value;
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
        public string MAINTAINED_UNIT {
            get {
                return this.mAINTAINED_UNITField;
            }
            set {
                this.mAINTAINED_UNITField = value;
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
        public System.Nullable<decimal> INV_ORGANIZATION_ID {
            get {
                return this.iNV_ORGANIZATION_IDField;
            }
            set {
                this.iNV_ORGANIZATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INV_ORGANIZATION_IDSpecified {
            get {
                return this.iNV_ORGANIZATION_IDFieldSpecified;
            }
            set {
                this.iNV_ORGANIZATION_IDFieldSpecified = value;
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
        public System.Nullable<decimal> GEN_OBJECT_ID {
            get {
                return this.gEN_OBJECT_IDField;
            }
            set {
                this.gEN_OBJECT_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GEN_OBJECT_IDSpecified {
            get {
                return this.gEN_OBJECT_IDFieldSpecified;
            }
            set {
                this.gEN_OBJECT_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CURRENT_STATUS {
            get {
                return this.cURRENT_STATUSField;
            }
            set {
                this.cURRENT_STATUSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CURRENT_STATUSSpecified {
            get {
                return this.cURRENT_STATUSFieldSpecified;
            }
            set {
                this.cURRENT_STATUSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LOCATION_TYPE_CODE {
            get {
                return this.lOCATION_TYPE_CODEField;
            }
            set {
                this.lOCATION_TYPE_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> LOCATION_ID {
            get {
                return this.lOCATION_IDField;
            }
            set {
                this.lOCATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LOCATION_IDSpecified {
            get {
                return this.lOCATION_IDFieldSpecified;
            }
            set {
                this.lOCATION_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CURRENT_LOCATION {
            get {
                return this.cURRENT_LOCATIONField;
            }
            set {
                this.cURRENT_LOCATIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CREATED_BY {
            get {
                return this.cREATED_BYField;
            }
            set {
                this.cREATED_BYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREATED_BYSpecified {
            get {
                return this.cREATED_BYFieldSpecified;
            }
            set {
                this.cREATED_BYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> CREATION_DATE {
            get {
                return this.cREATION_DATEField;
            }
            set {
                this.cREATION_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREATION_DATESpecified {
            get {
                return this.cREATION_DATEFieldSpecified;
            }
            set {
                this.cREATION_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> LAST_UPDATED_BY {
            get {
                return this.lAST_UPDATED_BYField;
            }
            set {
                this.lAST_UPDATED_BYField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LAST_UPDATED_BYSpecified {
            get {
                return this.lAST_UPDATED_BYFieldSpecified;
            }
            set {
                this.lAST_UPDATED_BYFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LAST_UPDATE_DATE {
            get {
                return this.lAST_UPDATE_DATEField;
            }
            set {
                this.lAST_UPDATE_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LAST_UPDATE_DATESpecified {
            get {
                return this.lAST_UPDATE_DATEFieldSpecified;
            }
            set {
                this.lAST_UPDATE_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> LAST_UPDATE_LOGIN {
            get {
                return this.lAST_UPDATE_LOGINField;
            }
            set {
                this.lAST_UPDATE_LOGINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LAST_UPDATE_LOGINSpecified {
            get {
                return this.lAST_UPDATE_LOGINFieldSpecified;
            }
            set {
                this.lAST_UPDATE_LOGINFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> SUPPLIER_WARRANTY_EXP_DATE {
            get {
                return this.sUPPLIER_WARRANTY_EXP_DATEField;
            }
            set {
                this.sUPPLIER_WARRANTY_EXP_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SUPPLIER_WARRANTY_EXP_DATESpecified {
            get {
                return this.sUPPLIER_WARRANTY_EXP_DATEFieldSpecified;
            }
            set {
                this.sUPPLIER_WARRANTY_EXP_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CHECKIN_STATUS {
            get {
                return this.cHECKIN_STATUSField;
            }
            set {
                this.cHECKIN_STATUSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CHECKIN_STATUSSpecified {
            get {
                return this.cHECKIN_STATUSFieldSpecified;
            }
            set {
                this.cHECKIN_STATUSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OPERATIONAL_LOG_FLAG {
            get {
                return this.oPERATIONAL_LOG_FLAGField;
            }
            set {
                this.oPERATIONAL_LOG_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CURRENT_STATUS_MEANING {
            get {
                return this.cURRENT_STATUS_MEANINGField;
            }
            set {
                this.cURRENT_STATUS_MEANINGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ACTIVE_START_DATE {
            get {
                return this.aCTIVE_START_DATEField;
            }
            set {
                this.aCTIVE_START_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTIVE_START_DATESpecified {
            get {
                return this.aCTIVE_START_DATEFieldSpecified;
            }
            set {
                this.aCTIVE_START_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ACTIVE_END_DATE {
            get {
                return this.aCTIVE_END_DATEField;
            }
            set {
                this.aCTIVE_END_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ACTIVE_END_DATESpecified {
            get {
                return this.aCTIVE_END_DATEFieldSpecified;
            }
            set {
                this.aCTIVE_END_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FA_SYNC_FLAG {
            get {
                return this.fA_SYNC_FLAGField;
            }
            set {
                this.fA_SYNC_FLAGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PARENT_ORGANIZATION_ID {
            get {
                return this.pARENT_ORGANIZATION_IDField;
            }
            set {
                this.pARENT_ORGANIZATION_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PARENT_ORGANIZATION_IDSpecified {
            get {
                return this.pARENT_ORGANIZATION_IDFieldSpecified;
            }
            set {
                this.pARENT_ORGANIZATION_IDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LAT_DEGREES {
            get {
                return this.lAT_DEGREESField;
            }
            set {
                this.lAT_DEGREESField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LAT_MINUTES {
            get {
                return this.lAT_MINUTESField;
            }
            set {
                this.lAT_MINUTESField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LAT_SECONDS {
            get {
                return this.lAT_SECONDSField;
            }
            set {
                this.lAT_SECONDSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LAT_DIRECTION {
            get {
                return this.lAT_DIRECTIONField;
            }
            set {
                this.lAT_DIRECTIONField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LONG_DEGREES {
            get {
                return this.lONG_DEGREESField;
            }
            set {
                this.lONG_DEGREESField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LONG_MINUTES {
            get {
                return this.lONG_MINUTESField;
            }
            set {
                this.lONG_MINUTESField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LONG_SECONDS {
            get {
                return this.lONG_SECONDSField;
            }
            set {
                this.lONG_SECONDSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LONG_DIRECTION {
            get {
                return this.lONG_DIRECTIONField;
            }
            set {
                this.lONG_DIRECTIONField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ORGANIZATION_NAME {
            get {
                return this.oRGANIZATION_NAMEField;
            }
            set {
                this.oRGANIZATION_NAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string OWNING_DEPARTMENT_DESC {
            get {
                return this.oWNING_DEPARTMENT_DESCField;
            }
            set {
                this.oWNING_DEPARTMENT_DESCField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string AREA_DESCRIPTION {
            get {
                return this.aREA_DESCRIPTIONField;
            }
            set {
                this.aREA_DESCRIPTIONField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ASSET_ROUTE {
            get {
                return this.aSSET_ROUTEField;
            }
            set {
                this.aSSET_ROUTEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PARENT_ASSET_TYPE {
            get {
                return this.pARENT_ASSET_TYPEField;
            }
            set {
                this.pARENT_ASSET_TYPEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string ASSET_CRITICALITY_DESC {
            get {
                return this.aSSET_CRITICALITY_DESCField;
            }
            set {
                this.aSSET_CRITICALITY_DESCField = value;
            }
        }


        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string IS_ACTIVE_FLAG {
            get {
                return this.iS_ACTIVE_FLAGField;
            }
            set {
                this.iS_ACTIVE_FLAGField = value;
            }
        }
    }

}
