namespace Beldavia.Integration.CMMS.Oracle.EquipmentExtractProxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/", IsNullable=false)]
    public partial class SOAHeader : System.Web.Services.Protocols.SoapHeader {
        private string responsibilityNameField;
        private string responsibilityApplNameField;
        private string securityGroupNameField;
        private string nLSLanguageField;
        private string responsibilityField;
        private string respApplicationField;
        private string securityGroupField;
        private string org_IdField;
        
        /// <remarks/>
        public string Responsibility {
            get {
                return this.responsibilityField;
            }
            set {
                this.responsibilityField = value;
            }
        }
        
        /// <remarks/>
        public string RespApplication {
            get {
                return this.respApplicationField;
            }
            set {
                this.respApplicationField = value;
            }
        }
        
        /// <remarks/>
        public string SecurityGroup {
            get {
                return this.securityGroupField;
            }
            set {
                this.securityGroupField = value;
            }
        }
        
        /// <remarks/>
        public string Org_Id {
            get {
                return this.org_IdField;
            }
            set {
                this.org_IdField = value;
            }
        }
        
        /// <remarks/>
        public string ResponsibilityName {
            get {
                return this.responsibilityNameField;
            }
            set {
                this.responsibilityNameField = value;
            }
        }
        
        /// <remarks/>
        public string ResponsibilityApplName {
            get {
                return this.responsibilityApplNameField;
            }
            set {
                this.responsibilityApplNameField = value;
            }
        }
        
        /// <remarks/>
        public string SecurityGroupName {
            get {
                return this.securityGroupNameField;
            }
            set {
                this.securityGroupNameField = value;
            }
        }
        
        /// <remarks/>
        public string NLSLanguage {
            get {
                return this.nLSLanguageField;
            }
            set {
                this.nLSLanguageField = value;
            }
        }
    }
}
