namespace Beldavia.Integration.CMMS.Oracle.WorkHistoryProxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Description;
    using Microsoft.Web.Services3;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MI_WRK_HIST_EXT_Binding", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/")]
    public class WorkHistoryProxy : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        private SOAHeader sOAHeaderValueField;
        private System.Threading.SendOrPostCallback EXTRACT_WRK_HISTOperationCompleted;
        
        public WorkHistoryProxy() {
            this.Url = "http://erp-server.example:8000/webservices/SOAProvider/plsql/mi_wrk_hist_ex" +
                "t/";
        }
        
        public SOAHeader SOAHeaderValue {
            get {
                return this.sOAHeaderValueField;
            }
            set {
                this.sOAHeaderValueField = value;
            }
        }

		#region Methods

		[System.Web.Services.Protocols.SoapHeaderAttribute("SOAHeaderValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://erp-server.example:8000/webservices/SOAProvider/plsql/mi_wrk_hist_ext/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("OutputParameters", Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract_wrk" +
			"_hist/")]
		public OutputParameters EXTRACT_WRK_HIST([System.Xml.Serialization.XmlElementAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/extract_wrk" +
			"_hist/")] InputParameters InputParameters) {
			object[] results = this.Invoke("EXTRACT_WRK_HIST", new object[]{InputParameters});
			return ((OutputParameters)(results[0]));
		}

		public System.IAsyncResult BeginEXTRACT_WRK_HIST(InputParameters InputParameters, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("EXTRACT_WRK_HIST", new object[]{InputParameters}, callback, asyncState);
		}

		public OutputParameters EndEXTRACT_WRK_HIST(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((OutputParameters)(results[0]));
		}

		public void EXTRACT_WRK_HISTAsync(InputParameters InputParameters) {
			this.EXTRACT_WRK_HISTAsync(InputParameters, null);
		}

		public void EXTRACT_WRK_HISTAsync(InputParameters InputParameters, object userState) {
			if ((this.EXTRACT_WRK_HISTOperationCompleted == null)) {
				this.EXTRACT_WRK_HISTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEXTRACT_WRK_HISTOperationCompleted);
			}
			this.InvokeAsync("EXTRACT_WRK_HIST", new object[]{InputParameters}, this.EXTRACT_WRK_HISTOperationCompleted, userState);
		}
		private void OnEXTRACT_WRK_HISTOperationCompleted(object arg) {
			if ((this.EXTRACT_WRK_HISTCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.EXTRACT_WRK_HISTCompleted(this, new EXTRACT_WRK_HISTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}



		public new void CancelAsync(object userState) {
			base.CancelAsync(userState);
		}
  #endregion

		public event EXTRACT_WRK_HISTCompletedEventHandler EXTRACT_WRK_HISTCompleted;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://xmlns.oracle.com/apps/eam/soaprovider/plsql/mi_wrk_hist_ext/", IsNullable=false)]
    public class SOAHeader : System.Web.Services.Protocols.SoapHeader {
        private string responsibilityNameField;

        private string responsibilityApplNameField;

        private string securityGroupNameField;

        private string nLSLanguageField;

        private string responsibilityField;

        private string respApplicationField;

        private string securityGroupField;

        private string org_IdField;

        public string Responsibility
        {
            get
            {
                return responsibilityField;
            }
            set
            {
                responsibilityField = value;
            }
        }

        public string RespApplication
        {
            get
            {
                return respApplicationField;
            }
            set
            {
                respApplicationField = value;
            }
        }

        public string SecurityGroup
        {
            get
            {
                return securityGroupField;
            }
            set
            {
                securityGroupField = value;
            }
        }

        public string Org_Id
        {
            get
            {
                return org_IdField;
            }
            set
            {
                org_IdField = value;
            }
        }

        public string ResponsibilityName
        {
            get
            {
                return responsibilityNameField;
            }
            set
            {
                responsibilityNameField = value;
            }
        }

        public string ResponsibilityApplName
        {
            get
            {
                return responsibilityApplNameField;
            }
            set
            {
                responsibilityApplNameField = value;
            }
        }

        public string SecurityGroupName
        {
            get
            {
                return securityGroupNameField;
            }
            set
            {
                securityGroupNameField = value;
            }
        }

        public string NLSLanguage
        {
            get
            {
                return nLSLanguageField;
            }
            set
            {
                nLSLanguageField = value;
            }
        }
    }
}
