using Microsoft.Web.Services3;
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
namespace GatewayController1.SaasHRService {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="SaaSHRSoap11", Namespace="http://saashr.com/ta")]
	[System.Reflection.ObfuscationAttribute(Exclude=true)]
	public class SaaSHRService : WebServicesClientProtocol {
		
		private System.Threading.SendOrPostCallback listAvailableReportsOperationCompleted;
		
		private System.Threading.SendOrPostCallback runReport_BySettingIdOperationCompleted;
		
		private System.Threading.SendOrPostCallback runReport_ByNameOperationCompleted;
		
		private System.Threading.SendOrPostCallback helloWorldOperationCompleted;
		
		private System.Threading.SendOrPostCallback addSystemEventOperationCompleted;
		
		private System.Threading.SendOrPostCallback getCompaniesOperationCompleted;
		
		private System.Threading.SendOrPostCallback listDataExportsOperationCompleted;
		
		private System.Threading.SendOrPostCallback getDataExportInfoOperationCompleted;
		
		private System.Threading.SendOrPostCallback runDataExportOperationCompleted;
		
		private System.Threading.SendOrPostCallback runDataImport_EmployeeInfoOperationCompleted;
		
		private System.Threading.SendOrPostCallback getUserMenuOperationCompleted;
		
		private System.Threading.SendOrPostCallback runDataImport_CompanyInfoOperationCompleted;
		
		private System.Threading.SendOrPostCallback listConversionProfilesOperationCompleted;
		
		private System.Threading.SendOrPostCallback listImportProcessorsOperationCompleted;
		
		private System.Threading.SendOrPostCallback getTimePrepExportFileOperationCompleted;
		
		private System.Threading.SendOrPostCallback runDataImport_ByTemplateNameOperationCompleted;
		
		private System.Threading.SendOrPostCallback listTimePrepExportFilesOperationCompleted;
		
		private System.Threading.SendOrPostCallback runDataImport_TimeEntriesOperationCompleted;
		
		private System.Threading.SendOrPostCallback markTimePrepExportFileDownloadedOperationCompleted;
		
		private System.Threading.SendOrPostCallback runDataImport_RawTimePunchesOperationCompleted;
        
        /// <remarks/>
        public SaaSHRService() {
            this.Url = "http://secure.saashr.com/ta/APS5866.soap";
        }
        
        /// <remarks/>
        public event listAvailableReportsCompletedEventHandler listAvailableReportsCompleted;
        
        /// <remarks/>
        public event runReport_BySettingIdCompletedEventHandler runReport_BySettingIdCompleted;
        
        /// <remarks/>
        public event runReport_ByNameCompletedEventHandler runReport_ByNameCompleted;
        
        /// <remarks/>
        public event helloWorldCompletedEventHandler helloWorldCompleted;
        
        /// <remarks/>
        public event addSystemEventCompletedEventHandler addSystemEventCompleted;
        
        /// <remarks/>
        public event getCompaniesCompletedEventHandler getCompaniesCompleted;
        
        /// <remarks/>
        public event listDataExportsCompletedEventHandler listDataExportsCompleted;
        
        /// <remarks/>
        public event getDataExportInfoCompletedEventHandler getDataExportInfoCompleted;
        
        /// <remarks/>
        public event runDataExportCompletedEventHandler runDataExportCompleted;
        
        /// <remarks/>
        public event runDataImport_EmployeeInfoCompletedEventHandler runDataImport_EmployeeInfoCompleted;
        
        /// <remarks/>
        public event getUserMenuCompletedEventHandler getUserMenuCompleted;
        
        /// <remarks/>
        public event runDataImport_CompanyInfoCompletedEventHandler runDataImport_CompanyInfoCompleted;
        
        /// <remarks/>
        public event listConversionProfilesCompletedEventHandler listConversionProfilesCompleted;
        
        /// <remarks/>
        public event listImportProcessorsCompletedEventHandler listImportProcessorsCompleted;
        
        /// <remarks/>
        public event getTimePrepExportFileCompletedEventHandler getTimePrepExportFileCompleted;
        
        /// <remarks/>
        public event runDataImport_ByTemplateNameCompletedEventHandler runDataImport_ByTemplateNameCompleted;
        
        /// <remarks/>
        public event listTimePrepExportFilesCompletedEventHandler listTimePrepExportFilesCompleted;
        
        /// <remarks/>
        public event runDataImport_TimeEntriesCompletedEventHandler runDataImport_TimeEntriesCompleted;
        
        /// <remarks/>
        public event markTimePrepExportFileDownloadedCompletedEventHandler markTimePrepExportFileDownloadedCompleted;
        
        /// <remarks/>
        public event runDataImport_RawTimePunchesCompletedEventHandler runDataImport_RawTimePunchesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("listAvailableReportsResponse", Namespace="http://saashr.com/ta")]
        public listAvailableReportsResponseType listAvailableReports([System.Xml.Serialization.XmlElementAttribute("listAvailableReports", Namespace="http://saashr.com/ta")] listAvailableReportsType listAvailableReports1) {
            object[] results = this.Invoke("listAvailableReports", new object[] {
                        listAvailableReports1});
            return ((listAvailableReportsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginlistAvailableReports(listAvailableReportsType listAvailableReports1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listAvailableReports", new object[] {
                        listAvailableReports1}, callback, asyncState);
        }
        
        /// <remarks/>
        public listAvailableReportsResponseType EndlistAvailableReports(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((listAvailableReportsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void listAvailableReportsAsync(listAvailableReportsType listAvailableReports1) {
            this.listAvailableReportsAsync(listAvailableReports1, null);
        }
        
        /// <remarks/>
        public void listAvailableReportsAsync(listAvailableReportsType listAvailableReports1, object userState) {
            if ((this.listAvailableReportsOperationCompleted == null)) {
                this.listAvailableReportsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistAvailableReportsOperationCompleted);
            }
            this.InvokeAsync("listAvailableReports", new object[] {
                        listAvailableReports1}, this.listAvailableReportsOperationCompleted, userState);
        }
        
        private void OnlistAvailableReportsOperationCompleted(object arg) {
            if ((this.listAvailableReportsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listAvailableReportsCompleted(this, new listAvailableReportsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runReportResponse", Namespace="http://saashr.com/ta")]
        public runReportResponseType runReport_BySettingId([System.Xml.Serialization.XmlElementAttribute("runReport_BySettingId", Namespace="http://saashr.com/ta")] runReport_BySettingIdType runReport_BySettingId1) {
            object[] results = this.Invoke("runReport_BySettingId", new object[] {
                        runReport_BySettingId1});
            return ((runReportResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunReport_BySettingId(runReport_BySettingIdType runReport_BySettingId1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runReport_BySettingId", new object[] {
                        runReport_BySettingId1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runReportResponseType EndrunReport_BySettingId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runReportResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runReport_BySettingIdAsync(runReport_BySettingIdType runReport_BySettingId1) {
            this.runReport_BySettingIdAsync(runReport_BySettingId1, null);
        }
        
        /// <remarks/>
        public void runReport_BySettingIdAsync(runReport_BySettingIdType runReport_BySettingId1, object userState) {
            if ((this.runReport_BySettingIdOperationCompleted == null)) {
                this.runReport_BySettingIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunReport_BySettingIdOperationCompleted);
            }
            this.InvokeAsync("runReport_BySettingId", new object[] {
                        runReport_BySettingId1}, this.runReport_BySettingIdOperationCompleted, userState);
        }
        
        private void OnrunReport_BySettingIdOperationCompleted(object arg) {
            if ((this.runReport_BySettingIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runReport_BySettingIdCompleted(this, new runReport_BySettingIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runReportResponse", Namespace="http://saashr.com/ta")]
        public runReportResponseType runReport_ByName([System.Xml.Serialization.XmlElementAttribute("runReport_ByName", Namespace="http://saashr.com/ta")] runReport_ByNameType runReport_ByName1) {
            object[] results = this.Invoke("runReport_ByName", new object[] {
                        runReport_ByName1});
            return ((runReportResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunReport_ByName(runReport_ByNameType runReport_ByName1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runReport_ByName", new object[] {
                        runReport_ByName1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runReportResponseType EndrunReport_ByName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runReportResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runReport_ByNameAsync(runReport_ByNameType runReport_ByName1) {
            this.runReport_ByNameAsync(runReport_ByName1, null);
        }
        
        /// <remarks/>
        public void runReport_ByNameAsync(runReport_ByNameType runReport_ByName1, object userState) {
            if ((this.runReport_ByNameOperationCompleted == null)) {
                this.runReport_ByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunReport_ByNameOperationCompleted);
            }
            this.InvokeAsync("runReport_ByName", new object[] {
                        runReport_ByName1}, this.runReport_ByNameOperationCompleted, userState);
        }
        
        private void OnrunReport_ByNameOperationCompleted(object arg) {
            if ((this.runReport_ByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runReport_ByNameCompleted(this, new runReport_ByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("helloWorldResponse", Namespace="http://saashr.com/ta")]
        public helloWorldResponseType helloWorld([System.Xml.Serialization.XmlElementAttribute("helloWorld", Namespace="http://saashr.com/ta")] helloWorldType helloWorld1) {
            object[] results = this.Invoke("helloWorld", new object[] {
                        helloWorld1});
            return ((helloWorldResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginhelloWorld(helloWorldType helloWorld1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("helloWorld", new object[] {
                        helloWorld1}, callback, asyncState);
        }
        
        /// <remarks/>
        public helloWorldResponseType EndhelloWorld(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((helloWorldResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void helloWorldAsync(helloWorldType helloWorld1) {
            this.helloWorldAsync(helloWorld1, null);
        }
        
        /// <remarks/>
        public void helloWorldAsync(helloWorldType helloWorld1, object userState) {
            if ((this.helloWorldOperationCompleted == null)) {
                this.helloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnhelloWorldOperationCompleted);
            }
            this.InvokeAsync("helloWorld", new object[] {
                        helloWorld1}, this.helloWorldOperationCompleted, userState);
        }
        
        private void OnhelloWorldOperationCompleted(object arg) {
            if ((this.helloWorldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.helloWorldCompleted(this, new helloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("addSystemEventResponse", Namespace="http://saashr.com/ta")]
        public addSystemEventResponseType addSystemEvent([System.Xml.Serialization.XmlElementAttribute("addSystemEvent", Namespace="http://saashr.com/ta")] addSystemEventType addSystemEvent1) {
            object[] results = this.Invoke("addSystemEvent", new object[] {
                        addSystemEvent1});
            return ((addSystemEventResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaddSystemEvent(addSystemEventType addSystemEvent1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addSystemEvent", new object[] {
                        addSystemEvent1}, callback, asyncState);
        }
        
        /// <remarks/>
        public addSystemEventResponseType EndaddSystemEvent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((addSystemEventResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void addSystemEventAsync(addSystemEventType addSystemEvent1) {
            this.addSystemEventAsync(addSystemEvent1, null);
        }
        
        /// <remarks/>
        public void addSystemEventAsync(addSystemEventType addSystemEvent1, object userState) {
            if ((this.addSystemEventOperationCompleted == null)) {
                this.addSystemEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSystemEventOperationCompleted);
            }
            this.InvokeAsync("addSystemEvent", new object[] {
                        addSystemEvent1}, this.addSystemEventOperationCompleted, userState);
        }
        
        private void OnaddSystemEventOperationCompleted(object arg) {
            if ((this.addSystemEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSystemEventCompleted(this, new addSystemEventCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("listCompaniesResponse", Namespace="http://saashr.com/ta")]
        public listCompaniesResponseType getCompanies([System.Xml.Serialization.XmlElementAttribute("getCompanies", Namespace="http://saashr.com/ta")] getCompaniesType getCompanies1) {
            object[] results = this.Invoke("getCompanies", new object[] {
                        getCompanies1});
            return ((listCompaniesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetCompanies(getCompaniesType getCompanies1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getCompanies", new object[] {
                        getCompanies1}, callback, asyncState);
        }
        
        /// <remarks/>
        public listCompaniesResponseType EndgetCompanies(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((listCompaniesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void getCompaniesAsync(getCompaniesType getCompanies1) {
            this.getCompaniesAsync(getCompanies1, null);
        }
        
        /// <remarks/>
        public void getCompaniesAsync(getCompaniesType getCompanies1, object userState) {
            if ((this.getCompaniesOperationCompleted == null)) {
                this.getCompaniesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCompaniesOperationCompleted);
            }
            this.InvokeAsync("getCompanies", new object[] {
                        getCompanies1}, this.getCompaniesOperationCompleted, userState);
        }
        
        private void OngetCompaniesOperationCompleted(object arg) {
            if ((this.getCompaniesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCompaniesCompleted(this, new getCompaniesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("listDataExportsResponse", Namespace="http://saashr.com/ta")]
        public listDataExportsResponseType listDataExports([System.Xml.Serialization.XmlElementAttribute("listDataExports", Namespace="http://saashr.com/ta")] listDataExportsType listDataExports1) {
            object[] results = this.Invoke("listDataExports", new object[] {
                        listDataExports1});
            return ((listDataExportsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginlistDataExports(listDataExportsType listDataExports1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listDataExports", new object[] {
                        listDataExports1}, callback, asyncState);
        }
        
        /// <remarks/>
        public listDataExportsResponseType EndlistDataExports(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((listDataExportsResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void listDataExportsAsync(listDataExportsType listDataExports1) {
            this.listDataExportsAsync(listDataExports1, null);
        }
        
        /// <remarks/>
        public void listDataExportsAsync(listDataExportsType listDataExports1, object userState) {
            if ((this.listDataExportsOperationCompleted == null)) {
                this.listDataExportsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistDataExportsOperationCompleted);
            }
            this.InvokeAsync("listDataExports", new object[] {
                        listDataExports1}, this.listDataExportsOperationCompleted, userState);
        }
        
        private void OnlistDataExportsOperationCompleted(object arg) {
            if ((this.listDataExportsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listDataExportsCompleted(this, new listDataExportsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getDataExportInfoResponse", Namespace="http://saashr.com/ta")]
        public getDataExportInfoResponseType getDataExportInfo([System.Xml.Serialization.XmlElementAttribute("getDataExportInfo", Namespace="http://saashr.com/ta")] getDataExportInfoType getDataExportInfo1) {
            object[] results = this.Invoke("getDataExportInfo", new object[] {
                        getDataExportInfo1});
            return ((getDataExportInfoResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetDataExportInfo(getDataExportInfoType getDataExportInfo1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getDataExportInfo", new object[] {
                        getDataExportInfo1}, callback, asyncState);
        }
        
        /// <remarks/>
        public getDataExportInfoResponseType EndgetDataExportInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((getDataExportInfoResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void getDataExportInfoAsync(getDataExportInfoType getDataExportInfo1) {
            this.getDataExportInfoAsync(getDataExportInfo1, null);
        }
        
        /// <remarks/>
        public void getDataExportInfoAsync(getDataExportInfoType getDataExportInfo1, object userState) {
            if ((this.getDataExportInfoOperationCompleted == null)) {
                this.getDataExportInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataExportInfoOperationCompleted);
            }
            this.InvokeAsync("getDataExportInfo", new object[] {
                        getDataExportInfo1}, this.getDataExportInfoOperationCompleted, userState);
        }
        
        private void OngetDataExportInfoOperationCompleted(object arg) {
            if ((this.getDataExportInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDataExportInfoCompleted(this, new getDataExportInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runDataExportResponse", Namespace="http://saashr.com/ta")]
        public runDataExportResponseType runDataExport([System.Xml.Serialization.XmlElementAttribute("runDataExport", Namespace="http://saashr.com/ta")] runDataExportType runDataExport1) {
            object[] results = this.Invoke("runDataExport", new object[] {
                        runDataExport1});
            return ((runDataExportResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunDataExport(runDataExportType runDataExport1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runDataExport", new object[] {
                        runDataExport1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runDataExportResponseType EndrunDataExport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runDataExportResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runDataExportAsync(runDataExportType runDataExport1) {
            this.runDataExportAsync(runDataExport1, null);
        }
        
        /// <remarks/>
        public void runDataExportAsync(runDataExportType runDataExport1, object userState) {
            if ((this.runDataExportOperationCompleted == null)) {
                this.runDataExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunDataExportOperationCompleted);
            }
            this.InvokeAsync("runDataExport", new object[] {
                        runDataExport1}, this.runDataExportOperationCompleted, userState);
        }
        
        private void OnrunDataExportOperationCompleted(object arg) {
            if ((this.runDataExportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runDataExportCompleted(this, new runDataExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runDataImport_Response", Namespace="http://saashr.com/ta")]
        public runDataImport_ResponseType runDataImport_EmployeeInfo([System.Xml.Serialization.XmlElementAttribute("runDataImport_EmployeeInfo", Namespace="http://saashr.com/ta")] runDataImport_EmployeeInfoType runDataImport_EmployeeInfo1) {
            object[] results = this.Invoke("runDataImport_EmployeeInfo", new object[] {
                        runDataImport_EmployeeInfo1});
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunDataImport_EmployeeInfo(runDataImport_EmployeeInfoType runDataImport_EmployeeInfo1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runDataImport_EmployeeInfo", new object[] {
                        runDataImport_EmployeeInfo1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runDataImport_ResponseType EndrunDataImport_EmployeeInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runDataImport_EmployeeInfoAsync(runDataImport_EmployeeInfoType runDataImport_EmployeeInfo1) {
            this.runDataImport_EmployeeInfoAsync(runDataImport_EmployeeInfo1, null);
        }
        
        /// <remarks/>
        public void runDataImport_EmployeeInfoAsync(runDataImport_EmployeeInfoType runDataImport_EmployeeInfo1, object userState) {
            if ((this.runDataImport_EmployeeInfoOperationCompleted == null)) {
                this.runDataImport_EmployeeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunDataImport_EmployeeInfoOperationCompleted);
            }
            this.InvokeAsync("runDataImport_EmployeeInfo", new object[] {
                        runDataImport_EmployeeInfo1}, this.runDataImport_EmployeeInfoOperationCompleted, userState);
        }
        
        private void OnrunDataImport_EmployeeInfoOperationCompleted(object arg) {
            if ((this.runDataImport_EmployeeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runDataImport_EmployeeInfoCompleted(this, new runDataImport_EmployeeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getUserMenuResponse", Namespace="http://saashr.com/ta")]
        public getUserMenuResponseType getUserMenu([System.Xml.Serialization.XmlElementAttribute("getUserMenu", Namespace="http://saashr.com/ta")] getUserMenuType getUserMenu1) {
            object[] results = this.Invoke("getUserMenu", new object[] {
                        getUserMenu1});
            return ((getUserMenuResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetUserMenu(getUserMenuType getUserMenu1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getUserMenu", new object[] {
                        getUserMenu1}, callback, asyncState);
        }
        
        /// <remarks/>
        public getUserMenuResponseType EndgetUserMenu(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((getUserMenuResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void getUserMenuAsync(getUserMenuType getUserMenu1) {
            this.getUserMenuAsync(getUserMenu1, null);
        }
        
        /// <remarks/>
        public void getUserMenuAsync(getUserMenuType getUserMenu1, object userState) {
            if ((this.getUserMenuOperationCompleted == null)) {
                this.getUserMenuOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUserMenuOperationCompleted);
            }
            this.InvokeAsync("getUserMenu", new object[] {
                        getUserMenu1}, this.getUserMenuOperationCompleted, userState);
        }
        
        private void OngetUserMenuOperationCompleted(object arg) {
            if ((this.getUserMenuCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getUserMenuCompleted(this, new getUserMenuCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runDataImport_Response", Namespace="http://saashr.com/ta")]
        public runDataImport_ResponseType runDataImport_CompanyInfo([System.Xml.Serialization.XmlElementAttribute("runDataImport_CompanyInfo", Namespace="http://saashr.com/ta")] runDataImport_CompanyInfoType runDataImport_CompanyInfo1) {
            object[] results = this.Invoke("runDataImport_CompanyInfo", new object[] {
                        runDataImport_CompanyInfo1});
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunDataImport_CompanyInfo(runDataImport_CompanyInfoType runDataImport_CompanyInfo1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runDataImport_CompanyInfo", new object[] {
                        runDataImport_CompanyInfo1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runDataImport_ResponseType EndrunDataImport_CompanyInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runDataImport_CompanyInfoAsync(runDataImport_CompanyInfoType runDataImport_CompanyInfo1) {
            this.runDataImport_CompanyInfoAsync(runDataImport_CompanyInfo1, null);
        }
        
        /// <remarks/>
        public void runDataImport_CompanyInfoAsync(runDataImport_CompanyInfoType runDataImport_CompanyInfo1, object userState) {
            if ((this.runDataImport_CompanyInfoOperationCompleted == null)) {
                this.runDataImport_CompanyInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunDataImport_CompanyInfoOperationCompleted);
            }
            this.InvokeAsync("runDataImport_CompanyInfo", new object[] {
                        runDataImport_CompanyInfo1}, this.runDataImport_CompanyInfoOperationCompleted, userState);
        }
        
        private void OnrunDataImport_CompanyInfoOperationCompleted(object arg) {
            if ((this.runDataImport_CompanyInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runDataImport_CompanyInfoCompleted(this, new runDataImport_CompanyInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("listConversionProfilesResponse", Namespace="http://saashr.com/ta")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("conversionProfile")]
        public ConversionProfileInfo[] listConversionProfiles([System.Xml.Serialization.XmlElementAttribute("listConversionProfiles", Namespace="http://saashr.com/ta")] listConversionProfilesType listConversionProfiles1) {
            object[] results = this.Invoke("listConversionProfiles", new object[] {
                        listConversionProfiles1});
            return ((ConversionProfileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginlistConversionProfiles(listConversionProfilesType listConversionProfiles1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listConversionProfiles", new object[] {
                        listConversionProfiles1}, callback, asyncState);
        }
        
        /// <remarks/>
        public ConversionProfileInfo[] EndlistConversionProfiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConversionProfileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void listConversionProfilesAsync(listConversionProfilesType listConversionProfiles1) {
            this.listConversionProfilesAsync(listConversionProfiles1, null);
        }
        
        /// <remarks/>
        public void listConversionProfilesAsync(listConversionProfilesType listConversionProfiles1, object userState) {
            if ((this.listConversionProfilesOperationCompleted == null)) {
                this.listConversionProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistConversionProfilesOperationCompleted);
            }
            this.InvokeAsync("listConversionProfiles", new object[] {
                        listConversionProfiles1}, this.listConversionProfilesOperationCompleted, userState);
        }
        
        private void OnlistConversionProfilesOperationCompleted(object arg) {
            if ((this.listConversionProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listConversionProfilesCompleted(this, new listConversionProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("listImportProcessorsResponse", Namespace="http://saashr.com/ta")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("importProcessor")]
        public ImportProcessorInfo[] listImportProcessors([System.Xml.Serialization.XmlElementAttribute("listImportProcessors", Namespace="http://saashr.com/ta")] listImportProcessorsType listImportProcessors1) {
            object[] results = this.Invoke("listImportProcessors", new object[] {
                        listImportProcessors1});
            return ((ImportProcessorInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginlistImportProcessors(listImportProcessorsType listImportProcessors1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listImportProcessors", new object[] {
                        listImportProcessors1}, callback, asyncState);
        }
        
        /// <remarks/>
        public ImportProcessorInfo[] EndlistImportProcessors(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImportProcessorInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void listImportProcessorsAsync(listImportProcessorsType listImportProcessors1) {
            this.listImportProcessorsAsync(listImportProcessors1, null);
        }
        
        /// <remarks/>
        public void listImportProcessorsAsync(listImportProcessorsType listImportProcessors1, object userState) {
            if ((this.listImportProcessorsOperationCompleted == null)) {
                this.listImportProcessorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistImportProcessorsOperationCompleted);
            }
            this.InvokeAsync("listImportProcessors", new object[] {
                        listImportProcessors1}, this.listImportProcessorsOperationCompleted, userState);
        }
        
        private void OnlistImportProcessorsOperationCompleted(object arg) {
            if ((this.listImportProcessorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listImportProcessorsCompleted(this, new listImportProcessorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getTimePrepExportFileResponse", Namespace="http://saashr.com/ta")]
        public getTimePrepExportFileResponseType getTimePrepExportFile([System.Xml.Serialization.XmlElementAttribute("getTimePrepExportFile", Namespace="http://saashr.com/ta")] getTimePrepExportFileType getTimePrepExportFile1) {
            object[] results = this.Invoke("getTimePrepExportFile", new object[] {
                        getTimePrepExportFile1});
            return ((getTimePrepExportFileResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegingetTimePrepExportFile(getTimePrepExportFileType getTimePrepExportFile1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTimePrepExportFile", new object[] {
                        getTimePrepExportFile1}, callback, asyncState);
        }
        
        /// <remarks/>
        public getTimePrepExportFileResponseType EndgetTimePrepExportFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((getTimePrepExportFileResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void getTimePrepExportFileAsync(getTimePrepExportFileType getTimePrepExportFile1) {
            this.getTimePrepExportFileAsync(getTimePrepExportFile1, null);
        }
        
        /// <remarks/>
        public void getTimePrepExportFileAsync(getTimePrepExportFileType getTimePrepExportFile1, object userState) {
            if ((this.getTimePrepExportFileOperationCompleted == null)) {
                this.getTimePrepExportFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTimePrepExportFileOperationCompleted);
            }
            this.InvokeAsync("getTimePrepExportFile", new object[] {
                        getTimePrepExportFile1}, this.getTimePrepExportFileOperationCompleted, userState);
        }
        
        private void OngetTimePrepExportFileOperationCompleted(object arg) {
            if ((this.getTimePrepExportFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTimePrepExportFileCompleted(this, new getTimePrepExportFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runDataImport_Response", Namespace="http://saashr.com/ta")]
        public runDataImport_ResponseType runDataImport_ByTemplateName([System.Xml.Serialization.XmlElementAttribute("runDataImport_ByTemplateName", Namespace="http://saashr.com/ta")] runDataImport_ByTemplateNameType runDataImport_ByTemplateName1) {
            object[] results = this.Invoke("runDataImport_ByTemplateName", new object[] {
                        runDataImport_ByTemplateName1});
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunDataImport_ByTemplateName(runDataImport_ByTemplateNameType runDataImport_ByTemplateName1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runDataImport_ByTemplateName", new object[] {
                        runDataImport_ByTemplateName1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runDataImport_ResponseType EndrunDataImport_ByTemplateName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runDataImport_ByTemplateNameAsync(runDataImport_ByTemplateNameType runDataImport_ByTemplateName1) {
            this.runDataImport_ByTemplateNameAsync(runDataImport_ByTemplateName1, null);
        }
        
        /// <remarks/>
        public void runDataImport_ByTemplateNameAsync(runDataImport_ByTemplateNameType runDataImport_ByTemplateName1, object userState) {
            if ((this.runDataImport_ByTemplateNameOperationCompleted == null)) {
                this.runDataImport_ByTemplateNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunDataImport_ByTemplateNameOperationCompleted);
            }
            this.InvokeAsync("runDataImport_ByTemplateName", new object[] {
                        runDataImport_ByTemplateName1}, this.runDataImport_ByTemplateNameOperationCompleted, userState);
        }
        
        private void OnrunDataImport_ByTemplateNameOperationCompleted(object arg) {
            if ((this.runDataImport_ByTemplateNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runDataImport_ByTemplateNameCompleted(this, new runDataImport_ByTemplateNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("listTimePrepExportFilesResponse", Namespace="http://saashr.com/ta")]
        public listTimePrepExportFilesResponseType listTimePrepExportFiles([System.Xml.Serialization.XmlElementAttribute("listTimePrepExportFiles", Namespace="http://saashr.com/ta")] listTimePrepExportFilesType listTimePrepExportFiles1) {
            object[] results = this.Invoke("listTimePrepExportFiles", new object[] {
                        listTimePrepExportFiles1});
            return ((listTimePrepExportFilesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginlistTimePrepExportFiles(listTimePrepExportFilesType listTimePrepExportFiles1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listTimePrepExportFiles", new object[] {
                        listTimePrepExportFiles1}, callback, asyncState);
        }
        
        /// <remarks/>
        public listTimePrepExportFilesResponseType EndlistTimePrepExportFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((listTimePrepExportFilesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void listTimePrepExportFilesAsync(listTimePrepExportFilesType listTimePrepExportFiles1) {
            this.listTimePrepExportFilesAsync(listTimePrepExportFiles1, null);
        }
        
        /// <remarks/>
        public void listTimePrepExportFilesAsync(listTimePrepExportFilesType listTimePrepExportFiles1, object userState) {
            if ((this.listTimePrepExportFilesOperationCompleted == null)) {
                this.listTimePrepExportFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistTimePrepExportFilesOperationCompleted);
            }
            this.InvokeAsync("listTimePrepExportFiles", new object[] {
                        listTimePrepExportFiles1}, this.listTimePrepExportFilesOperationCompleted, userState);
        }
        
        private void OnlistTimePrepExportFilesOperationCompleted(object arg) {
            if ((this.listTimePrepExportFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listTimePrepExportFilesCompleted(this, new listTimePrepExportFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runDataImport_Response", Namespace="http://saashr.com/ta")]
        public runDataImport_ResponseType runDataImport_TimeEntries([System.Xml.Serialization.XmlElementAttribute("runDataImport_TimeEntries", Namespace="http://saashr.com/ta")] runDataImport_TimeEntriesType runDataImport_TimeEntries1) {
            object[] results = this.Invoke("runDataImport_TimeEntries", new object[] {
                        runDataImport_TimeEntries1});
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunDataImport_TimeEntries(runDataImport_TimeEntriesType runDataImport_TimeEntries1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runDataImport_TimeEntries", new object[] {
                        runDataImport_TimeEntries1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runDataImport_ResponseType EndrunDataImport_TimeEntries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runDataImport_TimeEntriesAsync(runDataImport_TimeEntriesType runDataImport_TimeEntries1) {
            this.runDataImport_TimeEntriesAsync(runDataImport_TimeEntries1, null);
        }
        
        /// <remarks/>
        public void runDataImport_TimeEntriesAsync(runDataImport_TimeEntriesType runDataImport_TimeEntries1, object userState) {
            if ((this.runDataImport_TimeEntriesOperationCompleted == null)) {
                this.runDataImport_TimeEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunDataImport_TimeEntriesOperationCompleted);
            }
            this.InvokeAsync("runDataImport_TimeEntries", new object[] {
                        runDataImport_TimeEntries1}, this.runDataImport_TimeEntriesOperationCompleted, userState);
        }
        
        private void OnrunDataImport_TimeEntriesOperationCompleted(object arg) {
            if ((this.runDataImport_TimeEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runDataImport_TimeEntriesCompleted(this, new runDataImport_TimeEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("markTimePrepExportFileDownloadedResponse", Namespace="http://saashr.com/ta")]
        public markTimePrepExportFileDownloadedResponseType markTimePrepExportFileDownloaded([System.Xml.Serialization.XmlElementAttribute("markTimePrepExportFileDownloaded", Namespace="http://saashr.com/ta")] markTimePrepExportFileDownloadedType markTimePrepExportFileDownloaded1) {
            object[] results = this.Invoke("markTimePrepExportFileDownloaded", new object[] {
                        markTimePrepExportFileDownloaded1});
            return ((markTimePrepExportFileDownloadedResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginmarkTimePrepExportFileDownloaded(markTimePrepExportFileDownloadedType markTimePrepExportFileDownloaded1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("markTimePrepExportFileDownloaded", new object[] {
                        markTimePrepExportFileDownloaded1}, callback, asyncState);
        }
        
        /// <remarks/>
        public markTimePrepExportFileDownloadedResponseType EndmarkTimePrepExportFileDownloaded(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((markTimePrepExportFileDownloadedResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void markTimePrepExportFileDownloadedAsync(markTimePrepExportFileDownloadedType markTimePrepExportFileDownloaded1) {
            this.markTimePrepExportFileDownloadedAsync(markTimePrepExportFileDownloaded1, null);
        }
        
        /// <remarks/>
        public void markTimePrepExportFileDownloadedAsync(markTimePrepExportFileDownloadedType markTimePrepExportFileDownloaded1, object userState) {
            if ((this.markTimePrepExportFileDownloadedOperationCompleted == null)) {
                this.markTimePrepExportFileDownloadedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmarkTimePrepExportFileDownloadedOperationCompleted);
            }
            this.InvokeAsync("markTimePrepExportFileDownloaded", new object[] {
                        markTimePrepExportFileDownloaded1}, this.markTimePrepExportFileDownloadedOperationCompleted, userState);
        }
        
        private void OnmarkTimePrepExportFileDownloadedOperationCompleted(object arg) {
            if ((this.markTimePrepExportFileDownloadedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.markTimePrepExportFileDownloadedCompleted(this, new markTimePrepExportFileDownloadedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("runDataImport_Response", Namespace="http://saashr.com/ta")]
        public runDataImport_ResponseType runDataImport_RawTimePunches([System.Xml.Serialization.XmlElementAttribute("runDataImport_RawTimePunches", Namespace="http://saashr.com/ta")] runDataImport_RawTimePunchesType runDataImport_RawTimePunches1) {
            object[] results = this.Invoke("runDataImport_RawTimePunches", new object[] {
                        runDataImport_RawTimePunches1});
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginrunDataImport_RawTimePunches(runDataImport_RawTimePunchesType runDataImport_RawTimePunches1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("runDataImport_RawTimePunches", new object[] {
                        runDataImport_RawTimePunches1}, callback, asyncState);
        }
        
        /// <remarks/>
        public runDataImport_ResponseType EndrunDataImport_RawTimePunches(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((runDataImport_ResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void runDataImport_RawTimePunchesAsync(runDataImport_RawTimePunchesType runDataImport_RawTimePunches1) {
            this.runDataImport_RawTimePunchesAsync(runDataImport_RawTimePunches1, null);
        }
        
        /// <remarks/>
        public void runDataImport_RawTimePunchesAsync(runDataImport_RawTimePunchesType runDataImport_RawTimePunches1, object userState) {
            if ((this.runDataImport_RawTimePunchesOperationCompleted == null)) {
                this.runDataImport_RawTimePunchesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunDataImport_RawTimePunchesOperationCompleted);
            }
            this.InvokeAsync("runDataImport_RawTimePunches", new object[] {
                        runDataImport_RawTimePunches1}, this.runDataImport_RawTimePunchesOperationCompleted, userState);
        }
        
        private void OnrunDataImport_RawTimePunchesOperationCompleted(object arg) {
            if ((this.runDataImport_RawTimePunchesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runDataImport_RawTimePunchesCompleted(this, new runDataImport_RawTimePunchesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
