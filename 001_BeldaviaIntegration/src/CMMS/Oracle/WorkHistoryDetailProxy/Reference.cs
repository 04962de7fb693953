namespace Beldavia.Integration.CMMS.Oracle.WorkHistoryDetailProxy {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="APPS.MI_WRK_HSTDL_EXT_ROWTYPE_SQL", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_hstdl/")]
    public partial class APPSMI_WRK_HSTDL_EXT_ROWTYPE_SQL {
        
        private System.Nullable<decimal> wORK_ORDER_IDField;

        private bool wORK_ORDER_IDFieldSpecified;

        private System.Nullable<decimal> fAILURE_IDField;

        private bool fAILURE_IDFieldSpecified;

        private System.Nullable<decimal> fAILURE_ENTRY_IDField;

        private bool fAILURE_ENTRY_IDFieldSpecified;

        private string fAILURE_CODEField;

        private string fAILURE_DESCRIPTIONField;

        private string cAUSE_CODEField;

        private string cAUSE_DESCRIPTIONField;

        private string rESOLUTION_CODEField;

        private string rESOLUTION_DESCRIPTIONField;

        private string fAILURE_CODE_REQUIREDField;

        private System.Nullable<System.DateTime> fAILURE_DATEField;

        private bool fAILURE_DATEFieldSpecified;

        private string cOMMENTSField;

        private System.Nullable<decimal> iNVENTORY_ITEM_IDField;

        private bool iNVENTORY_ITEM_IDFieldSpecified;

        private System.Nullable<decimal> sET_IDField;

        private bool sET_IDFieldSpecified;

        private string sET_NAMEField;

        private System.Nullable<decimal> sTATUS_TYPEField;

        private bool sTATUS_TYPEFieldSpecified;

        private System.Nullable<System.DateTime> cREATION_DATEField;

        private bool cREATION_DATEFieldSpecified;

        private System.Nullable<decimal> oRGANIZATION_IDField;

        private bool oRGANIZATION_IDFieldSpecified;

        private string wORK_ORDER_NAMEField;

        private string wO_DESCRIPTIONField;

        private System.Nullable<decimal> wO_TYPEField;

        private bool wO_TYPEFieldSpecified;

        private string wO_TYPE_MEANINGField;

        private System.Nullable<decimal> pRIMARY_ITEM_IDField;

        private bool pRIMARY_ITEM_IDFieldSpecified;

        private System.Nullable<decimal> aSSET_GROUP_IDField;

        private bool aSSET_GROUP_IDFieldSpecified;

        private string aSSET_NUMBERField;

        private string dEPARTMENT_CODEField;

        private string cLASS_CODEField;

        private string bOM_REVISIONField;

        private System.Nullable<decimal> wO_STATUS_TYPEField;

        private bool wO_STATUS_TYPEFieldSpecified;

        private string wO_STATUS_MEANINGField;

        private string pRIMARY_UOM_CODEField;

        private System.Nullable<System.DateTime> dATE_CLOSEDField;

        private bool dATE_CLOSEDFieldSpecified;

        private System.Nullable<System.DateTime> lAST_UPDATE_DATEField;

        private bool lAST_UPDATE_DATEFieldSpecified;

        private System.Nullable<decimal> lAST_UPDATED_BYField;

        private bool lAST_UPDATED_BYFieldSpecified;

        private System.Nullable<decimal> lAST_UPDATE_LOGINField;

        private bool lAST_UPDATE_LOGINFieldSpecified;

        private System.Nullable<decimal> wORK_REQUEST_IDField;

        private bool wORK_REQUEST_IDFieldSpecified;

        private System.Nullable<decimal> pROGRAM_APPLICATION_IDField;

        private bool pROGRAM_APPLICATION_IDFieldSpecified;

        private System.Nullable<decimal> pROGRAM_IDField;

        private bool pROGRAM_IDFieldSpecified;

        private System.Nullable<System.DateTime> pROGRAM_UPDATE_DATEField;

        private bool pROGRAM_UPDATE_DATEFieldSpecified;

        private System.Nullable<decimal> rEBUILD_ITEM_IDField;

        private bool rEBUILD_ITEM_IDFieldSpecified;

        private string rEBUILD_SERIAL_NUMBERField;

        private System.Nullable<decimal> eSTIMATION_STATUSField;

        private bool eSTIMATION_STATUSFieldSpecified;

        private string eSTIMATION_STATUS_MEANINGField;

        private string aSSET_SERIAL_NUMBERField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WORK_ORDER_ID {
            get {
                return this.wORK_ORDER_IDField;
            }
            set {
                this.wORK_ORDER_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WORK_ORDER_IDSpecified {
            get {
                return this.wORK_ORDER_IDFieldSpecified;
            }
            set {
                this.wORK_ORDER_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FAILURE_ID {
            get {
                return this.fAILURE_IDField;
            }
            set {
                this.fAILURE_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAILURE_IDSpecified {
            get {
                return this.fAILURE_IDFieldSpecified;
            }
            set {
                this.fAILURE_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FAILURE_ENTRY_ID {
            get {
                return this.fAILURE_ENTRY_IDField;
            }
            set {
                this.fAILURE_ENTRY_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAILURE_ENTRY_IDSpecified {
            get {
                return this.fAILURE_ENTRY_IDFieldSpecified;
            }
            set {
                this.fAILURE_ENTRY_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAILURE_CODE {
            get {
                return this.fAILURE_CODEField;
            }
            set {
                this.fAILURE_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAILURE_DESCRIPTION {
            get {
                return this.fAILURE_DESCRIPTIONField;
            }
            set {
                this.fAILURE_DESCRIPTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAUSE_CODE {
            get {
                return this.cAUSE_CODEField;
            }
            set {
                this.cAUSE_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CAUSE_DESCRIPTION {
            get {
                return this.cAUSE_DESCRIPTIONField;
            }
            set {
                this.cAUSE_DESCRIPTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RESOLUTION_CODE {
            get {
                return this.rESOLUTION_CODEField;
            }
            set {
                this.rESOLUTION_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RESOLUTION_DESCRIPTION {
            get {
                return this.rESOLUTION_DESCRIPTIONField;
            }
            set {
                this.rESOLUTION_DESCRIPTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FAILURE_CODE_REQUIRED {
            get {
                return this.fAILURE_CODE_REQUIREDField;
            }
            set {
                this.fAILURE_CODE_REQUIREDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FAILURE_DATE {
            get {
                return this.fAILURE_DATEField;
            }
            set {
                this.fAILURE_DATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FAILURE_DATESpecified {
            get {
                return this.fAILURE_DATEFieldSpecified;
            }
            set {
                this.fAILURE_DATEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string COMMENTS {
            get {
                return this.cOMMENTSField;
            }
            set {
                this.cOMMENTSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> INVENTORY_ITEM_ID {
            get {
                return this.iNVENTORY_ITEM_IDField;
            }
            set {
                this.iNVENTORY_ITEM_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INVENTORY_ITEM_IDSpecified {
            get {
                return this.iNVENTORY_ITEM_IDFieldSpecified;
            }
            set {
                this.iNVENTORY_ITEM_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> SET_ID {
            get {
                return this.sET_IDField;
            }
            set {
                this.sET_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SET_IDSpecified {
            get {
                return this.sET_IDFieldSpecified;
            }
            set {
                this.sET_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SET_NAME {
            get {
                return this.sET_NAMEField;
            }
            set {
                this.sET_NAMEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> STATUS_TYPE {
            get {
                return this.sTATUS_TYPEField;
            }
            set {
                this.sTATUS_TYPEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool STATUS_TYPESpecified {
            get {
                return this.sTATUS_TYPEFieldSpecified;
            }
            set {
                this.sTATUS_TYPEFieldSpecified = value;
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
        public string WORK_ORDER_NAME {
            get {
                return this.wORK_ORDER_NAMEField;
            }
            set {
                this.wORK_ORDER_NAMEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_DESCRIPTION {
            get {
                return this.wO_DESCRIPTIONField;
            }
            set {
                this.wO_DESCRIPTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_TYPE {
            get {
                return this.wO_TYPEField;
            }
            set {
                this.wO_TYPEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_TYPESpecified {
            get {
                return this.wO_TYPEFieldSpecified;
            }
            set {
                this.wO_TYPEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_TYPE_MEANING {
            get {
                return this.wO_TYPE_MEANINGField;
            }
            set {
                this.wO_TYPE_MEANINGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PRIMARY_ITEM_ID {
            get {
                return this.pRIMARY_ITEM_IDField;
            }
            set {
                this.pRIMARY_ITEM_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRIMARY_ITEM_IDSpecified {
            get {
                return this.pRIMARY_ITEM_IDFieldSpecified;
            }
            set {
                this.pRIMARY_ITEM_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ASSET_GROUP_ID {
            get {
                return this.aSSET_GROUP_IDField;
            }
            set {
                this.aSSET_GROUP_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ASSET_GROUP_IDSpecified {
            get {
                return this.aSSET_GROUP_IDFieldSpecified;
            }
            set {
                this.aSSET_GROUP_IDFieldSpecified = value;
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
        public string DEPARTMENT_CODE {
            get {
                return this.dEPARTMENT_CODEField;
            }
            set {
                this.dEPARTMENT_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CLASS_CODE {
            get {
                return this.cLASS_CODEField;
            }
            set {
                this.cLASS_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BOM_REVISION {
            get {
                return this.bOM_REVISIONField;
            }
            set {
                this.bOM_REVISIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> WO_STATUS_TYPE {
            get {
                return this.wO_STATUS_TYPEField;
            }
            set {
                this.wO_STATUS_TYPEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WO_STATUS_TYPESpecified {
            get {
                return this.wO_STATUS_TYPEFieldSpecified;
            }
            set {
                this.wO_STATUS_TYPEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WO_STATUS_MEANING {
            get {
                return this.wO_STATUS_MEANINGField;
            }
            set {
                this.wO_STATUS_MEANINGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PRIMARY_UOM_CODE {
            get {
                return this.pRIMARY_UOM_CODEField;
            }
            set {
                this.pRIMARY_UOM_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DATE_CLOSED {
            get {
                return this.dATE_CLOSEDField;
            }
            set {
                this.dATE_CLOSEDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DATE_CLOSEDSpecified {
            get {
                return this.dATE_CLOSEDFieldSpecified;
            }
            set {
                this.dATE_CLOSEDFieldSpecified = value;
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
        public System.Nullable<decimal> PROGRAM_APPLICATION_ID {
            get {
                return this.pROGRAM_APPLICATION_IDField;
            }
            set {
                this.pROGRAM_APPLICATION_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROGRAM_APPLICATION_IDSpecified {
            get {
                return this.pROGRAM_APPLICATION_IDFieldSpecified;
            }
            set {
                this.pROGRAM_APPLICATION_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PROGRAM_ID {
            get {
                return this.pROGRAM_IDField;
            }
            set {
                this.pROGRAM_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROGRAM_IDSpecified {
            get {
                return this.pROGRAM_IDFieldSpecified;
            }
            set {
                this.pROGRAM_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PROGRAM_UPDATE_DATE {
            get {
                return this.pROGRAM_UPDATE_DATEField;
            }
            set {
                this.pROGRAM_UPDATE_DATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROGRAM_UPDATE_DATESpecified {
            get {
                return this.pROGRAM_UPDATE_DATEFieldSpecified;
            }
            set {
                this.pROGRAM_UPDATE_DATEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> REBUILD_ITEM_ID {
            get {
                return this.rEBUILD_ITEM_IDField;
            }
            set {
                this.rEBUILD_ITEM_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REBUILD_ITEM_IDSpecified {
            get {
                return this.rEBUILD_ITEM_IDFieldSpecified;
            }
            set {
                this.rEBUILD_ITEM_IDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string REBUILD_SERIAL_NUMBER {
            get {
                return this.rEBUILD_SERIAL_NUMBERField;
            }
            set {
                this.rEBUILD_SERIAL_NUMBERField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> ESTIMATION_STATUS {
            get {
                return this.eSTIMATION_STATUSField;
            }
            set {
                this.eSTIMATION_STATUSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ESTIMATION_STATUSSpecified {
            get {
                return this.eSTIMATION_STATUSFieldSpecified;
            }
            set {
                this.eSTIMATION_STATUSFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ESTIMATION_STATUS_MEANING {
            get {
                return this.eSTIMATION_STATUS_MEANINGField;
            }
            set {
                this.eSTIMATION_STATUS_MEANINGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ASSET_SERIAL_NUMBER {
            get {
                return this.aSSET_SERIAL_NUMBERField;
            }
            set {
                this.aSSET_SERIAL_NUMBERField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_hstdl/")]
    public partial class InputParameters {
        
        private System.Nullable<System.DateTime> sTART_DATEField;

        private bool sTART_DATEFieldSpecified;

        private System.Nullable<System.DateTime> eND_DATEField;

        private bool eND_DATEFieldSpecified;

        private System.Nullable<decimal> sTART_ROWField;

        private bool sTART_ROWFieldSpecified;

        private System.Nullable<decimal> mAX_ROWSField;

        private bool mAX_ROWSFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> START_DATE {
            get {
                return this.sTART_DATEField;
            }
            set {
                this.sTART_DATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool START_DATESpecified {
            get {
                return this.sTART_DATEFieldSpecified;
            }
            set {
                this.sTART_DATEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> END_DATE {
            get {
                return this.eND_DATEField;
            }
            set {
                this.eND_DATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool END_DATESpecified {
            get {
                return this.eND_DATEFieldSpecified;
            }
            set {
                this.eND_DATEFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> START_ROW {
            get {
                return this.sTART_ROWField;
            }
            set {
                this.sTART_ROWField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool START_ROWSpecified {
            get {
                return this.sTART_ROWFieldSpecified;
            }
            set {
                this.sTART_ROWFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> MAX_ROWS {
            get {
                return this.mAX_ROWSField;
            }
            set {
                this.mAX_ROWSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAX_ROWSSpecified {
            get {
                return this.mAX_ROWSFieldSpecified;
            }
            set {
                this.mAX_ROWSFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_hstdl/")]
    public partial class OutputParameters {
        
        private System.Nullable<decimal> tOTAL_ROWSField;

        private bool tOTAL_ROWSFieldSpecified;

        private APPSMI_WRK_HSTDL_EXT_ROWTYPE_SQL[] wRK_HSTDL_DATAField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> TOTAL_ROWS {
            get {
                return this.tOTAL_ROWSField;
            }
            set {
                this.tOTAL_ROWSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TOTAL_ROWSSpecified {
            get {
                return this.tOTAL_ROWSFieldSpecified;
            }
            set {
                this.tOTAL_ROWSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("WRK_HSTDL_DATA_ITEM")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public APPSMI_WRK_HSTDL_EXT_ROWTYPE_SQL[] WRK_HSTDL_DATA {
            get {
                return this.wRK_HSTDL_DATAField;
            }
            set {
                this.wRK_HSTDL_DATAField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EXTRACT_WRK_HSTDLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal EXTRACT_WRK_HSTDLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}
