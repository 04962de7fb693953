namespace Beldavia.Integration.CMMS.Oracle.EquipmentExtractProxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MI_EQUIPMENT_EXTRACTION_Binding", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/")]
    public partial class EquipmentExtractProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        private SOAHeader sOAHeaderValueField;
        private System.Threading.SendOrPostCallback EXTRACT_EQUIPMENTOperationCompleted;
        
        /// <remarks/>
        public EquipmentExtractProxy() {
            this.Url = "http://ebs-server.example:8000/webservices/SOAProvider/plsql/mi_equipment_extraction/";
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
        public event EXTRACT_EQUIPMENTCompletedEventHandler EXTRACT_EQUIPMENTCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SOAHeaderValue")]
        [return: System.Xml.Serialization.XmlElementAttribute("OutputParameters", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/extr" +
            "act_equipment/")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ebs-server.example:8000/webservices/SOAProvider/plsql/mi_equipment_extraction/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public OutputParameters EXTRACT_EQUIPMENT([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_equipment_extraction/extr" +
            "act_equipment/")] InputParameters InputParameters) {
            object[] results = this.Invoke("EXTRACT_EQUIPMENT", new object[] {
                        InputParameters});
            return ((OutputParameters)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEXTRACT_EQUIPMENT(InputParameters InputParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EXTRACT_EQUIPMENT", new object[] {
                        InputParameters}, callback, asyncState);
        }
        
        /// <remarks/>
        public OutputParameters EndEXTRACT_EQUIPMENT(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((OutputParameters)(results[0]));
        }
        
        /// <remarks/>
        public void EXTRACT_EQUIPMENTAsync(InputParameters InputParameters) {
            this.EXTRACT_EQUIPMENTAsync(InputParameters, null);
        }
        
        /// <remarks/>
        public void EXTRACT_EQUIPMENTAsync(InputParameters InputParameters, object userState) {
            if ((this.EXTRACT_EQUIPMENTOperationCompleted == null)) {
                this.EXTRACT_EQUIPMENTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEXTRACT_EQUIPMENTOperationCompleted);
            }
            this.InvokeAsync("EXTRACT_EQUIPMENT", new object[] {
                        InputParameters}, this.EXTRACT_EQUIPMENTOperationCompleted, userState);
        }
        
        private void OnEXTRACT_EQUIPMENTOperationCompleted(object arg) {
            if ((this.EXTRACT_EQUIPMENTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EXTRACT_EQUIPMENTCompleted(this, new EXTRACT_EQUIPMENTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
