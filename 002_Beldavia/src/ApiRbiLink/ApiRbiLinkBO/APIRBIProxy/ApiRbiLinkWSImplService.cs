/*
 * Client-side SOAP proxy for a remote service in the urn:beldavia.apirbilink namespace. Each
 * public method packs its arguments into an object array, passes it to the Invoke, BeginInvoke or
 * EndInvoke it inherits from SoapHttpClientProtocol, and casts the first element of the reply to a
 * string, bool or Map. Every remote operation appears three ways: a blocking call, a Begin call
 * that starts the request and returns an IAsyncResult, and an End call that takes that
 * IAsyncResult and yields the same typed result. The class declares no fields, and the only
 * setting it makes is the endpoint Url in the constructor. Every operation except String2Map ends
 * with a key argument that is passed through unchanged, and Map and mapItem describe the one
 * structured reply as a list of untyped key/value pairs.
 */
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;
namespace Beldavia.ApiRbiLink.ApiRbiLinkBO.APIRBIProxy {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The debugger steps over these methods, and design tools open the class as code rather than
    /// in a designer. The binding attribute names the SOAP binding and the namespace that every RPC
    /// attribute below repeats for its request and response, so a change to the service namespace
    /// must be made in all of them together.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ApiRbiLinkWebServiceSoapBinding", Namespace="urn:beldavia.apirbilink")]
    public class ApiRbiLinkWSImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Sets a default endpoint on the local machine. Callers that talk to another server must
        /// assign Url after construction and before the first call, because each Invoke and
        /// BeginInvoke builds its HTTP request from the current Url value.
        /// </summary>
        public ApiRbiLinkWSImplService() {
            this.Url = "http://localhost:8080/ApiRbiLinkWS/services/ApiRbiLinkWebService";
        }
        
        /// <summary>
        /// RPC style: the request element is named after the operation, each argument becomes a
        /// child element named after its C# parameter, and the result is read from the element
        /// named in the return attribute. Renaming the method, a parameter or that element name
        /// therefore changes the message on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getHostStringReturn")]
        public string getHostString(string key) {
            // Invoke looks up this method's SOAP metadata by the name string, so the string must
            // match the C# method name exactly. It serializes the array in parameter order, posts
            // it to Url, blocks until the reply arrives, and throws if the server answers with a
            // SOAP fault or the HTTP exchange fails.
            object[] results = this.Invoke("getHostString", new object[] {
                        key});
            // The return value sits at index 0 because the operation has no out or ref parameters.
            // If that element deserialized to null, the cast to string hands null to the caller
            // rather than throwing.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking the caller. The callback runs when the reply
        /// arrives, and asyncState comes back through the returned IAsyncResult so the callback can
        /// tell concurrent calls apart.
        /// </summary>
        public System.IAsyncResult BegingetHostString(string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHostString", new object[] {
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BegingetHostString. EndInvoke waits if the call is
        /// still running and rethrows any fault raised during it, so errors on the asynchronous
        /// path surface here and not in the Begin call.
        /// </summary>
        public string EndgetHostString(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends seven strings that are matched by position, so swapping two arguments at the call
        /// site still compiles but puts each value into the wrong element. The bool result is
        /// unboxed from results[0], which throws if the reply value deserialized to null.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("ClientLoginReturn")]
        public bool ClientLogin(string user, string pswd, string host, string port, string svce, string umgr, string key) {
            // The array order must follow the C# parameter order, because Invoke pairs array
            // element i with parameter i when it writes the request.
            object[] results = this.Invoke("ClientLogin", new object[] {
                        user,
                        pswd,
                        host,
                        port,
                        svce,
                        umgr,
                        key});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The callback and state come after the seven data arguments. The data array here must
        /// keep the same order as in ClientLogin so that both paths send identical messages.
        /// </summary>
        public System.IAsyncResult BeginClientLogin(string user, string pswd, string host, string port, string svce, string umgr, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClientLogin", new object[] {
                        user,
                        pswd,
                        host,
                        port,
                        svce,
                        umgr,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Pair only with an IAsyncResult from BeginClientLogin. EndInvoke returns the reply array,
        /// and the unboxing cast requires its first element to be a boxed bool.
        /// </summary>
        public bool EndClientLogin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same seven-string signature and argument order as ClientLogin, but it calls the
        /// ClientLogoff operation and reads its bool from ClientLogoffReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("ClientLogoffReturn")]
        public bool ClientLogoff(string user, string pswd, string host, string port, string svce, string umgr, string key) {
            // The array mirrors ClientLogin exactly. Only the operation name string differs, and
            // it must stay equal to this method's name for Invoke's metadata lookup to succeed.
            object[] results = this.Invoke("ClientLogoff", new object[] {
                        user,
                        pswd,
                        host,
                        port,
                        svce,
                        umgr,
                        key});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of ClientLogoff. The seven values and their order must match the
        /// blocking version.
        /// </summary>
        public System.IAsyncResult BeginClientLogoff(string user, string pswd, string host, string port, string svce, string umgr, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClientLogoff", new object[] {
                        user,
                        pswd,
                        host,
                        port,
                        svce,
                        umgr,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes the logoff result. An IAsyncResult from a different Begin method does not belong
        /// here, because the reply array would not match this operation.
        /// </summary>
        public bool EndClientLogoff(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes only the key and returns the reply element getAllCorporationsReturn as a single
        /// string. The proxy does not parse that string, so any structure inside it is left to the
        /// caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllCorporationsReturn")]
        public string getAllCorporations(string key) {
            // One-element argument array: the key is the sole request parameter.
            object[] results = this.Invoke("getAllCorporations", new object[] {
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of getAllCorporations. The returned IAsyncResult must later be passed
        /// to EndgetAllCorporations to collect the string.
        /// </summary>
        public System.IAsyncResult BegingetAllCorporations(string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getAllCorporations", new object[] {
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for and returns the string. A fault raised by the server during the call is
        /// rethrown from here.
        /// </summary>
        public string EndgetAllCorporations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes only the key and returns a bool read from getClientStatusReturn. Unlike the string
        /// operations, a null reply value cannot be passed through, because unboxing null to bool
        /// throws.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getClientStatusReturn")]
        public bool getClientStatus(string key) {
            object[] results = this.Invoke("getClientStatus", new object[] {
                        key});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts getClientStatus asynchronously with the key as its only argument.
        /// </summary>
        public System.IAsyncResult BegingetClientStatus(string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getClientStatus", new object[] {
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes the bool result. The IAsyncResult must come from BegingetClientStatus.
        /// </summary>
        public bool EndgetClientStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The first of four operations with the same six-string signature: corp, plant, unit,
        /// equip and comp, then key. The server receives them by position and by parameter name, so
        /// their order and names must stay aligned with the other three operations of this group.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getBrittleFracturePanelTabIndexesReturn")]
        public string getBrittleFracturePanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key) {
            // Six elements in signature order. Reordering them here without reordering the
            // parameters sends values under the wrong element names.
            object[] results = this.Invoke("getBrittleFracturePanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form that sends the same six values in the same order.
        /// </summary>
        public System.IAsyncResult BegingetBrittleFracturePanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBrittleFracturePanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string reply of getBrittleFracturePanelTabIndexes once the call completes.
        /// </summary>
        public string EndgetBrittleFracturePanelTabIndexes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same six-string shape as getBrittleFracturePanelTabIndexes, but it calls
        /// getCrackingPanelTabIndexes and reads getCrackingPanelTabIndexesReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCrackingPanelTabIndexesReturn")]
        public string getCrackingPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key) {
            // Only the operation name string separates this request from the other members of the
            // six-string group. A copy-paste slip in that string would silently call a different
            // operation.
            object[] results = this.Invoke("getCrackingPanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getCrackingPanelTabIndexes.
        /// </summary>
        public System.IAsyncResult BegingetCrackingPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCrackingPanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string result of getCrackingPanelTabIndexes.
        /// </summary>
        public string EndgetCrackingPanelTabIndexes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Third member of the six-string group. It reads its string from
        /// getExternalPanelTabIndexesReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getExternalPanelTabIndexesReturn")]
        public string getExternalPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key) {
            // Arguments are in signature order, with key last as in every keyed operation.
            object[] results = this.Invoke("getExternalPanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getExternalPanelTabIndexes.
        /// </summary>
        public System.IAsyncResult BegingetExternalPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getExternalPanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string result of getExternalPanelTabIndexes.
        /// </summary>
        public string EndgetExternalPanelTabIndexes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Last member of the six-string group. It reads its string from
        /// getThinningPanelTabIndexesReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getThinningPanelTabIndexesReturn")]
        public string getThinningPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key) {
            // Same ordering rule as the other group members: corp through comp, then key.
            object[] results = this.Invoke("getThinningPanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getThinningPanelTabIndexes.
        /// </summary>
        public System.IAsyncResult BegingetThinningPanelTabIndexes(string corp, string plant, string unit, string equip, string comp, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getThinningPanelTabIndexes", new object[] {
                        corp,
                        plant,
                        unit,
                        equip,
                        comp,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string result of getThinningPanelTabIndexes.
        /// </summary>
        public string EndgetThinningPanelTabIndexes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends a field name plus the key and returns one string. The field name is passed as
        /// given, with no validation on this side.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("serverGetReferenceReturn")]
        public string serverGetReference(string fieldName, string key) {
            // Two-element array, with fieldName first and key second, matching the declared
            // parameters.
            object[] results = this.Invoke("serverGetReference", new object[] {
                        fieldName,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of serverGetReference.
        /// </summary>
        public System.IAsyncResult BeginserverGetReference(string fieldName, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("serverGetReference", new object[] {
                        fieldName,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string result of serverGetReference.
        /// </summary>
        public string EndserverGetReference(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The first of many operations shaped as a string s plus a key and returning a string. s
        /// is sent verbatim, so building its content is entirely up to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveCorporationReturn")]
        public string saveCorporation(string s, string key) {
            // The request carries s under the element name s, then key. Renaming the parameter
            // would change that element name.
            object[] results = this.Invoke("saveCorporation", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveCorporation with the same two arguments.
        /// </summary>
        public System.IAsyncResult BeginsaveCorporation(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveCorporation", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveCorporation.
        /// </summary>
        public string EndsaveCorporation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same s-plus-key shape as saveCorporation, but it targets saveEquipment and reads
        /// saveEquipmentReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveEquipmentReturn")]
        public string saveEquipment(string s, string key) {
            object[] results = this.Invoke("saveEquipment", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveEquipment.
        /// </summary>
        public System.IAsyncResult BeginsaveEquipment(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveEquipment", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveEquipment.
        /// </summary>
        public string EndsaveEquipment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same s-plus-key shape, sent to saveComponent, with the result read from
        /// saveComponentReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveComponentReturn")]
        public string saveComponent(string s, string key) {
            object[] results = this.Invoke("saveComponent", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveComponent.
        /// </summary>
        public System.IAsyncResult BeginsaveComponent(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveComponent", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveComponent.
        /// </summary>
        public string EndsaveComponent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Sends s and key to calculateComponent and blocks until the reply string arrives. A
        /// long-running server operation keeps the calling thread waiting until the base class's
        /// request timeout expires, so the Begin form below is the non-blocking option.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("calculateComponentReturn")]
        public string calculateComponent(string s, string key) {
            object[] results = this.Invoke("calculateComponent", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of calculateComponent. The caller keeps running while the request is
        /// outstanding.
        /// </summary>
        public System.IAsyncResult BegincalculateComponent(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("calculateComponent", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the calculation reply has not yet arrived, then returns its string.
        /// </summary>
        public string EndcalculateComponent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getCorporationCalcResultsReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCorporationCalcResultsReturn")]
        public string getCorporationCalcResults(string s, string key) {
            object[] results = this.Invoke("getCorporationCalcResults", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getCorporationCalcResults.
        /// </summary>
        public System.IAsyncResult BegingetCorporationCalcResults(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCorporationCalcResults", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getCorporationCalcResults.
        /// </summary>
        public string EndgetCorporationCalcResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getEquipmentCalcResultsReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEquipmentCalcResultsReturn")]
        public string getEquipmentCalcResults(string s, string key) {
            object[] results = this.Invoke("getEquipmentCalcResults", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getEquipmentCalcResults.
        /// </summary>
        public System.IAsyncResult BegingetEquipmentCalcResults(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEquipmentCalcResults", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getEquipmentCalcResults.
        /// </summary>
        public string EndgetEquipmentCalcResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getComponentCalcResultsReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getComponentCalcResultsReturn")]
        public string getComponentCalcResults(string s, string key) {
            object[] results = this.Invoke("getComponentCalcResults", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getComponentCalcResults.
        /// </summary>
        public System.IAsyncResult BegingetComponentCalcResults(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getComponentCalcResults", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getComponentCalcResults.
        /// </summary>
        public string EndgetComponentCalcResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getTotalRiskFormReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTotalRiskFormReturn")]
        public string getTotalRiskForm(string s, string key) {
            object[] results = this.Invoke("getTotalRiskForm", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getTotalRiskForm.
        /// </summary>
        public System.IAsyncResult BegingetTotalRiskForm(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTotalRiskForm", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getTotalRiskForm.
        /// </summary>
        public string EndgetTotalRiskForm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation sent to saveDamage, whose string reply is read from
        /// saveDamageReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveDamageReturn")]
        public string saveDamage(string s, string key) {
            object[] results = this.Invoke("saveDamage", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveDamage.
        /// </summary>
        public System.IAsyncResult BeginsaveDamage(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveDamage", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveDamage.
        /// </summary>
        public string EndsaveDamage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation sent to saveInspectionHistory, whose string reply is read from
        /// saveInspectionHistoryReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveInspectionHistoryReturn")]
        public string saveInspectionHistory(string s, string key) {
            object[] results = this.Invoke("saveInspectionHistory", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveInspectionHistory.
        /// </summary>
        public System.IAsyncResult BeginsaveInspectionHistory(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveInspectionHistory", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveInspectionHistory.
        /// </summary>
        public string EndsaveInspectionHistory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation sent to saveInspectionPlanning, whose string reply is read from
        /// saveInspectionPlanningReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveInspectionPlanningReturn")]
        public string saveInspectionPlanning(string s, string key) {
            object[] results = this.Invoke("saveInspectionPlanning", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveInspectionPlanning.
        /// </summary>
        public System.IAsyncResult BeginsaveInspectionPlanning(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveInspectionPlanning", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveInspectionPlanning.
        /// </summary>
        public string EndsaveInspectionPlanning(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation sent to saveThinningSupplemental, whose string reply is read from
        /// saveThinningSupplementalReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveThinningSupplementalReturn")]
        public string saveThinningSupplemental(string s, string key) {
            object[] results = this.Invoke("saveThinningSupplemental", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of saveThinningSupplemental.
        /// </summary>
        public System.IAsyncResult BeginsaveThinningSupplemental(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveThinningSupplemental", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of saveThinningSupplemental.
        /// </summary>
        public string EndsaveThinningSupplemental(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getComponentReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getComponentReturn")]
        public string getComponent(string s, string key) {
            object[] results = this.Invoke("getComponent", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getComponent.
        /// </summary>
        public System.IAsyncResult BegingetComponent(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getComponent", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getComponent.
        /// </summary>
        public string EndgetComponent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a single string from getComponentListReturn. Any list
        /// inside that string is left for the caller to split.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getComponentListReturn")]
        public string getComponentList(string s, string key) {
            object[] results = this.Invoke("getComponentList", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getComponentList.
        /// </summary>
        public System.IAsyncResult BegingetComponentList(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getComponentList", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getComponentList.
        /// </summary>
        public string EndgetComponentList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getDamageReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDamageReturn")]
        public string getDamage(string s, string key) {
            object[] results = this.Invoke("getDamage", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getDamage.
        /// </summary>
        public System.IAsyncResult BegingetDamage(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDamage", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getDamage.
        /// </summary>
        public string EndgetDamage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getInspectionPlanningReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInspectionPlanningReturn")]
        public string getInspectionPlanning(string s, string key) {
            object[] results = this.Invoke("getInspectionPlanning", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getInspectionPlanning.
        /// </summary>
        public System.IAsyncResult BegingetInspectionPlanning(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInspectionPlanning", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getInspectionPlanning.
        /// </summary>
        public string EndgetInspectionPlanning(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getThinningSupplementalReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getThinningSupplementalReturn")]
        public string getThinningSupplemental(string s, string key) {
            object[] results = this.Invoke("getThinningSupplemental", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getThinningSupplemental.
        /// </summary>
        public System.IAsyncResult BegingetThinningSupplemental(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getThinningSupplemental", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getThinningSupplemental.
        /// </summary>
        public string EndgetThinningSupplemental(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getCorporationReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCorporationReturn")]
        public string getCorporation(string s, string key) {
            object[] results = this.Invoke("getCorporation", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getCorporation.
        /// </summary>
        public System.IAsyncResult BegingetCorporation(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCorporation", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getCorporation.
        /// </summary>
        public string EndgetCorporation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getEquipmentReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEquipmentReturn")]
        public string getEquipment(string s, string key) {
            object[] results = this.Invoke("getEquipment", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getEquipment.
        /// </summary>
        public System.IAsyncResult BegingetEquipment(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEquipment", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getEquipment.
        /// </summary>
        public string EndgetEquipment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a single string from getEquipmentListReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getEquipmentListReturn")]
        public string getEquipmentList(string s, string key) {
            object[] results = this.Invoke("getEquipmentList", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getEquipmentList.
        /// </summary>
        public System.IAsyncResult BegingetEquipmentList(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEquipmentList", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getEquipmentList.
        /// </summary>
        public string EndgetEquipmentList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// s-plus-key operation that returns a string read from getInspectionHistoryReturn.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("getInspectionHistoryReturn")]
        public string getInspectionHistory(string s, string key) {
            object[] results = this.Invoke("getInspectionHistory", new object[] {
                        s,
                        key});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of getInspectionHistory.
        /// </summary>
        public System.IAsyncResult BegingetInspectionHistory(string s, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getInspectionHistory", new object[] {
                        s,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the string reply of getInspectionHistory.
        /// </summary>
        public string EndgetInspectionHistory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The only operation with no key argument and the only one whose result is a structured
        /// type. The reply element is deserialized into Map through the SOAP type attributes on Map
        /// and mapItem, so renaming those types or their namespaces breaks this call.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("String2MapReturn")]
        public Map String2Map(string s) {
            // The single argument s is sent as the only element of the request.
            object[] results = this.Invoke("String2Map", new object[] {
                        s});
            // The cast succeeds only if the serializer produced a Map. A null reply element yields
            // null, which callers must check before reading item.
            return ((Map)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of String2Map. It has no key, so only s precedes the callback and
        /// state.
        /// </summary>
        public System.IAsyncResult BeginString2Map(string s, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("String2Map", new object[] {
                        s}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the Map built from the reply, and the same null check applies as in the blocking
        /// form.
        /// </summary>
        public Map EndString2Map(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Map)(results[0]));
        }
        
        /// <summary>
        /// Takes only the key and unboxes a bool from isCalcInProgressReturn. As with
        /// getClientStatus, a null reply value makes the unboxing throw instead of reading as
        /// false.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:beldavia.apirbilink", ResponseNamespace="urn:beldavia.apirbilink")]
        [return: System.Xml.Serialization.SoapElementAttribute("isCalcInProgressReturn")]
        public bool isCalcInProgress(string key) {
            object[] results = this.Invoke("isCalcInProgress", new object[] {
                        key});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of isCalcInProgress with the key as its only argument.
        /// </summary>
        public System.IAsyncResult BeginisCalcInProgress(string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isCalcInProgress", new object[] {
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes the bool result. The IAsyncResult must come from BeginisCalcInProgress.
        /// </summary>
        public bool EndisCalcInProgress(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }

    /// <summary>
    /// The SOAP type name and namespace in this attribute let the serializer map the encoded Map
    /// reply of String2Map onto this class. Both strings must match what the server emits.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("Map", "http://xml.apache.org/xml-soap")]
    public class Map {
        
        /// <summary>
        /// A plain array, so entries keep the order in which they were deserialized and duplicate
        /// keys are not merged. Finding a value by key needs a linear scan comparing key objects.
        /// </summary>
        public mapItem[] item;
    }

    /// <summary>
    /// One entry of a Map. Its SOAP type name and namespace must match the encoded items inside the
    /// Map reply.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("mapItem", "http://xml.apache.org/xml-soap")]
    public class mapItem {
        
        /// <summary>
        /// Typed as object, so the runtime type comes from each element's encoded type in the
        /// reply. Callers must test or cast the key before comparing it.
        /// </summary>
        public object key;
        
        /// <summary>
        /// Also typed as object and may arrive as any encoded type the serializer recognizes.
        /// Casting without a type check fails when the server sends a different type.
        /// </summary>
        public object value;
    }
}
