namespace Beldavia.Integration.CMMS.Oracle.FunctionalLocationExtractProxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MI_LOCATIONS_EXTRACTION_Binding", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/")]
    public partial class FunctionalLocationExtractProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        private SOAHeader sOAHeaderValueField;
        private System.Threading.SendOrPostCallback EXTRACT_LOCATIONSOperationCompleted;
        
        /// <remarks/>
        public FunctionalLocationExtractProxy() {
            this.Url = "http://ebs-server.example:8000/webservices/SOAProvider/plsql/mi_locations_extraction/";
        }
        
        /// <remarks/>
        public SOAHeader SOAHeaderValue {
            get {
                return this.sOAHeaderValueField;
            }
            set {
                this.sOAHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public event EXTRACT_LOCATIONSCompletedEventHandler EXTRACT_LOCATIONSCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SOAHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("OutputParameters", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/extract_" +
            "locations/")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ebs-server.example:8000/webservices/SOAProvider/plsql/mi_locations_extraction/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public OutputParameters EXTRACT_LOCATIONS([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_locations_extraction/extrac" +
            "t_locations/")] InputParameters InputParameters) {
            object[] results = this.Invoke("EXTRACT_LOCATIONS", new object[] {
                        InputParameters});
            return ((OutputParameters)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEXTRACT_LOCATIONS(InputParameters InputParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EXTRACT_LOCATIONS", new object[] {
                        InputParameters}, callback, asyncState);
        }
        
        /// <remarks/>
        public OutputParameters EndEXTRACT_LOCATIONS(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OutputParameters)(results[0]));
        }
        
        /// <remarks/>
        public void EXTRACT_LOCATIONSAsync(InputParameters InputParameters) {
            this.EXTRACT_LOCATIONSAsync(InputParameters, null);
        }
        
        /// <remarks/>
        public void EXTRACT_LOCATIONSAsync(InputParameters InputParameters, object userState) {
            if ((this.EXTRACT_LOCATIONSOperationCompleted == null)) {
                this.EXTRACT_LOCATIONSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEXTRACT_LOCATIONSOperationCompleted);
            }
            this.InvokeAsync("EXTRACT_LOCATIONS", new object[] {
                        InputParameters}, this.EXTRACT_LOCATIONSOperationCompleted, userState);
        }
        
        private void OnEXTRACT_LOCATIONSOperationCompleted(object arg) {
            if ((this.EXTRACT_LOCATIONSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EXTRACT_LOCATIONSCompleted(this, new EXTRACT_LOCATIONSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
