using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract_wrk_h" +
        "ist/")]
    public class InputParameters {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract_wrk_h" +
        "ist/")]
    public class OutputParameters {
        
        private System.Nullable<decimal> tOTAL_ROWSField;
        
        private bool tOTAL_ROWSFieldSpecified;

        private APPSMI_WRK_HIST_EXT_ROWTYPE_SQL[] wRK_HIST_DATAField;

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
        [System.Xml.Serialization.XmlArrayItemAttribute("WRK_HIST_DATA_ITEM")]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public APPSMI_WRK_HIST_EXT_ROWTYPE_SQL[] WRK_HIST_DATA {
            get {
                return this.wRK_HIST_DATAField;
            }
            set {
                this.wRK_HIST_DATAField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EXTRACT_WRK_HISTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EXTRACT_WRK_HISTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
