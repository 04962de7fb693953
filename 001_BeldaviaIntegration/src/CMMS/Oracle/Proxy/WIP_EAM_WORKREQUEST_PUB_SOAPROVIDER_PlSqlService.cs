namespace Beldavia.Integration.CMMS.Oracle.Proxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/" +
        "work_request_import/")]
    public partial class InputParameters {
        
        private System.Nullable<decimal> p_API_VERSIONField;
        
        private bool p_API_VERSIONFieldSpecified;
        
        private string p_INIT_MSG_LISTField;
        
        private string p_COMMITField;
        
        private System.Nullable<decimal> p_VALIDATION_LEVELField;
        
        private bool p_VALIDATION_LEVELFieldSpecified;
        
        private string p_MODEField;
        
        private APPSWIP_EAM_WORKREQUEST_PUB_ROWTY p_WORK_REQUEST_RECField;
        
        private string p_REQUEST_LOGField;
        
        private System.Nullable<decimal> p_USER_IDField;
        
        private bool p_USER_IDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> P_API_VERSION {
            get {
                return this.p_API_VERSIONField;
            }
            set {
                this.p_API_VERSIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_API_VERSIONSpecified {
            get {
                return this.p_API_VERSIONFieldSpecified;
            }
            set {
                this.p_API_VERSIONFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P_INIT_MSG_LIST {
            get {
                return this.p_INIT_MSG_LISTField;
            }
            set {
                this.p_INIT_MSG_LISTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P_COMMIT {
            get {
                return this.p_COMMITField;
            }
            set {
                this.p_COMMITField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> P_VALIDATION_LEVEL {
            get {
                return this.p_VALIDATION_LEVELField;
            }
            set {
                this.p_VALIDATION_LEVELField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_VALIDATION_LEVELSpecified {
            get {
                return this.p_VALIDATION_LEVELFieldSpecified;
            }
            set {
                this.p_VALIDATION_LEVELFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P_MODE {
            get {
                return this.p_MODEField;
            }
            set {
                this.p_MODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public APPSWIP_EAM_WORKREQUEST_PUB_ROWTY P_WORK_REQUEST_REC {
            get {
                return this.p_WORK_REQUEST_RECField;
            }
            set {
                this.p_WORK_REQUEST_RECField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string P_REQUEST_LOG {
            get {
                return this.p_REQUEST_LOGField;
            }
            set {
                this.p_REQUEST_LOGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> P_USER_ID {
            get {
                return this.p_USER_IDField;
            }
            set {
                this.p_USER_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_USER_IDSpecified {
            get {
                return this.p_USER_IDFieldSpecified;
            }
            set {
                this.p_USER_IDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="APPS.WIP_EAM_WORKREQUEST_PUB_ROWTY", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/" +
        "work_request_import/")]
    public partial class APPSWIP_EAM_WORKREQUEST_PUB_ROWTY {
        
        private System.Nullable<decimal> wORK_REQUEST_IDField;
        
        private bool wORK_REQUEST_IDFieldSpecified;
        
        private string wORK_REQUEST_NUMBERField;
        
        private System.Nullable<System.DateTime> lAST_UPDATE_DATEField;
        
        private bool lAST_UPDATE_DATEFieldSpecified;
        
        private System.Nullable<decimal> lAST_UPDATED_BYField;
        
        private bool lAST_UPDATED_BYFieldSpecified;
        
        private System.Nullable<System.DateTime> cREATION_DATEField;
        
        private bool cREATION_DATEFieldSpecified;
        
        private System.Nullable<decimal> cREATED_BYField;
        
        private bool cREATED_BYFieldSpecified;
        
        private System.Nullable<decimal> lAST_UPDATE_LOGINField;
        
        private bool lAST_UPDATE_LOGINFieldSpecified;
        
        private string aSSET_NUMBERField;
        
        private System.Nullable<decimal> aSSET_GROUPField;
        
        private bool aSSET_GROUPFieldSpecified;
        
        private System.Nullable<decimal> oRGANIZATION_IDField;
        
        private bool oRGANIZATION_IDFieldSpecified;
        
        private System.Nullable<decimal> wORK_REQUEST_STATUS_IDField;
        
        private bool wORK_REQUEST_STATUS_IDFieldSpecified;
        
        private System.Nullable<decimal> wORK_REQUEST_PRIORITY_IDField;
        
        private bool wORK_REQUEST_PRIORITY_IDFieldSpecified;
        
        private System.Nullable<decimal> wORK_REQUEST_OWNING_DEPTField;
        
        private bool wORK_REQUEST_OWNING_DEPTFieldSpecified;
        
        private System.Nullable<System.DateTime> eXPECTED_RESOLUTION_DATEField;
        
        private bool eXPECTED_RESOLUTION_DATEFieldSpecified;
        
        private System.Nullable<decimal> wIP_ENTITY_IDField;
        
        private bool wIP_ENTITY_IDFieldSpecified;
        
        private string aTTRIBUTE_CATEGORYField;
        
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
        
        private string dESCRIPTIONField;
        
        private System.Nullable<decimal> wORK_REQUEST_TYPE_IDField;
        
        private bool wORK_REQUEST_TYPE_IDFieldSpecified;
        
        private System.Nullable<decimal> wORK_REQUEST_CREATED_BYField;
        
        private bool wORK_REQUEST_CREATED_BYFieldSpecified;
        
        private string wORK_REQUEST_AUTO_APPROVEField;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_TYPEField;
        
        private bool mAINTENANCE_OBJECT_TYPEFieldSpecified;
        
        private System.Nullable<decimal> mAINTENANCE_OBJECT_IDField;
        
        private bool mAINTENANCE_OBJECT_IDFieldSpecified;
        
        private System.Nullable<decimal> cREATED_FORField;
        
        private bool cREATED_FORFieldSpecified;
        
        private string pHONE_NUMBERField;
        
        private string e_MAILField;
        
        private System.Nullable<decimal> cONTACT_PREFERENCEField;
        
        private bool cONTACT_PREFERENCEFieldSpecified;
        
        private System.Nullable<decimal> nOTIFY_ORIGINATORField;
        
        private bool nOTIFY_ORIGINATORFieldSpecified;
        
        private string wF_ITEM_TYPEField;
        
        private string wF_ITEM_KEYField;
        
        private System.Nullable<decimal> eAM_LINEAR_LOCATION_IDField;
        
        private bool eAM_LINEAR_LOCATION_IDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_REQUEST_ID {
            get {
                return this.wORK_REQUEST_IDField;
            }
            set {
                this.wORK_REQUEST_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_REQUEST_IDSpecified {
            get {
                return this.wORK_REQUEST_IDFieldSpecified;
            }
            set {
                this.wORK_REQUEST_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_REQUEST_NUMBER {
            get {
                return this.wORK_REQUEST_NUMBERField;
            }
            set {
                this.wORK_REQUEST_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> LAST_UPDATE_DATE {
            get {
                return this.lAST_UPDATE_DATEField;
            }
            set {
                this.lAST_UPDATE_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LAST_UPDATE_DATESpecified {
            get {
                return this.lAST_UPDATE_DATEFieldSpecified;
            }
            set {
                this.lAST_UPDATE_DATEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> LAST_UPDATED_BY {
            get {
                return this.lAST_UPDATED_BYField;
            }
            set {
                this.lAST_UPDATED_BYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LAST_UPDATED_BYSpecified {
            get {
                return this.lAST_UPDATED_BYFieldSpecified;
            }
            set {
                this.lAST_UPDATED_BYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> CREATION_DATE {
            get {
                return this.cREATION_DATEField;
            }
            set {
                this.cREATION_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREATION_DATESpecified {
            get {
                return this.cREATION_DATEFieldSpecified;
            }
            set {
                this.cREATION_DATEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CREATED_BY {
            get {
                return this.cREATED_BYField;
            }
            set {
                this.cREATED_BYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREATED_BYSpecified {
            get {
                return this.cREATED_BYFieldSpecified;
            }
            set {
                this.cREATED_BYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> LAST_UPDATE_LOGIN {
            get {
                return this.lAST_UPDATE_LOGINField;
            }
            set {
                this.lAST_UPDATE_LOGINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LAST_UPDATE_LOGINSpecified {
            get {
                return this.lAST_UPDATE_LOGINFieldSpecified;
            }
            set {
                this.lAST_UPDATE_LOGINFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_NUMBER {
            get {
                return this.aSSET_NUMBERField;
            }
            set {
                this.aSSET_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ASSET_GROUP {
            get {
                return this.aSSET_GROUPField;
            }
            set {
                this.aSSET_GROUPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ASSET_GROUPSpecified {
            get {
                return this.aSSET_GROUPFieldSpecified;
            }
            set {
                this.aSSET_GROUPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ORGANIZATION_ID {
            get {
                return this.oRGANIZATION_IDField;
            }
            set {
                this.oRGANIZATION_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORGANIZATION_IDSpecified {
            get {
                return this.oRGANIZATION_IDFieldSpecified;
            }
            set {
                this.oRGANIZATION_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_REQUEST_STATUS_ID {
            get {
                return this.wORK_REQUEST_STATUS_IDField;
            }
            set {
                this.wORK_REQUEST_STATUS_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_REQUEST_STATUS_IDSpecified {
            get {
                return this.wORK_REQUEST_STATUS_IDFieldSpecified;
            }
            set {
                this.wORK_REQUEST_STATUS_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_REQUEST_PRIORITY_ID {
            get {
                return this.wORK_REQUEST_PRIORITY_IDField;
            }
            set {
                this.wORK_REQUEST_PRIORITY_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_REQUEST_PRIORITY_IDSpecified {
            get {
                return this.wORK_REQUEST_PRIORITY_IDFieldSpecified;
            }
            set {
                this.wORK_REQUEST_PRIORITY_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_REQUEST_OWNING_DEPT {
            get {
                return this.wORK_REQUEST_OWNING_DEPTField;
            }
            set {
                this.wORK_REQUEST_OWNING_DEPTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_REQUEST_OWNING_DEPTSpecified {
            get {
                return this.wORK_REQUEST_OWNING_DEPTFieldSpecified;
            }
            set {
                this.wORK_REQUEST_OWNING_DEPTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> EXPECTED_RESOLUTION_DATE {
            get {
                return this.eXPECTED_RESOLUTION_DATEField;
            }
            set {
                this.eXPECTED_RESOLUTION_DATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EXPECTED_RESOLUTION_DATESpecified {
            get {
                return this.eXPECTED_RESOLUTION_DATEFieldSpecified;
            }
            set {
                this.eXPECTED_RESOLUTION_DATEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WIP_ENTITY_ID {
            get {
                return this.wIP_ENTITY_IDField;
            }
            set {
                this.wIP_ENTITY_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WIP_ENTITY_IDSpecified {
            get {
                return this.wIP_ENTITY_IDFieldSpecified;
            }
            set {
                this.wIP_ENTITY_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE_CATEGORY {
            get {
                return this.aTTRIBUTE_CATEGORYField;
            }
            set {
                this.aTTRIBUTE_CATEGORYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE1 {
            get {
                return this.aTTRIBUTE1Field;
            }
            set {
                this.aTTRIBUTE1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE2 {
            get {
                return this.aTTRIBUTE2Field;
            }
            set {
                this.aTTRIBUTE2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE3 {
            get {
                return this.aTTRIBUTE3Field;
            }
            set {
                this.aTTRIBUTE3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE4 {
            get {
                return this.aTTRIBUTE4Field;
            }
            set {
                this.aTTRIBUTE4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE5 {
            get {
                return this.aTTRIBUTE5Field;
            }
            set {
                this.aTTRIBUTE5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE6 {
            get {
                return this.aTTRIBUTE6Field;
            }
            set {
                this.aTTRIBUTE6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE7 {
            get {
                return this.aTTRIBUTE7Field;
            }
            set {
                this.aTTRIBUTE7Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE8 {
            get {
                return this.aTTRIBUTE8Field;
            }
            set {
                this.aTTRIBUTE8Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE9 {
            get {
                return this.aTTRIBUTE9Field;
            }
            set {
                this.aTTRIBUTE9Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE10 {
            get {
                return this.aTTRIBUTE10Field;
            }
            set {
                this.aTTRIBUTE10Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE11 {
            get {
                return this.aTTRIBUTE11Field;
            }
            set {
                this.aTTRIBUTE11Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE12 {
            get {
                return this.aTTRIBUTE12Field;
            }
            set {
                this.aTTRIBUTE12Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE13 {
            get {
                return this.aTTRIBUTE13Field;
            }
            set {
                this.aTTRIBUTE13Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE14 {
            get {
                return this.aTTRIBUTE14Field;
            }
            set {
                this.aTTRIBUTE14Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ATTRIBUTE15 {
            get {
                return this.aTTRIBUTE15Field;
            }
            set {
                this.aTTRIBUTE15Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DESCRIPTION {
            get {
                return this.dESCRIPTIONField;
            }
            set {
                this.dESCRIPTIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_REQUEST_TYPE_ID {
            get {
                return this.wORK_REQUEST_TYPE_IDField;
            }
            set {
                this.wORK_REQUEST_TYPE_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_REQUEST_TYPE_IDSpecified {
            get {
                return this.wORK_REQUEST_TYPE_IDFieldSpecified;
            }
            set {
                this.wORK_REQUEST_TYPE_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_REQUEST_CREATED_BY {
            get {
                return this.wORK_REQUEST_CREATED_BYField;
            }
            set {
                this.wORK_REQUEST_CREATED_BYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_REQUEST_CREATED_BYSpecified {
            get {
                return this.wORK_REQUEST_CREATED_BYFieldSpecified;
            }
            set {
                this.wORK_REQUEST_CREATED_BYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WORK_REQUEST_AUTO_APPROVE {
            get {
                return this.wORK_REQUEST_AUTO_APPROVEField;
            }
            set {
                this.wORK_REQUEST_AUTO_APPROVEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAINTENANCE_OBJECT_TYPE {
            get {
                return this.mAINTENANCE_OBJECT_TYPEField;
            }
            set {
                this.mAINTENANCE_OBJECT_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAINTENANCE_OBJECT_TYPESpecified {
            get {
                return this.mAINTENANCE_OBJECT_TYPEFieldSpecified;
            }
            set {
                this.mAINTENANCE_OBJECT_TYPEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAINTENANCE_OBJECT_ID {
            get {
                return this.mAINTENANCE_OBJECT_IDField;
            }
            set {
                this.mAINTENANCE_OBJECT_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAINTENANCE_OBJECT_IDSpecified {
            get {
                return this.mAINTENANCE_OBJECT_IDFieldSpecified;
            }
            set {
                this.mAINTENANCE_OBJECT_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CREATED_FOR {
            get {
                return this.cREATED_FORField;
            }
            set {
                this.cREATED_FORField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREATED_FORSpecified {
            get {
                return this.cREATED_FORFieldSpecified;
            }
            set {
                this.cREATED_FORFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PHONE_NUMBER {
            get {
                return this.pHONE_NUMBERField;
            }
            set {
                this.pHONE_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string E_MAIL {
            get {
                return this.e_MAILField;
            }
            set {
                this.e_MAILField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CONTACT_PREFERENCE {
            get {
                return this.cONTACT_PREFERENCEField;
            }
            set {
                this.cONTACT_PREFERENCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CONTACT_PREFERENCESpecified {
            get {
                return this.cONTACT_PREFERENCEFieldSpecified;
            }
            set {
                this.cONTACT_PREFERENCEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> NOTIFY_ORIGINATOR {
            get {
                return this.nOTIFY_ORIGINATORField;
            }
            set {
                this.nOTIFY_ORIGINATORField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NOTIFY_ORIGINATORSpecified {
            get {
                return this.nOTIFY_ORIGINATORFieldSpecified;
            }
            set {
                this.nOTIFY_ORIGINATORFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WF_ITEM_TYPE {
            get {
                return this.wF_ITEM_TYPEField;
            }
            set {
                this.wF_ITEM_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WF_ITEM_KEY {
            get {
                return this.wF_ITEM_KEYField;
            }
            set {
                this.wF_ITEM_KEYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> EAM_LINEAR_LOCATION_ID {
            get {
                return this.eAM_LINEAR_LOCATION_IDField;
            }
            set {
                this.eAM_LINEAR_LOCATION_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EAM_LINEAR_LOCATION_IDSpecified {
            get {
                return this.eAM_LINEAR_LOCATION_IDFieldSpecified;
            }
            set {
                this.eAM_LINEAR_LOCATION_IDFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/", IsNullable=false)]
    public class SOAHeader : SoapHeader {
        private string responsibilityField;
        private string responsibilityNameField;
        private string responsibilityApplNameField;
        private string respApplicationField;
        private string securityGroupField;
        private string securityGroupNameField;
        private string nLSLanguageField;
        private string org_IdField;

        public string Responsibility {
            get { return this.responsibilityField; }
            set { this.responsibilityField = value; }
        }

        public string RespApplication {
            get { return this.respApplicationField; }
            set { this.respApplicationField = value; }
        }

        public string SecurityGroup {
            get { return this.securityGroupField; }
            set { this.securityGroupField = value; }
        }

        public string Org_Id {
            get { return this.org_IdField; }
            set { this.org_IdField = value; }
        }

        public string ResponsibilityName {
            get { return this.responsibilityNameField; }
            set { this.responsibilityNameField = value; }
        }

        public string ResponsibilityApplName {
            get { return this.responsibilityApplNameField; }
            set { this.responsibilityApplNameField = value; }
        }

        public string SecurityGroupName {
            get { return this.securityGroupNameField; }
            set { this.securityGroupNameField = value; }
        }

        public string NLSLanguage {
            get { return this.nLSLanguageField; }
            set { this.nLSLanguageField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORK_REQUEST_IMPORTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal WORK_REQUEST_IMPORTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OutputParameters Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OutputParameters)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/" +
        "work_request_import/")]
    public partial class OutputParameters {
        
        private System.Nullable<decimal> x_WORK_REQUEST_IDField;
        
        private bool x_WORK_REQUEST_IDFieldSpecified;
        
        private string x_RETURN_STATUSField;
        
        private System.Nullable<decimal> x_MSG_COUNTField;
        
        private bool x_MSG_COUNTFieldSpecified;
        
        private string x_MSG_DATAField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> X_WORK_REQUEST_ID {
            get {
                return this.x_WORK_REQUEST_IDField;
            }
            set {
                this.x_WORK_REQUEST_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X_WORK_REQUEST_IDSpecified {
            get {
                return this.x_WORK_REQUEST_IDFieldSpecified;
            }
            set {
                this.x_WORK_REQUEST_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string X_RETURN_STATUS {
            get {
                return this.x_RETURN_STATUSField;
            }
            set {
                this.x_RETURN_STATUSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> X_MSG_COUNT {
            get {
                return this.x_MSG_COUNTField;
            }
            set {
                this.x_MSG_COUNTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X_MSG_COUNTSpecified {
            get {
                return this.x_MSG_COUNTFieldSpecified;
            }
            set {
                this.x_MSG_COUNTFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string X_MSG_DATA {
            get {
                return this.x_MSG_DATAField;
            }
            set {
                this.x_MSG_DATAField = value;
            }
        }
    }
}
