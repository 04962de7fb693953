namespace Beldavia.Integration.CMMS.Oracle.Proxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Microsoft.Web.Services3;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WIP_EAM_WORKREQUEST_PUB_Binding", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/")]
    public partial class WIP_EAM_WORKREQUEST_PUB_Service : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        private SOAHeader sOAHeaderValueField;
        
        private System.Threading.SendOrPostCallback WORK_REQUEST_IMPORTOperationCompleted;
        /// <remarks/>
        public WIP_EAM_WORKREQUEST_PUB_Service() {
            this.Url = "http://erp-host.example:8000/webservices/SOAProvider/plsql/wip_eam_workrequest_pub/";
        }
        public SOAHeader SOAHeaderValue {
            get {
                return this.sOAHeaderValueField;
            }
            set {
                this.sOAHeaderValueField = value;
            }
        }
        /// <remarks/>
        public event WORK_REQUEST_IMPORTCompletedEventHandler WORK_REQUEST_IMPORTCompleted;
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SOAHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://erp-host.example:8000/webservices/SOAProvider/plsql/wip_eam_workrequ" +
            "est_pub/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("OutputParameters", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/work" +
            "_request_import/")]
        public OutputParameters WORK_REQUEST_IMPORT([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/wip_eam_workrequest_pub/work" +
                "_request_import/")] InputParameters InputParameters) {
            object[] results = this.Invoke("WORK_REQUEST_IMPORT", new object[] {
                        InputParameters});
            return ((OutputParameters)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWORK_REQUEST_IMPORT(InputParameters InputParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WORK_REQUEST_IMPORT", new object[] {
                        InputParameters}, callback, asyncState);
        }
        
        /// <remarks/>
        public OutputParameters EndWORK_REQUEST_IMPORT(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OutputParameters)(results[0]));
        }
        
        /// <remarks/>
        public void WORK_REQUEST_IMPORTAsync(InputParameters InputParameters) {
            this.WORK_REQUEST_IMPORTAsync(InputParameters, null);
        }
        
        /// <remarks/>
        public void WORK_REQUEST_IMPORTAsync(InputParameters InputParameters, object userState) {
            if ((this.WORK_REQUEST_IMPORTOperationCompleted == null)) {
                this.WORK_REQUEST_IMPORTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWORK_REQUEST_IMPORTOperationCompleted);
            }
            this.InvokeAsync("WORK_REQUEST_IMPORT", new object[] {
                        InputParameters}, this.WORK_REQUEST_IMPORTOperationCompleted, userState);
        }
        
        private void OnWORK_REQUEST_IMPORTOperationCompleted(object arg) {
            if ((this.WORK_REQUEST_IMPORTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WORK_REQUEST_IMPORTCompleted(this, new WORK_REQUEST_IMPORTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
