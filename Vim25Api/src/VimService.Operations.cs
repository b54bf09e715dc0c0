// Operations of the vSphere API (urn:vim25) that the code calls, in the style of the wsdl.exe output of
// the other VimService files; their data types are in VimTypes.Operations.cs. The XmlInclude list
// names the types the server may send as the value of a property (xsi:type in DynamicProperty.val
// and PropertyChange.val): DynamicData brings its subclasses, the ArrayOf... wrappers and enums
// are listed one by one.
// SoapHttpClientProtocol.BeginInvoke finds an operation through its synchronous method (its SOAP
// attributes), so each operation keeps that method even where only the Begin/End forms are called.
namespace Vim25Api {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicData))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayOfGuestNicInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayOfHostCpuPackage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachinePowerState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskInfoState))]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) {
            // Invoke finds the SOAP attributes of the method by this name, so the string must
            // match the C# method name exactly. It sends _this as the single element of the
            // wrapped request, blocks until the reply has been read, and raises a SOAP fault as
            // SoapException.
            object[] results = this.Invoke("RetrieveServiceContent", new object[] {
                        _this});
            // Invoke returns the return value first and then any out parameters. There are none
            // here, so results[0] is the deserialized returnval element.
            return ((ServiceContent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveServiceContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The callback runs when the reply arrives,
            // and asyncState is available there as IAsyncResult.AsyncState.
            return this.BeginInvoke("RetrieveServiceContent", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceContent EndRetrieveServiceContent(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginRetrieveServiceContent on this client. EndInvoke
            // waits if the call is still running and rethrows any fault the call produced.
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceContent)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale) {
            // The values are paired with the parameters of Login by position, so the array must
            // keep the order _this, userName, password, locale.
            object[] results = this.Invoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale});
            // The returnval element is cast to UserSession, just as in the asynchronous EndLogin.
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(ManagedObjectReference _this, string userName, string password, string locale, System.AsyncCallback callback, object asyncState) {
            // The asynchronous form sends the same four values in the same order; the callback and
            // state are passed to BeginInvoke separately and are not sent to the server.
            return this.BeginInvoke("Login", new object[] {
                        _this,
                        userName,
                        password,
                        locale}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSession EndLogin(System.IAsyncResult asyncResult) {
            // Waits for the call started by BeginLogin and rethrows any fault; results has the
            // same layout as in Login.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout(ManagedObjectReference _this) {
            // Logout returns void, so the object array from Invoke is dropped; a fault still
            // surfaces as an exception. No Begin or End form exists for this operation.
            this.Invoke("Logout", new object[] {
                        _this});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            // partialUpdates has no Specified companion, so it is always written, false included.
            object[] results = this.Invoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, System.AsyncCallback callback, object asyncState) {
            // Sends the same three values as CreateFilter without blocking the caller.
            return this.BeginInvoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateFilter(System.IAsyncResult asyncResult) {
            // The reply has the same layout as the synchronous call, with the reference in
            // results[0].
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet WaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options) {
            // Invoke blocks this thread for as long as the server holds the request. Callers that
            // must not block use BeginWaitForUpdatesEx instead.
            object[] results = this.Invoke("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options});
            return ((UpdateSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of WaitForUpdatesEx: the waiting happens outside the caller's
            // thread, and the callback fires once the UpdateSet or a fault arrives.
            return this.BeginInvoke("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpdateSet EndWaitForUpdatesEx(System.IAsyncResult asyncResult) {
            // Blocks only if the wait has not finished yet, and rethrows a fault raised during the
            // wait.
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet) {
            // The XmlElement("specSet") attribute writes each array entry as its own specSet
            // element directly inside the request, with no enclosing array element.
            object[] results = this.Invoke("RetrieveProperties", new object[] {
                        _this,
                        specSet});
            // Each ObjectContent element in the reply becomes one array entry, in reply order.
            return ((ObjectContent[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, [System.Xml.Serialization.XmlIgnoreAttribute()] bool instanceUuidSpecified) {
            // instanceUuidSpecified is marked XmlIgnore, so it is never sent. Under the
            // XmlSerializer Specified pattern, the instanceUuid element goes out only when this
            // flag is true. vmSearch has no such flag and is always sent. The flag still takes its
            // place in the array, after instanceUuid.
            object[] results = this.Invoke("FindByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified});
            // The returnval element is read back as a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            // modify has no Specified flag, so it is always sent, false included.
            object[] results = this.Invoke("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference SuspendVM_Task(ManagedObjectReference _this) {
            // _this is the only parameter; the reply's returnval is cast as in the other _Task
            // calls.
            object[] results = this.Invoke("SuspendVM_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ShutdownGuest(ManagedObjectReference _this) {
            // ShutdownGuest returns void and has no Begin or End form, so the result of Invoke is
            // not read.
            this.Invoke("ShutdownGuest", new object[] {
                        _this});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, [System.Xml.Serialization.XmlIgnoreAttribute()] bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec) {
            // timeout is an int with no Specified flag, so it is always sent, 0 included.
            // evacuatePoweredOffVms is sent only when evacuatePoweredOffVmsSpecified is true. For
            // example, the arguments (true, false) send no evacuatePoweredOffVms element at all.
            object[] results = this.Invoke("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ShutdownHost_Task(ManagedObjectReference _this, bool force) {
            // force has no Specified flag, so it is always sent, false included.
            object[] results = this.Invoke("ShutdownHost_Task", new object[] {
                        _this,
                        force});
            // Only a synchronous form exists for this operation; the reference is read from
            // results[0].
            return ((ManagedObjectReference)(results[0]));
        }
    }
}
