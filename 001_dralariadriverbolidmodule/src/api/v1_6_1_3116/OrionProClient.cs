namespace dralaria.driver.bolid.module.api.v1_6_1_3116 {
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    internal class OrionProClient : System.ServiceModel.ClientBase<dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro>, dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro {
        
        public OrionProClient() : 
                base(OrionProClient.GetDefaultBinding(), OrionProClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.IOrionProPort.ToString();
        }
        
        public OrionProClient(EndpointConfiguration endpointConfiguration) : 
                base(OrionProClient.GetBindingForEndpoint(endpointConfiguration), OrionProClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OrionProClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OrionProClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OrionProClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OrionProClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public OrionProClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetReplServiceResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetReplServiceAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetReplServiceRequest request) {
            return base.Channel.GetReplServiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetReplServiceResponse> GetReplServiceAsync() {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetReplServiceRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetReplServiceRequest();
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetReplServiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetServiceInfoResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetServiceInfoAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetServiceInfoRequest request) {
            return base.Channel.GetServiceInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetServiceInfoResponse> GetServiceInfoAsync() {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetServiceInfoRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetServiceInfoRequest();
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetServiceInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventTypesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventTypesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventTypesRequest request) {
            return base.Channel.GetEventTypesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventTypesResponse> GetEventTypesAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventTypesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventTypesRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventTypesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsRequest request) {
            return base.Channel.GetEventsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsResponse> GetEventsAsync(System.DateTime BeginTime, System.DateTime EndTime, dralaria.driver.bolid.module.api.v1_6_1_3116.TEventType[] EventTypes, int Offset, int Count, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData[] Persons, dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint[] EntryPoints, dralaria.driver.bolid.module.api.v1_6_1_3116.TSection[] Sections, dralaria.driver.bolid.module.api.v1_6_1_3116.TSectionsGroup[] SectionsGroups, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.EventTypes = EventTypes;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsFromIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventsFromIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsFromIdRequest request) {
            return base.Channel.GetEventsFromIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsFromIdResponse> GetEventsFromIdAsync(int Id, dralaria.driver.bolid.module.api.v1_6_1_3116.TEventType[] EventTypes, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData[] Persons, dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint[] EntryPoints, dralaria.driver.bolid.module.api.v1_6_1_3116.TSection[] Sections, dralaria.driver.bolid.module.api.v1_6_1_3116.TSectionsGroup[] SectionsGroups, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsFromIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsFromIdRequest();
            inValue.Id = Id;
            inValue.EventTypes = EventTypes;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventsFromIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsCountRequest request) {
            return base.Channel.GetEventsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsCountResponse> GetEventsCountAsync(System.DateTime BeginTime, System.DateTime EndTime, dralaria.driver.bolid.module.api.v1_6_1_3116.TEventType[] EventTypes, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData[] Persons, dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint[] EntryPoints, dralaria.driver.bolid.module.api.v1_6_1_3116.TSection[] Sections, dralaria.driver.bolid.module.api.v1_6_1_3116.TSectionsGroup[] SectionsGroups, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsCountRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.EventTypes = EventTypes;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAccessLevelsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsRequest request) {
            return base.Channel.GetAccessLevelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsResponse> GetAccessLevelsAsync(int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAccessLevelsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAccessLevelByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelByIdRequest request) {
            return base.Channel.GetAccessLevelByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelByIdResponse> GetAccessLevelByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAccessLevelByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAccessLevelsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsCountRequest request) {
            return base.Channel.GetAccessLevelsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsCountResponse> GetAccessLevelsCountAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessLevelsCountRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAccessLevelsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessZonesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAccessZonesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessZonesRequest request) {
            return base.Channel.GetAccessZonesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessZonesResponse> GetAccessZonesAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessZonesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAccessZonesRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAccessZonesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEntryPointsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsRequest request) {
            return base.Channel.GetEntryPointsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsResponse> GetEntryPointsAsync(int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEntryPointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEntryPointsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsCountRequest request) {
            return base.Channel.GetEntryPointsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsCountResponse> GetEntryPointsCountAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointsCountRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEntryPointsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEntryPointByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointByIdRequest request) {
            return base.Channel.GetEntryPointByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointByIdResponse> GetEntryPointByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEntryPointByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEntryPointByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsRequest request) {
            return base.Channel.GetPersonsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsResponse> GetPersonsAsync(bool WithoutPhoto, int Offset, int Count, string[] Filter, bool IsEmployees, bool IsVisitors, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsRequest();
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Filter = Filter;
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsCountRequest request) {
            return base.Channel.GetPersonsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsCountResponse> GetPersonsCountAsync(string[] Filter, bool IsEmployees, bool IsVisitors, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsCountRequest();
            inValue.Filter = Filter;
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsForEntryPointResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonsForEntryPointAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsForEntryPointRequest request) {
            return base.Channel.GetPersonsForEntryPointAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsForEntryPointResponse> GetPersonsForEntryPointAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint EntryPoint, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsForEntryPointRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsForEntryPointRequest();
            inValue.EntryPoint = EntryPoint;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonsForEntryPointAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByIdRequest request) {
            return base.Channel.GetPersonByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByIdResponse> GetPersonByIdAsync(int Id, bool WithoutPhoto, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByIdRequest();
            inValue.Id = Id;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByExternalIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonByExternalIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByExternalIdRequest request) {
            return base.Channel.GetPersonByExternalIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByExternalIdResponse> GetPersonByExternalIdAsync(string ExternalId, bool WithoutPhoto, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByExternalIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByExternalIdRequest();
            inValue.ExternalId = ExternalId;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonByExternalIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByAdditionalExternalIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonByAdditionalExternalIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByAdditionalExternalIdRequest request) {
            return base.Channel.GetPersonByAdditionalExternalIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByAdditionalExternalIdResponse> GetPersonByAdditionalExternalIdAsync(string AdditionalExternalId, bool WithoutPhoto, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByAdditionalExternalIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByAdditionalExternalIdRequest();
            inValue.AdditionalExternalId = AdditionalExternalId;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonByAdditionalExternalIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByTabNumberResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonByTabNumberAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByTabNumberRequest request) {
            return base.Channel.GetPersonByTabNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByTabNumberResponse> GetPersonByTabNumberAsync(string TabNum, bool WithoutPhoto, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByTabNumberRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByTabNumberRequest();
            inValue.TabNum = TabNum;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonByTabNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddPersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonRequest request) {
            return base.Channel.AddPersonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonResponse> AddPersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddPersonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePersonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdatePersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePersonRequest request) {
            return base.Channel.UpdatePersonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePersonResponse> UpdatePersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, bool AllowClearPhoto, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePersonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePersonRequest();
            inValue.PersonData = PersonData;
            inValue.AllowClearPhoto = AllowClearPhoto;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdatePersonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonPassListAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListRequest request) {
            return base.Channel.GetPersonPassListAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListResponse> GetPersonPassListAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonPassListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByPassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonByPassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByPassRequest request) {
            return base.Channel.GetPersonByPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByPassResponse> GetPersonByPassAsync(string CardNo, bool WithoutPhoto, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByPassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonByPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListByPassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonPassListByPassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListByPassRequest request) {
            return base.Channel.GetPersonPassListByPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListByPassResponse> GetPersonPassListByPassAsync(string CardNo, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListByPassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonPassListByPassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonPassListByPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithAccLevelsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.PutPassWithAccLevelsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithAccLevelsRequest request) {
            return base.Channel.PutPassWithAccLevelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithAccLevelsResponse> PutPassWithAccLevelsAsync(string CardNo, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel[] AccessLevels, System.DateTime DateBegin, System.DateTime DateEnd, string Token, int CodeType) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithAccLevelsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithAccLevelsRequest();
            inValue.CardNo = CardNo;
            inValue.PersonData = PersonData;
            inValue.AccessLevels = AccessLevels;
            inValue.DateBegin = DateBegin;
            inValue.DateEnd = DateEnd;
            inValue.Token = Token;
            inValue.CodeType = CodeType;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).PutPassWithAccLevelsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithEntryPointsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.PutPassWithEntryPointsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithEntryPointsRequest request) {
            return base.Channel.PutPassWithEntryPointsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithEntryPointsResponse> PutPassWithEntryPointsAsync(string CardNo, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, dralaria.driver.bolid.module.api.v1_6_1_3116.TEntryPoint[] EntryPoints, dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessZone[] AccessZones, System.DateTime DateBegin, System.DateTime DateEnd, System.DateTime TimeBegin, System.DateTime TimeEnd, int AccessSaturday, int AccessSunday, int AccessHoliday, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithEntryPointsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.PutPassWithEntryPointsRequest();
            inValue.CardNo = CardNo;
            inValue.PersonData = PersonData;
            inValue.EntryPoints = EntryPoints;
            inValue.AccessZones = AccessZones;
            inValue.DateBegin = DateBegin;
            inValue.DateEnd = DateEnd;
            inValue.TimeBegin = TimeBegin;
            inValue.TimeEnd = TimeEnd;
            inValue.AccessSaturday = AccessSaturday;
            inValue.AccessSunday = AccessSunday;
            inValue.AccessHoliday = AccessHoliday;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).PutPassWithEntryPointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.BlockPassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPassRequest request) {
            return base.Channel.BlockPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPassResponse> BlockPassAsync(string CardNo, bool Blocked, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPassRequest();
            inValue.CardNo = CardNo;
            inValue.Blocked = Blocked;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).BlockPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.BlockPersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonRequest request) {
            return base.Channel.BlockPersonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonResponse> BlockPersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, bool Blocked, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Blocked = Blocked;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).BlockPersonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeletePassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePassRequest request) {
            return base.Channel.DeletePassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePassResponse> DeletePassAsync(string CardNo, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeletePassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeletePersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonRequest request) {
            return base.Channel.DeletePersonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonResponse> DeletePersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeletePersonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.StopPersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonRequest request) {
            return base.Channel.StopPersonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonResponse> StopPersonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData PersonData, bool Stop, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Stop = Stop;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).StopPersonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompaniesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCompaniesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompaniesRequest request) {
            return base.Channel.GetCompaniesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompaniesResponse> GetCompaniesAsync(bool IsEmployees, bool IsVisitors, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompaniesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompaniesRequest();
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCompaniesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCompanyByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyByIdRequest request) {
            return base.Channel.GetCompanyByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyByIdResponse> GetCompanyByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCompanyByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchCompanyResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SearchCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SearchCompanyRequest request) {
            return base.Channel.SearchCompanyAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchCompanyResponse> SearchCompanyAsync(string Name, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SearchCompanyRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SearchCompanyRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SearchCompanyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateCompanyResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreateCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreateCompanyRequest request) {
            return base.Channel.CreateCompanyAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateCompanyResponse> CreateCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCompany Company, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreateCompanyRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreateCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreateCompanyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCompanyResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCompanyRequest request) {
            return base.Channel.UpdateCompanyAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCompanyResponse> UpdateCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCompany Company, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCompanyRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateCompanyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCompanyResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCompanyRequest request) {
            return base.Channel.DeleteCompanyAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCompanyResponse> DeleteCompanyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCompany Company, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCompanyRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteCompanyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDepartmentsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentsRequest request) {
            return base.Channel.GetDepartmentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentsResponse> GetDepartmentsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDepartmentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDepartmentByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentByIdRequest request) {
            return base.Channel.GetDepartmentByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentByIdResponse> GetDepartmentByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDepartmentByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDepartmentByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchDepartmentResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SearchDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SearchDepartmentRequest request) {
            return base.Channel.SearchDepartmentAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchDepartmentResponse> SearchDepartmentAsync(string Name, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SearchDepartmentRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SearchDepartmentRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SearchDepartmentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateDepartmentResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreateDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreateDepartmentRequest request) {
            return base.Channel.CreateDepartmentAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateDepartmentResponse> CreateDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TDepartment Department, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreateDepartmentRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreateDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreateDepartmentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateDepartmentResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateDepartmentRequest request) {
            return base.Channel.UpdateDepartmentAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateDepartmentResponse> UpdateDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TDepartment Department, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateDepartmentRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateDepartmentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteDepartmentResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteDepartmentRequest request) {
            return base.Channel.DeleteDepartmentAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteDepartmentResponse> DeleteDepartmentAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TDepartment Department, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteDepartmentRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteDepartmentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyDepartmentsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCompanyDepartmentsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyDepartmentsRequest request) {
            return base.Channel.GetCompanyDepartmentsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyDepartmentsResponse> GetCompanyDepartmentsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCompany Company, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyDepartmentsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCompanyDepartmentsRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCompanyDepartmentsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPositionsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionsRequest request) {
            return base.Channel.GetPositionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionsResponse> GetPositionsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPositionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPositionByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionByIdRequest request) {
            return base.Channel.GetPositionByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionByIdResponse> GetPositionByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPositionByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPositionByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchPositionResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SearchPositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SearchPositionRequest request) {
            return base.Channel.SearchPositionAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchPositionResponse> SearchPositionAsync(string Name, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SearchPositionRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SearchPositionRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SearchPositionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreatePositionResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreatePositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreatePositionRequest request) {
            return base.Channel.CreatePositionAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreatePositionResponse> CreatePositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPosition Position, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreatePositionRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreatePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreatePositionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePositionResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdatePositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePositionRequest request) {
            return base.Channel.UpdatePositionAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePositionResponse> UpdatePositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPosition Position, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePositionRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdatePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdatePositionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePositionResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeletePositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePositionRequest request) {
            return base.Channel.DeletePositionAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePositionResponse> DeletePositionAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPosition Position, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePositionRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeletePositionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchExitGroupResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SearchExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SearchExitGroupRequest request) {
            return base.Channel.SearchExitGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchExitGroupResponse> SearchExitGroupAsync(string Name, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SearchExitGroupRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SearchExitGroupRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SearchExitGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateExitGroupResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreateExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreateExitGroupRequest request) {
            return base.Channel.CreateExitGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateExitGroupResponse> CreateExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TExitGroup ExitGroup, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreateExitGroupRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreateExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreateExitGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateExitGroupResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateExitGroupRequest request) {
            return base.Channel.UpdateExitGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateExitGroupResponse> UpdateExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TExitGroup ExitGroup, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateExitGroupRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateExitGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteExitGroupResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteExitGroupRequest request) {
            return base.Channel.DeleteExitGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteExitGroupResponse> DeleteExitGroupAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TExitGroup ExitGroup, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteExitGroupRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteExitGroupAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetExitGroupsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupsRequest request) {
            return base.Channel.GetExitGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupsResponse> GetExitGroupsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetExitGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetExitGroupByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupByIdRequest request) {
            return base.Channel.GetExitGroupByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupByIdResponse> GetExitGroupByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetExitGroupByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetExitGroupByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonByPassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeletePersonByPassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonByPassRequest request) {
            return base.Channel.DeletePersonByPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonByPassResponse> DeletePersonByPassAsync(string CardNo, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonByPassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeletePersonByPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonByPassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.StopPersonByPassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonByPassRequest request) {
            return base.Channel.StopPersonByPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonByPassResponse> StopPersonByPassAsync(string CardNo, bool Stop, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonByPassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.StopPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.Stop = Stop;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).StopPersonByPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonByPassResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.BlockPersonByPassAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonByPassRequest request) {
            return base.Channel.BlockPersonByPassAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonByPassResponse> BlockPersonByPassAsync(string CardNo, bool Blocked, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonByPassRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.BlockPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.Blocked = Blocked;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).BlockPersonByPassAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateTimeWindowResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreateTimeWindowAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreateTimeWindowRequest request) {
            return base.Channel.CreateTimeWindowAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateTimeWindowResponse> CreateTimeWindowAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeWindow TimeWindow, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreateTimeWindowRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreateTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreateTimeWindowAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeWindowResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteTimeWindowAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeWindowRequest request) {
            return base.Channel.DeleteTimeWindowAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeWindowResponse> DeleteTimeWindowAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeWindow TimeWindow, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeWindowRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteTimeWindowAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetTimeWindowsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowsRequest request) {
            return base.Channel.GetTimeWindowsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowsResponse> GetTimeWindowsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetTimeWindowsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetTimeWindowByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowByIdRequest request) {
            return base.Channel.GetTimeWindowByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowByIdResponse> GetTimeWindowByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetTimeWindowByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetTimeWindowByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeWindowResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.EditTimeWindowAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeWindowRequest request) {
            return base.Channel.EditTimeWindowAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeWindowResponse> EditTimeWindowAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeWindow TimeWindow, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeWindowRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).EditTimeWindowAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddTimeIntervalResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddTimeIntervalAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddTimeIntervalRequest request) {
            return base.Channel.AddTimeIntervalAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddTimeIntervalResponse> AddTimeIntervalAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeWindow TimeWindow, dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeInterval TimeInterval, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddTimeIntervalRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddTimeIntervalRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddTimeIntervalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeIntervalResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.EditTimeIntervalAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeIntervalRequest request) {
            return base.Channel.EditTimeIntervalAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeIntervalResponse> EditTimeIntervalAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeInterval TimeInterval, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeIntervalRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.EditTimeIntervalRequest();
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).EditTimeIntervalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeIntervalResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteTimeIntervalAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeIntervalRequest request) {
            return base.Channel.DeleteTimeIntervalAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeIntervalResponse> DeleteTimeIntervalAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TTimeInterval TimeInterval, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeIntervalRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteTimeIntervalRequest();
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteTimeIntervalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateAccessLevelResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreateAccessLevelAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreateAccessLevelRequest request) {
            return base.Channel.CreateAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateAccessLevelResponse> CreateAccessLevelAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel AccessLevel, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreateAccessLevelRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreateAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreateAccessLevelAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteAccessLevelAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelRequest request) {
            return base.Channel.DeleteAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelResponse> DeleteAccessLevelAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel AccessLevel, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteAccessLevelAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddAccessLevelItemResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddAccessLevelItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddAccessLevelItemRequest request) {
            return base.Channel.AddAccessLevelItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddAccessLevelItemResponse> AddAccessLevelItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel AccessLevel, dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevelItem Item, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddAccessLevelItemRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddAccessLevelItemRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Item = Item;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddAccessLevelItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelItemResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.EditAccessLevelItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelItemRequest request) {
            return base.Channel.EditAccessLevelItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelItemResponse> EditAccessLevelItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevelItem Item, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelItemRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelItemRequest();
            inValue.Item = Item;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).EditAccessLevelItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelItemResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteAccessLevelItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelItemRequest request) {
            return base.Channel.DeleteAccessLevelItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelItemResponse> DeleteAccessLevelItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevelItem Item, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelItemRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAccessLevelItemRequest();
            inValue.Item = Item;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteAccessLevelItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.EditAccessLevelAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelRequest request) {
            return base.Channel.EditAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelResponse> EditAccessLevelAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAccessLevel AccessLevel, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.EditAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).EditAccessLevelAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetKeyDataAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataRequest request) {
            return base.Channel.GetKeyDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataResponse> GetKeyDataAsync(string CardNo, int CodeType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetKeyDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetKeyDataByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataByIdRequest request) {
            return base.Channel.GetKeyDataByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataByIdResponse> GetKeyDataByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeyDataByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetKeyDataByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetKeysCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysCountRequest request) {
            return base.Channel.GetKeysCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysCountResponse> GetKeysCountAsync(int CodeType, int PersonId, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysCountRequest();
            inValue.CodeType = CodeType;
            inValue.PersonId = PersonId;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetKeysCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetKeysAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysRequest request) {
            return base.Channel.GetKeysAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysResponse> GetKeysAsync(int CodeType, int PersonId, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetKeysRequest();
            inValue.CodeType = CodeType;
            inValue.PersonId = PersonId;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetKeysAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddKeyResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddKeyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddKeyRequest request) {
            return base.Channel.AddKeyAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddKeyResponse> AddKeyAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TKeyData KeyData, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddKeyRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddKeyRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddKeyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateKeyDataResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateKeyDataAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateKeyDataRequest request) {
            return base.Channel.UpdateKeyDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateKeyDataResponse> UpdateKeyDataAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TKeyData KeyData, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateKeyDataRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateKeyDataRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateKeyDataAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetComPortsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetComPortsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetComPortsRequest request) {
            return base.Channel.GetComPortsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetComPortsResponse> GetComPortsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetComPortsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetComPortsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetComPortsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetComputersResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetComputersAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetComputersRequest request) {
            return base.Channel.GetComputersAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetComputersResponse> GetComputersAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetComputersRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetComputersRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetComputersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbdParametersResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAbdParametersAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbdParametersRequest request) {
            return base.Channel.GetAbdParametersAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbdParametersResponse> GetAbdParametersAsync(int ComputerId, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbdParametersRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbdParametersRequest();
            inValue.ComputerId = ComputerId;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAbdParametersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateAbdParameterResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateAbdParameterAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateAbdParameterRequest request) {
            return base.Channel.UpdateAbdParameterAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateAbdParameterResponse> UpdateAbdParameterAsync(int ComputerId, dralaria.driver.bolid.module.api.v1_6_1_3116.TAbdParameter Parameter, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateAbdParameterRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateAbdParameterRequest();
            inValue.ComputerId = ComputerId;
            inValue.Parameter = Parameter;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateAbdParameterAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDevicesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesRequest request) {
            return base.Channel.GetDevicesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesResponse> GetDevicesAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDevicesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDeviceByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceByIdRequest request) {
            return base.Channel.GetDeviceByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceByIdResponse> GetDeviceByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDeviceByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDevicesItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesItemsRequest request) {
            return base.Channel.GetDevicesItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesItemsResponse> GetDevicesItemsAsync(string[] ItemTypes, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDevicesItemsRequest();
            inValue.ItemTypes = ItemTypes;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDevicesItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDeviceItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemsRequest request) {
            return base.Channel.GetDeviceItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemsResponse> GetDeviceItemsAsync(int DeviceId, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemsRequest();
            inValue.DeviceId = DeviceId;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDeviceItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDeviceItemByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemByIdRequest request) {
            return base.Channel.GetDeviceItemByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemByIdResponse> GetDeviceItemByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDeviceItemByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDeviceItemByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsRequest request) {
            return base.Channel.GetSectionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsResponse> GetSectionsAsync(bool IsIncludeItems, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsCountRequest request) {
            return base.Channel.GetSectionsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsCountResponse> GetSectionsCountAsync(bool IsIncludeItems, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsCountRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionsGroupsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsRequest request) {
            return base.Channel.GetSectionsGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsResponse> GetSectionsGroupsAsync(bool IsIncludeItems, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionsGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionsGroupsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsCountRequest request) {
            return base.Channel.GetSectionsGroupsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsCountResponse> GetSectionsGroupsCountAsync(bool IsIncludeItems, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsCountRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionsGroupsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsRequest request) {
            return base.Channel.GetItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsResponse> GetItemsAsync(int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsCountRequest request) {
            return base.Channel.GetItemsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsCountResponse> GetItemsCountAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsCountRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetItemsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsByTimeOfChangeResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetItemsByTimeOfChangeAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsByTimeOfChangeRequest request) {
            return base.Channel.GetItemsByTimeOfChangeAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsByTimeOfChangeResponse> GetItemsByTimeOfChangeAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsByTimeOfChangeRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsByTimeOfChangeRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetItemsByTimeOfChangeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertWiegandToTouchMemoryResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.ConvertWiegandToTouchMemoryAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertWiegandToTouchMemoryRequest request) {
            return base.Channel.ConvertWiegandToTouchMemoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertWiegandToTouchMemoryResponse> ConvertWiegandToTouchMemoryAsync(long Code, int CodeSize) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertWiegandToTouchMemoryRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertWiegandToTouchMemoryRequest();
            inValue.Code = Code;
            inValue.CodeSize = CodeSize;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).ConvertWiegandToTouchMemoryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertPinToTouchMemoryResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.ConvertPinToTouchMemoryAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertPinToTouchMemoryRequest request) {
            return base.Channel.ConvertPinToTouchMemoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertPinToTouchMemoryResponse> ConvertPinToTouchMemoryAsync(string Pin) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertPinToTouchMemoryRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertPinToTouchMemoryRequest();
            inValue.Pin = Pin;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).ConvertPinToTouchMemoryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPinFromTouchMemoryResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPinFromTouchMemoryAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPinFromTouchMemoryRequest request) {
            return base.Channel.GetPinFromTouchMemoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPinFromTouchMemoryResponse> GetPinFromTouchMemoryAsync(string Code) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPinFromTouchMemoryRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPinFromTouchMemoryRequest();
            inValue.Code = Code;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPinFromTouchMemoryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionsGroupsItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsRequest request) {
            return base.Channel.GetSectionsGroupsItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsResponse> GetSectionsGroupsItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TSectionsGroup SectionsGroup, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsRequest();
            inValue.SectionsGroup = SectionsGroup;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionsGroupsItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionsGroupsItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsCountRequest request) {
            return base.Channel.GetSectionsGroupsItemsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsCountResponse> GetSectionsGroupsItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TSectionsGroup SectionsGroup, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionsGroupsItemsCountRequest();
            inValue.SectionsGroup = SectionsGroup;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionsGroupsItemsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsRequest request) {
            return base.Channel.GetSectionItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsResponse> GetSectionItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TSection Section, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsRequest();
            inValue.Section = Section;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetSectionItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsCountRequest request) {
            return base.Channel.GetSectionItemsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsCountResponse> GetSectionItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TSection Section, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetSectionItemsCountRequest();
            inValue.Section = Section;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetSectionItemsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsWithEmptyPassListResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonsWithEmptyPassListAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsWithEmptyPassListRequest request) {
            return base.Channel.GetPersonsWithEmptyPassListAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsWithEmptyPassListResponse> GetPersonsWithEmptyPassListAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsWithEmptyPassListRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonsWithEmptyPassListRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonsWithEmptyPassListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SendPasswordToEmailResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SendPasswordToEmailAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SendPasswordToEmailRequest request) {
            return base.Channel.SendPasswordToEmailAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SendPasswordToEmailResponse> SendPasswordToEmailAsync(string Login, string Email) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SendPasswordToEmailRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SendPasswordToEmailRequest();
            inValue.Login = Login;
            inValue.Email = Email;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SendPasswordToEmailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventsGroupsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsRequest request) {
            return base.Channel.GetEventsGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsResponse> GetEventsGroupsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventsGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventsGroupByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupByIdRequest request) {
            return base.Channel.GetEventsGroupByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupByIdResponse> GetEventsGroupByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventsGroupByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsByEventTypeIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetEventsGroupsByEventTypeIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsByEventTypeIdRequest request) {
            return base.Channel.GetEventsGroupsByEventTypeIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsByEventTypeIdResponse> GetEventsGroupsByEventTypeIdAsync(int EventTypeId, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsByEventTypeIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetEventsGroupsByEventTypeIdRequest();
            inValue.EventTypeId = EventTypeId;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetEventsGroupsByEventTypeIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCustomFieldsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonCustomFieldsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCustomFieldsRequest request) {
            return base.Channel.GetPersonCustomFieldsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCustomFieldsResponse> GetPersonCustomFieldsAsync(int PersonId, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCustomFieldsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCustomFieldsRequest();
            inValue.PersonId = PersonId;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonCustomFieldsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SetPersonCustomFieldValueResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SetPersonCustomFieldValueAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SetPersonCustomFieldValueRequest request) {
            return base.Channel.SetPersonCustomFieldValueAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SetPersonCustomFieldValueResponse> SetPersonCustomFieldValueAsync(int PersonId, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonCustomField Field, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SetPersonCustomFieldValueRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SetPersonCustomFieldValueRequest();
            inValue.PersonId = PersonId;
            inValue.Field = Field;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SetPersonCustomFieldValueAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertImageToBioTemplateResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.ConvertImageToBioTemplateAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertImageToBioTemplateRequest request) {
            return base.Channel.ConvertImageToBioTemplateAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertImageToBioTemplateResponse> ConvertImageToBioTemplateAsync(byte[] Image) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertImageToBioTemplateRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.ConvertImageToBioTemplateRequest();
            inValue.Image = Image;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).ConvertImageToBioTemplateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetVisitsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitsRequest request) {
            return base.Channel.GetVisitsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitsResponse> GetVisitsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetVisitsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetVisitByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByIdRequest request) {
            return base.Channel.GetVisitByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByIdResponse> GetVisitByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetVisitByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByImpersonalPersonIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetVisitByImpersonalPersonIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByImpersonalPersonIdRequest request) {
            return base.Channel.GetVisitByImpersonalPersonIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByImpersonalPersonIdResponse> GetVisitByImpersonalPersonIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByImpersonalPersonIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByImpersonalPersonIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetVisitByImpersonalPersonIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByPersonIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetVisitByPersonIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByPersonIdRequest request) {
            return base.Channel.GetVisitByPersonIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByPersonIdResponse> GetVisitByPersonIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByPersonIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetVisitByPersonIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetVisitByPersonIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddVisitResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddVisitAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddVisitRequest request) {
            return base.Channel.AddVisitAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddVisitResponse> AddVisitAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TVisitData Visit, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddVisitRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddVisitAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteVisitResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteVisitAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteVisitRequest request) {
            return base.Channel.DeleteVisitAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteVisitResponse> DeleteVisitAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TVisitData Visit, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteVisitRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteVisitAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateVisitResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateVisitAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateVisitRequest request) {
            return base.Channel.UpdateVisitAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateVisitResponse> UpdateVisitAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TVisitData Visit, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateVisitRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateVisitAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDbChangeLogItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsCountRequest request) {
            return base.Channel.GetDbChangeLogItemsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsCountResponse> GetDbChangeLogItemsCountAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsCountRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDbChangeLogItemsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetDbChangeLogItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsRequest request) {
            return base.Channel.GetDbChangeLogItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsResponse> GetDbChangeLogItemsAsync(int BeginNumber, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetDbChangeLogItemsRequest();
            inValue.BeginNumber = BeginNumber;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetDbChangeLogItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedPersonsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedPersonsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedPersonsRequest request) {
            return base.Channel.GetChangedPersonsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedPersonsResponse> GetChangedPersonsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedPersonsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedPersonsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedPersonsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedKeysResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedKeysAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedKeysRequest request) {
            return base.Channel.GetChangedKeysAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedKeysResponse> GetChangedKeysAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedKeysRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedKeysRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedKeysAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedEntryPointsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedEntryPointsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedEntryPointsRequest request) {
            return base.Channel.GetChangedEntryPointsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedEntryPointsResponse> GetChangedEntryPointsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedEntryPointsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedEntryPointsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedEntryPointsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedAccessLevelsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelsRequest request) {
            return base.Channel.GetChangedAccessLevelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelsResponse> GetChangedAccessLevelsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedAccessLevelsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedAccessLevelItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelItemsRequest request) {
            return base.Channel.GetChangedAccessLevelItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelItemsResponse> GetChangedAccessLevelItemsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedAccessLevelItemsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedAccessLevelItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeWindowsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedTimeWindowsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeWindowsRequest request) {
            return base.Channel.GetChangedTimeWindowsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeWindowsResponse> GetChangedTimeWindowsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeWindowsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeWindowsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedTimeWindowsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeIntervalsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetChangedTimeIntervalsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeIntervalsRequest request) {
            return base.Channel.GetChangedTimeIntervalsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeIntervalsResponse> GetChangedTimeIntervalsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeIntervalsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetChangedTimeIntervalsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetChangedTimeIntervalsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCamerasResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCamerasAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCamerasRequest request) {
            return base.Channel.GetCamerasAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCamerasResponse> GetCamerasAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCamerasRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCamerasRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCamerasAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCarsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarsRequest request) {
            return base.Channel.GetCarsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarsResponse> GetCarsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCarsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCarByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarByIdRequest request) {
            return base.Channel.GetCarByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarByIdResponse> GetCarByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCarByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddCarResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddCarRequest request) {
            return base.Channel.AddCarAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddCarResponse> AddCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCarData Car, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddCarRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddCarAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCarResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCarRequest request) {
            return base.Channel.DeleteCarAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCarResponse> DeleteCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCarData Car, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCarRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteCarAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCarResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCarRequest request) {
            return base.Channel.UpdateCarAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCarResponse> UpdateCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCarData Car, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCarRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateCarAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonCarResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddPersonCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonCarRequest request) {
            return base.Channel.AddPersonCarAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonCarResponse> AddPersonCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCarData Car, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonCarRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonCarRequest();
            inValue.Car = Car;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddPersonCarAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonCarResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeletePersonCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonCarRequest request) {
            return base.Channel.DeletePersonCarAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonCarResponse> DeletePersonCarAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCarData Car, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonCarRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonCarRequest();
            inValue.Car = Car;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeletePersonCarAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCarsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonCarsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCarsRequest request) {
            return base.Channel.GetPersonCarsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCarsResponse> GetPersonCarsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCarsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonCarsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonCarsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarPersonsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetCarPersonsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarPersonsRequest request) {
            return base.Channel.GetCarPersonsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarPersonsResponse> GetCarPersonsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TCarData Car, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarPersonsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetCarPersonsRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetCarPersonsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetThingsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingsRequest request) {
            return base.Channel.GetThingsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingsResponse> GetThingsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetThingsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetThingByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingByIdRequest request) {
            return base.Channel.GetThingByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingByIdResponse> GetThingByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetThingByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetThingByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddThingResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddThingRequest request) {
            return base.Channel.AddThingAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddThingResponse> AddThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TThingData Thing, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddThingRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddThingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteThingResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteThingRequest request) {
            return base.Channel.DeleteThingAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteThingResponse> DeleteThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TThingData Thing, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteThingRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteThingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateThingResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateThingRequest request) {
            return base.Channel.UpdateThingAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateThingResponse> UpdateThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TThingData Thing, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateThingRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateThingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonThingResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddPersonThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonThingRequest request) {
            return base.Channel.AddPersonThingAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonThingResponse> AddPersonThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TThingData Thing, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonThingRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddPersonThingRequest();
            inValue.Thing = Thing;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddPersonThingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonThingResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeletePersonThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonThingRequest request) {
            return base.Channel.DeletePersonThingAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonThingResponse> DeletePersonThingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TThingData Thing, dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonThingRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeletePersonThingRequest();
            inValue.Thing = Thing;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeletePersonThingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonThingsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetPersonThingsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonThingsRequest request) {
            return base.Channel.GetPersonThingsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonThingsResponse> GetPersonThingsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonThingsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetPersonThingsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetPersonThingsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetLoginTokenResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetLoginTokenAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetLoginTokenRequest request) {
            return base.Channel.GetLoginTokenAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetLoginTokenResponse> GetLoginTokenAsync(string Login, string Md5Passw) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetLoginTokenRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetLoginTokenRequest();
            inValue.Login = Login;
            inValue.Md5Passw = Md5Passw;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetLoginTokenAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ExtendTokenExpirationResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.ExtendTokenExpirationAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.ExtendTokenExpirationRequest request) {
            return base.Channel.ExtendTokenExpirationAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ExtendTokenExpirationResponse> ExtendTokenExpirationAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.ExtendTokenExpirationRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.ExtendTokenExpirationRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).ExtendTokenExpirationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsForLoginResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetItemsForLoginAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsForLoginRequest request) {
            return base.Channel.GetItemsForLoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsForLoginResponse> GetItemsForLoginAsync(string Token, string Login, dralaria.driver.bolid.module.api.v1_6_1_3116.TItem[] Items) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsForLoginRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsForLoginRequest();
            inValue.Token = Token;
            inValue.Login = Login;
            inValue.Items = Items;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetItemsForLoginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsStatesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetItemsStatesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsStatesRequest request) {
            return base.Channel.GetItemsStatesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsStatesResponse> GetItemsStatesAsync(string Token, dralaria.driver.bolid.module.api.v1_6_1_3116.TItem[] Items) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsStatesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetItemsStatesRequest();
            inValue.Token = Token;
            inValue.Items = Items;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetItemsStatesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ControlItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.ControlItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.ControlItemsRequest request) {
            return base.Channel.ControlItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.ControlItemsResponse> ControlItemsAsync(string Token, dralaria.driver.bolid.module.api.v1_6_1_3116.TItem[] Items, int Command, int Action, int PersonId, int PasswordId) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.ControlItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.ControlItemsRequest();
            inValue.Token = Token;
            inValue.Items = Items;
            inValue.Command = Command;
            inValue.Action = Action;
            inValue.PersonId = PersonId;
            inValue.PasswordId = PasswordId;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).ControlItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetADCValuesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetADCValuesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetADCValuesRequest request) {
            return base.Channel.GetADCValuesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetADCValuesResponse> GetADCValuesAsync(System.DateTime BeginTime, System.DateTime EndTime, dralaria.driver.bolid.module.api.v1_6_1_3116.TItem[] Items, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetADCValuesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetADCValuesRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Items = Items;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetADCValuesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetScriptsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetScriptsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetScriptsRequest request) {
            return base.Channel.GetScriptsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetScriptsResponse> GetScriptsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetScriptsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetScriptsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetScriptsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetReaderItemsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsRequest request) {
            return base.Channel.GetReaderItemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsResponse> GetReaderItemsAsync(int ReaderId, int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsRequest();
            inValue.ReaderId = ReaderId;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetReaderItemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetReaderItemsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsCountRequest request) {
            return base.Channel.GetReaderItemsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsCountResponse> GetReaderItemsCountAsync(int ReaderId, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetReaderItemsCountRequest();
            inValue.ReaderId = ReaderId;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetReaderItemsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddReaderItemResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddReaderItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddReaderItemRequest request) {
            return base.Channel.AddReaderItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddReaderItemResponse> AddReaderItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TReaderItem ReaderItem, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddReaderItemRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddReaderItemRequest();
            inValue.ReaderItem = ReaderItem;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddReaderItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteReaderItemResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteReaderItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteReaderItemRequest request) {
            return base.Channel.DeleteReaderItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteReaderItemResponse> DeleteReaderItemAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TReaderItem ReaderItem, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteReaderItemRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteReaderItemRequest();
            inValue.ReaderItem = ReaderItem;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteReaderItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetRecognitionChannelsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsRequest request) {
            return base.Channel.GetRecognitionChannelsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsResponse> GetRecognitionChannelsAsync(int Offset, int Count, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetRecognitionChannelsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsCountResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetRecognitionChannelsCountAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsCountRequest request) {
            return base.Channel.GetRecognitionChannelsCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsCountResponse> GetRecognitionChannelsCountAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsCountRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelsCountRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetRecognitionChannelsCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetRecognitionChannelByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelByIdRequest request) {
            return base.Channel.GetRecognitionChannelByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelByIdResponse> GetRecognitionChannelByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetRecognitionChannelByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetRecognitionChannelByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAbsenceReasonTypesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypesRequest request) {
            return base.Channel.GetAbsenceReasonTypesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypesResponse> GetAbsenceReasonTypesAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypesRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAbsenceReasonTypesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypeByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAbsenceReasonTypeByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypeByIdRequest request) {
            return base.Channel.GetAbsenceReasonTypeByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypeByIdResponse> GetAbsenceReasonTypeByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypeByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonTypeByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAbsenceReasonTypeByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonTypeResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddAbsenceReasonTypeAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonTypeRequest request) {
            return base.Channel.AddAbsenceReasonTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonTypeResponse> AddAbsenceReasonTypeAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAbsenceReasonType AbsenceReasonType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonTypeRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonTypeRequest();
            inValue.AbsenceReasonType = AbsenceReasonType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddAbsenceReasonTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonTypeResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteAbsenceReasonTypeAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonTypeRequest request) {
            return base.Channel.DeleteAbsenceReasonTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonTypeResponse> DeleteAbsenceReasonTypeAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAbsenceReasonType AbsenceReasonType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonTypeRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonTypeRequest();
            inValue.AbsenceReasonType = AbsenceReasonType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteAbsenceReasonTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetAbsenceReasonsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonsRequest request) {
            return base.Channel.GetAbsenceReasonsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonsResponse> GetAbsenceReasonsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TPersonData Person, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetAbsenceReasonsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetAbsenceReasonsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddAbsenceReasonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonRequest request) {
            return base.Channel.AddAbsenceReasonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonResponse> AddAbsenceReasonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAbsenceReason AbsenceReason, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddAbsenceReasonRequest();
            inValue.AbsenceReason = AbsenceReason;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddAbsenceReasonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteAbsenceReasonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonRequest request) {
            return base.Channel.DeleteAbsenceReasonAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonResponse> DeleteAbsenceReasonAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TAbsenceReason AbsenceReason, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteAbsenceReasonRequest();
            inValue.AbsenceReason = AbsenceReason;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteAbsenceReasonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddExternalEventResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.AddExternalEventAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.AddExternalEventRequest request) {
            return base.Channel.AddExternalEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.AddExternalEventResponse> AddExternalEventAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TExternalEvent ExternalEvent, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.AddExternalEventRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.AddExternalEventRequest();
            inValue.ExternalEvent = ExternalEvent;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).AddExternalEventAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRemoteControlCategoriesResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetRemoteControlCategoriesAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetRemoteControlCategoriesRequest request) {
            return base.Channel.GetRemoteControlCategoriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRemoteControlCategoriesResponse> GetRemoteControlCategoriesAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetRemoteControlCategoriesRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetRemoteControlCategoriesRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetRemoteControlCategoriesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetBioPrintFromReaderResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetBioPrintFromReaderAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetBioPrintFromReaderRequest request) {
            return base.Channel.GetBioPrintFromReaderAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetBioPrintFromReaderResponse> GetBioPrintFromReaderAsync(int DeviceId, string PrintType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetBioPrintFromReaderRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetBioPrintFromReaderRequest();
            inValue.DeviceId = DeviceId;
            inValue.PrintType = PrintType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetBioPrintFromReaderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CancelBioPrintReadingResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CancelBioPrintReadingAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CancelBioPrintReadingRequest request) {
            return base.Channel.CancelBioPrintReadingAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CancelBioPrintReadingResponse> CancelBioPrintReadingAsync(int DeviceId, string PrintType, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CancelBioPrintReadingRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CancelBioPrintReadingRequest();
            inValue.DeviceId = DeviceId;
            inValue.PrintType = PrintType;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CancelBioPrintReadingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomsResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetRoomsAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomsRequest request) {
            return base.Channel.GetRoomsAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomsResponse> GetRoomsAsync(string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomsRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomsRequest();
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetRoomsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomByIdResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.GetRoomByIdAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomByIdRequest request) {
            return base.Channel.GetRoomByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomByIdResponse> GetRoomByIdAsync(int Id, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomByIdRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.GetRoomByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).GetRoomByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchRoomResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.SearchRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.SearchRoomRequest request) {
            return base.Channel.SearchRoomAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.SearchRoomResponse> SearchRoomAsync(string Name, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.SearchRoomRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.SearchRoomRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).SearchRoomAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateRoomResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.CreateRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.CreateRoomRequest request) {
            return base.Channel.CreateRoomAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.CreateRoomResponse> CreateRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TRoom Room, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.CreateRoomRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.CreateRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).CreateRoomAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateRoomResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.UpdateRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateRoomRequest request) {
            return base.Channel.UpdateRoomAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateRoomResponse> UpdateRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TRoom Room, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateRoomRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.UpdateRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).UpdateRoomAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteRoomResponse> dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro.DeleteRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteRoomRequest request) {
            return base.Channel.DeleteRoomAsync(request);
        }
        
        public System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteRoomResponse> DeleteRoomAsync(dralaria.driver.bolid.module.api.v1_6_1_3116.TRoom Room, string Token) {
            dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteRoomRequest inValue = new dralaria.driver.bolid.module.api.v1_6_1_3116.DeleteRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return ((dralaria.driver.bolid.module.api.v1_6_1_3116.IOrionPro)(this)).DeleteRoomAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.IOrionProPort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.IOrionProPort)) {
                return new System.ServiceModel.EndpointAddress("http://127.0.0.1:8090/soap/IOrionPro");
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return OrionProClient.GetBindingForEndpoint(EndpointConfiguration.IOrionProPort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return OrionProClient.GetEndpointAddress(EndpointConfiguration.IOrionProPort);
        }
        
        public enum EndpointConfiguration {
            
            IOrionProPort,
        }
    }
}
