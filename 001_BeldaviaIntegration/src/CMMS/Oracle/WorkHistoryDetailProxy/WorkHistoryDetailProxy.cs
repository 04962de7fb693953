namespace Beldavia.Integration.CMMS.Oracle.WorkHistoryDetailProxy {
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MI_WRK_HSTDL_EXT_Binding", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/")]
    public class WorkHistoryDetailProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        private SOAHeader sOAHeaderValueField;
        
        private System.Threading.SendOrPostCallback EXTRACT_WRK_HSTDLOperationCompleted;
        
        public WorkHistoryDetailProxy() {
            this.Url = "http://erp-server.example:8000/webservices/SOAProvider/plsql/mi_wrk_hstdl_ext/";
        }
        
        public SOAHeader SOAHeaderValue {
            get {
                return this.sOAHeaderValueField;
            }
            set {
                this.sOAHeaderValueField = value;
            }
        }
        
        public event EXTRACT_WRK_HSTDLCompletedEventHandler EXTRACT_WRK_HSTDLCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("SOAHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://erp-server.example:8000/webservices/SOAProvider/plsql/mi_wrk_hstdl_ext/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("OutputParameters", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_" +
            "hstdl/")]
        public OutputParameters EXTRACT_WRK_HSTDL([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/extract_wrk_" +
                    "hstdl/")] InputParameters InputParameters) {
            object[] results = this.Invoke("EXTRACT_WRK_HSTDL", new object[] {
                        InputParameters});
            return ((OutputParameters)(results[0]));
        }
        
        public System.IAsyncResult BeginEXTRACT_WRK_HSTDL(InputParameters InputParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EXTRACT_WRK_HSTDL", new object[] {
                        InputParameters}, callback, asyncState);
        }
        
        public OutputParameters EndEXTRACT_WRK_HSTDL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OutputParameters)(results[0]));
        }
        
        public void EXTRACT_WRK_HSTDLAsync(InputParameters InputParameters) {
            this.EXTRACT_WRK_HSTDLAsync(InputParameters, null);
        }
        
        public void EXTRACT_WRK_HSTDLAsync(InputParameters InputParameters, object userState) {
            if ((this.EXTRACT_WRK_HSTDLOperationCompleted == null)) {
                this.EXTRACT_WRK_HSTDLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEXTRACT_WRK_HSTDLOperationCompleted);
            }
            this.InvokeAsync("EXTRACT_WRK_HSTDL", new object[] {
                        InputParameters}, this.EXTRACT_WRK_HSTDLOperationCompleted, userState);
        }
        
        private void OnEXTRACT_WRK_HSTDLOperationCompleted(object arg) {
            if ((this.EXTRACT_WRK_HSTDLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EXTRACT_WRK_HSTDLCompleted(this, new EXTRACT_WRK_HSTDLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hstdl_ext/")]
    public class SOAHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string responsibilityNameField;
        
        private string responsibilityApplNameField;
        
        private string securityGroupNameField;
        
        private string nLSLanguageField;
        
        private string responsibilityField;
        
        private string respApplicationField;
        
        private string securityGroupField;
        
        private string org_IdField;
        
        public string Responsibility {
            get {
                return this.responsibilityField;
            }
            set {
                this.responsibilityField = value;
            }
        }

        public string RespApplication {
            get {
                return this.respApplicationField;
            }
            set {
                this.respApplicationField = value;
            }
        }
        
        public string SecurityGroup {
            get {
                return this.securityGroupField;
            }
            set {
                this.securityGroupField = value;
            }
        }
        
        public string Org_Id {
            get {
                return this.org_IdField;
            }
            set {
                this.org_IdField = value;
            }
        }
        
        public string ResponsibilityName {
            get {
                return this.responsibilityNameField;
            }
            set {
                this.responsibilityNameField = value;
            }
        }
        
        public string ResponsibilityApplName {
            get {
                return this.responsibilityApplNameField;
            }
            set {
                this.responsibilityApplNameField = value;
            }
        }
        
        public string SecurityGroupName {
            get {
                return this.securityGroupNameField;
            }
            set {
                this.securityGroupNameField = value;
            }
        }
        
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
