namespace dralaria.driver.bolid.module.api.v1_6_1_3088
{
    #pragma warning disable // Отключение предупреждений

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    internal partial class OrionProClient : System.ServiceModel.ClientBase<IOrionPro>, IOrionPro
    {

        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);

        public OrionProClient() :
                base(GetDefaultBinding(), GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.IOrionProPort.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public OrionProClient(EndpointConfiguration endpointConfiguration) :
                base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public OrionProClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public OrionProClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
                base(GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }

        public OrionProClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReplServiceResponse> IOrionPro.GetReplServiceAsync(GetReplServiceRequest request)
        {
            return base.Channel.GetReplServiceAsync(request);
        }

        public System.Threading.Tasks.Task<GetReplServiceResponse> GetReplServiceAsync()
        {
            GetReplServiceRequest inValue = new GetReplServiceRequest();
            return ((IOrionPro)(this)).GetReplServiceAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetServiceInfoResponse> IOrionPro.GetServiceInfoAsync(GetServiceInfoRequest request)
        {
            return base.Channel.GetServiceInfoAsync(request);
        }

        public System.Threading.Tasks.Task<GetServiceInfoResponse> GetServiceInfoAsync()
        {
            GetServiceInfoRequest inValue = new GetServiceInfoRequest();
            return ((IOrionPro)(this)).GetServiceInfoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEventTypesResponse> IOrionPro.GetEventTypesAsync(GetEventTypesRequest request)
        {
            return base.Channel.GetEventTypesAsync(request);
        }

        public System.Threading.Tasks.Task<GetEventTypesResponse> GetEventTypesAsync(string Token)
        {
            GetEventTypesRequest inValue = new GetEventTypesRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEventTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEventsResponse> IOrionPro.GetEventsAsync(GetEventsRequest request)
        {
            return base.Channel.GetEventsAsync(request);
        }

        public System.Threading.Tasks.Task<GetEventsResponse> GetEventsAsync(System.DateTime BeginTime, System.DateTime EndTime, TEventType[] EventTypes, int Offset, int Count, TPersonData[] Persons, TEntryPoint[] EntryPoints, TSection[] Sections, TSectionsGroup[] SectionsGroups, string Token)
        {
            GetEventsRequest inValue = new GetEventsRequest();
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
            return ((IOrionPro)(this)).GetEventsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEventsCountResponse> IOrionPro.GetEventsCountAsync(GetEventsCountRequest request)
        {
            return base.Channel.GetEventsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetEventsCountResponse> GetEventsCountAsync(System.DateTime BeginTime, System.DateTime EndTime, TEventType[] EventTypes, TPersonData[] Persons, TEntryPoint[] EntryPoints, TSection[] Sections, TSectionsGroup[] SectionsGroups, string Token)
        {
            GetEventsCountRequest inValue = new GetEventsCountRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.EventTypes = EventTypes;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEventsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessLevelsResponse> IOrionPro.GetAccessLevelsAsync(GetAccessLevelsRequest request)
        {
            return base.Channel.GetAccessLevelsAsync(request);
        }

        public System.Threading.Tasks.Task<GetAccessLevelsResponse> GetAccessLevelsAsync(int Offset, int Count, string Token)
        {
            GetAccessLevelsRequest inValue = new GetAccessLevelsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAccessLevelsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessLevelByIdResponse> IOrionPro.GetAccessLevelByIdAsync(GetAccessLevelByIdRequest request)
        {
            return base.Channel.GetAccessLevelByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetAccessLevelByIdResponse> GetAccessLevelByIdAsync(int Id, string Token)
        {
            GetAccessLevelByIdRequest inValue = new GetAccessLevelByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAccessLevelByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessLevelsCountResponse> IOrionPro.GetAccessLevelsCountAsync(GetAccessLevelsCountRequest request)
        {
            return base.Channel.GetAccessLevelsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetAccessLevelsCountResponse> GetAccessLevelsCountAsync(string Token)
        {
            GetAccessLevelsCountRequest inValue = new GetAccessLevelsCountRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAccessLevelsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessZonesResponse> IOrionPro.GetAccessZonesAsync(GetAccessZonesRequest request)
        {
            return base.Channel.GetAccessZonesAsync(request);
        }

        public System.Threading.Tasks.Task<GetAccessZonesResponse> GetAccessZonesAsync(string Token)
        {
            GetAccessZonesRequest inValue = new GetAccessZonesRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAccessZonesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEntryPointsResponse> IOrionPro.GetEntryPointsAsync(GetEntryPointsRequest request)
        {
            return base.Channel.GetEntryPointsAsync(request);
        }

        public System.Threading.Tasks.Task<GetEntryPointsResponse> GetEntryPointsAsync(int Offset, int Count, string Token)
        {
            GetEntryPointsRequest inValue = new GetEntryPointsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEntryPointsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEntryPointsCountResponse> IOrionPro.GetEntryPointsCountAsync(GetEntryPointsCountRequest request)
        {
            return base.Channel.GetEntryPointsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetEntryPointsCountResponse> GetEntryPointsCountAsync(string Token)
        {
            GetEntryPointsCountRequest inValue = new GetEntryPointsCountRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEntryPointsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEntryPointByIdResponse> IOrionPro.GetEntryPointByIdAsync(GetEntryPointByIdRequest request)
        {
            return base.Channel.GetEntryPointByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetEntryPointByIdResponse> GetEntryPointByIdAsync(int Id, string Token)
        {
            GetEntryPointByIdRequest inValue = new GetEntryPointByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEntryPointByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonsResponse> IOrionPro.GetPersonsAsync(GetPersonsRequest request)
        {
            return base.Channel.GetPersonsAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonsResponse> GetPersonsAsync(bool WithoutPhoto, int Offset, int Count, string[] Filter, bool IsEmployees, bool IsVisitors, string Token)
        {
            GetPersonsRequest inValue = new GetPersonsRequest();
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Filter = Filter;
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonsCountResponse> IOrionPro.GetPersonsCountAsync(GetPersonsCountRequest request)
        {
            return base.Channel.GetPersonsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonsCountResponse> GetPersonsCountAsync(string[] Filter, bool IsEmployees, bool IsVisitors, string Token)
        {
            GetPersonsCountRequest inValue = new GetPersonsCountRequest();
            inValue.Filter = Filter;
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonByIdResponse> IOrionPro.GetPersonByIdAsync(GetPersonByIdRequest request)
        {
            return base.Channel.GetPersonByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonByIdResponse> GetPersonByIdAsync(int Id, bool WithoutPhoto, string Token)
        {
            GetPersonByIdRequest inValue = new GetPersonByIdRequest();
            inValue.Id = Id;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonByExternalIdResponse> IOrionPro.GetPersonByExternalIdAsync(GetPersonByExternalIdRequest request)
        {
            return base.Channel.GetPersonByExternalIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonByExternalIdResponse> GetPersonByExternalIdAsync(string ExternalId, bool WithoutPhoto, string Token)
        {
            GetPersonByExternalIdRequest inValue = new GetPersonByExternalIdRequest();
            inValue.ExternalId = ExternalId;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonByExternalIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonByTabNumberResponse> IOrionPro.GetPersonByTabNumberAsync(GetPersonByTabNumberRequest request)
        {
            return base.Channel.GetPersonByTabNumberAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonByTabNumberResponse> GetPersonByTabNumberAsync(string TabNum, bool WithoutPhoto, string Token)
        {
            GetPersonByTabNumberRequest inValue = new GetPersonByTabNumberRequest();
            inValue.TabNum = TabNum;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonByTabNumberAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddPersonResponse> IOrionPro.AddPersonAsync(AddPersonRequest request)
        {
            return base.Channel.AddPersonAsync(request);
        }

        public System.Threading.Tasks.Task<AddPersonResponse> AddPersonAsync(TPersonData PersonData, string Token)
        {
            AddPersonRequest inValue = new AddPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddPersonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdatePersonResponse> IOrionPro.UpdatePersonAsync(UpdatePersonRequest request)
        {
            return base.Channel.UpdatePersonAsync(request);
        }

        public System.Threading.Tasks.Task<UpdatePersonResponse> UpdatePersonAsync(TPersonData PersonData, bool AllowClearPhoto, string Token)
        {
            UpdatePersonRequest inValue = new UpdatePersonRequest();
            inValue.PersonData = PersonData;
            inValue.AllowClearPhoto = AllowClearPhoto;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdatePersonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonPassListResponse> IOrionPro.GetPersonPassListAsync(GetPersonPassListRequest request)
        {
            return base.Channel.GetPersonPassListAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonPassListResponse> GetPersonPassListAsync(TPersonData PersonData, string Token)
        {
            GetPersonPassListRequest inValue = new GetPersonPassListRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonPassListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonByPassResponse> IOrionPro.GetPersonByPassAsync(GetPersonByPassRequest request)
        {
            return base.Channel.GetPersonByPassAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonByPassResponse> GetPersonByPassAsync(string CardNo, bool WithoutPhoto, int CodeType, string Token)
        {
            GetPersonByPassRequest inValue = new GetPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonByPassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonPassListByPassResponse> IOrionPro.GetPersonPassListByPassAsync(GetPersonPassListByPassRequest request)
        {
            return base.Channel.GetPersonPassListByPassAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonPassListByPassResponse> GetPersonPassListByPassAsync(string CardNo, int CodeType, string Token)
        {
            GetPersonPassListByPassRequest inValue = new GetPersonPassListByPassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonPassListByPassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PutPassWithAccLevelsResponse> IOrionPro.PutPassWithAccLevelsAsync(PutPassWithAccLevelsRequest request)
        {
            return base.Channel.PutPassWithAccLevelsAsync(request);
        }

        public System.Threading.Tasks.Task<PutPassWithAccLevelsResponse> PutPassWithAccLevelsAsync(string CardNo, TPersonData PersonData, TAccessLevel[] AccessLevels, System.DateTime DateBegin, System.DateTime DateEnd, string Token, int CodeType)
        {
            PutPassWithAccLevelsRequest inValue = new PutPassWithAccLevelsRequest();
            inValue.CardNo = CardNo;
            inValue.PersonData = PersonData;
            inValue.AccessLevels = AccessLevels;
            inValue.DateBegin = DateBegin;
            inValue.DateEnd = DateEnd;
            inValue.Token = Token;
            inValue.CodeType = CodeType;
            return ((IOrionPro)(this)).PutPassWithAccLevelsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PutPassWithEntryPointsResponse> IOrionPro.PutPassWithEntryPointsAsync(PutPassWithEntryPointsRequest request)
        {
            return base.Channel.PutPassWithEntryPointsAsync(request);
        }

        public System.Threading.Tasks.Task<PutPassWithEntryPointsResponse> PutPassWithEntryPointsAsync(string CardNo, TPersonData PersonData, TEntryPoint[] EntryPoints, TAccessZone[] AccessZones, System.DateTime DateBegin, System.DateTime DateEnd, System.DateTime TimeBegin, System.DateTime TimeEnd, int AccessSaturday, int AccessSunday, int AccessHoliday, string Token)
        {
            PutPassWithEntryPointsRequest inValue = new PutPassWithEntryPointsRequest();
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
            return ((IOrionPro)(this)).PutPassWithEntryPointsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BlockPassResponse> IOrionPro.BlockPassAsync(BlockPassRequest request)
        {
            return base.Channel.BlockPassAsync(request);
        }

        public System.Threading.Tasks.Task<BlockPassResponse> BlockPassAsync(string CardNo, bool Blocked, int CodeType, string Token)
        {
            BlockPassRequest inValue = new BlockPassRequest();
            inValue.CardNo = CardNo;
            inValue.Blocked = Blocked;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).BlockPassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BlockPersonResponse> IOrionPro.BlockPersonAsync(BlockPersonRequest request)
        {
            return base.Channel.BlockPersonAsync(request);
        }

        public System.Threading.Tasks.Task<BlockPersonResponse> BlockPersonAsync(TPersonData PersonData, bool Blocked, string Token)
        {
            BlockPersonRequest inValue = new BlockPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Blocked = Blocked;
            inValue.Token = Token;
            return ((IOrionPro)(this)).BlockPersonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePassResponse> IOrionPro.DeletePassAsync(DeletePassRequest request)
        {
            return base.Channel.DeletePassAsync(request);
        }

        public System.Threading.Tasks.Task<DeletePassResponse> DeletePassAsync(string CardNo, int CodeType, string Token)
        {
            DeletePassRequest inValue = new DeletePassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeletePassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePersonResponse> IOrionPro.DeletePersonAsync(DeletePersonRequest request)
        {
            return base.Channel.DeletePersonAsync(request);
        }

        public System.Threading.Tasks.Task<DeletePersonResponse> DeletePersonAsync(TPersonData PersonData, string Token)
        {
            DeletePersonRequest inValue = new DeletePersonRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeletePersonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StopPersonResponse> IOrionPro.StopPersonAsync(StopPersonRequest request)
        {
            return base.Channel.StopPersonAsync(request);
        }

        public System.Threading.Tasks.Task<StopPersonResponse> StopPersonAsync(TPersonData PersonData, bool Stop, string Token)
        {
            StopPersonRequest inValue = new StopPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Stop = Stop;
            inValue.Token = Token;
            return ((IOrionPro)(this)).StopPersonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCompaniesResponse> IOrionPro.GetCompaniesAsync(GetCompaniesRequest request)
        {
            return base.Channel.GetCompaniesAsync(request);
        }

        public System.Threading.Tasks.Task<GetCompaniesResponse> GetCompaniesAsync(bool IsEmployees, bool IsVisitors, string Token)
        {
            GetCompaniesRequest inValue = new GetCompaniesRequest();
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCompaniesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCompanyByIdResponse> IOrionPro.GetCompanyByIdAsync(GetCompanyByIdRequest request)
        {
            return base.Channel.GetCompanyByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetCompanyByIdResponse> GetCompanyByIdAsync(int Id, string Token)
        {
            GetCompanyByIdRequest inValue = new GetCompanyByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCompanyByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchCompanyResponse> IOrionPro.SearchCompanyAsync(SearchCompanyRequest request)
        {
            return base.Channel.SearchCompanyAsync(request);
        }

        public System.Threading.Tasks.Task<SearchCompanyResponse> SearchCompanyAsync(string Name, string Token)
        {
            SearchCompanyRequest inValue = new SearchCompanyRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((IOrionPro)(this)).SearchCompanyAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateCompanyResponse> IOrionPro.CreateCompanyAsync(CreateCompanyRequest request)
        {
            return base.Channel.CreateCompanyAsync(request);
        }

        public System.Threading.Tasks.Task<CreateCompanyResponse> CreateCompanyAsync(TCompany Company, string Token)
        {
            CreateCompanyRequest inValue = new CreateCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreateCompanyAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateCompanyResponse> IOrionPro.UpdateCompanyAsync(UpdateCompanyRequest request)
        {
            return base.Channel.UpdateCompanyAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateCompanyResponse> UpdateCompanyAsync(TCompany Company, string Token)
        {
            UpdateCompanyRequest inValue = new UpdateCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateCompanyAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteCompanyResponse> IOrionPro.DeleteCompanyAsync(DeleteCompanyRequest request)
        {
            return base.Channel.DeleteCompanyAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteCompanyResponse> DeleteCompanyAsync(TCompany Company, string Token)
        {
            DeleteCompanyRequest inValue = new DeleteCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteCompanyAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDepartmentsResponse> IOrionPro.GetDepartmentsAsync(GetDepartmentsRequest request)
        {
            return base.Channel.GetDepartmentsAsync(request);
        }

        public System.Threading.Tasks.Task<GetDepartmentsResponse> GetDepartmentsAsync(string Token)
        {
            GetDepartmentsRequest inValue = new GetDepartmentsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDepartmentsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDepartmentByIdResponse> IOrionPro.GetDepartmentByIdAsync(GetDepartmentByIdRequest request)
        {
            return base.Channel.GetDepartmentByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetDepartmentByIdResponse> GetDepartmentByIdAsync(int Id, string Token)
        {
            GetDepartmentByIdRequest inValue = new GetDepartmentByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDepartmentByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchDepartmentResponse> IOrionPro.SearchDepartmentAsync(SearchDepartmentRequest request)
        {
            return base.Channel.SearchDepartmentAsync(request);
        }

        public System.Threading.Tasks.Task<SearchDepartmentResponse> SearchDepartmentAsync(string Name, string Token)
        {
            SearchDepartmentRequest inValue = new SearchDepartmentRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((IOrionPro)(this)).SearchDepartmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateDepartmentResponse> IOrionPro.CreateDepartmentAsync(CreateDepartmentRequest request)
        {
            return base.Channel.CreateDepartmentAsync(request);
        }

        public System.Threading.Tasks.Task<CreateDepartmentResponse> CreateDepartmentAsync(TDepartment Department, string Token)
        {
            CreateDepartmentRequest inValue = new CreateDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreateDepartmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateDepartmentResponse> IOrionPro.UpdateDepartmentAsync(UpdateDepartmentRequest request)
        {
            return base.Channel.UpdateDepartmentAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateDepartmentResponse> UpdateDepartmentAsync(TDepartment Department, string Token)
        {
            UpdateDepartmentRequest inValue = new UpdateDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateDepartmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteDepartmentResponse> IOrionPro.DeleteDepartmentAsync(DeleteDepartmentRequest request)
        {
            return base.Channel.DeleteDepartmentAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteDepartmentResponse> DeleteDepartmentAsync(TDepartment Department, string Token)
        {
            DeleteDepartmentRequest inValue = new DeleteDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteDepartmentAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCompanyDepartmentsResponse> IOrionPro.GetCompanyDepartmentsAsync(GetCompanyDepartmentsRequest request)
        {
            return base.Channel.GetCompanyDepartmentsAsync(request);
        }

        public System.Threading.Tasks.Task<GetCompanyDepartmentsResponse> GetCompanyDepartmentsAsync(TCompany Company, string Token)
        {
            GetCompanyDepartmentsRequest inValue = new GetCompanyDepartmentsRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCompanyDepartmentsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPositionsResponse> IOrionPro.GetPositionsAsync(GetPositionsRequest request)
        {
            return base.Channel.GetPositionsAsync(request);
        }

        public System.Threading.Tasks.Task<GetPositionsResponse> GetPositionsAsync(string Token)
        {
            GetPositionsRequest inValue = new GetPositionsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPositionsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPositionByIdResponse> IOrionPro.GetPositionByIdAsync(GetPositionByIdRequest request)
        {
            return base.Channel.GetPositionByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetPositionByIdResponse> GetPositionByIdAsync(int Id, string Token)
        {
            GetPositionByIdRequest inValue = new GetPositionByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPositionByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchPositionResponse> IOrionPro.SearchPositionAsync(SearchPositionRequest request)
        {
            return base.Channel.SearchPositionAsync(request);
        }

        public System.Threading.Tasks.Task<SearchPositionResponse> SearchPositionAsync(string Name, string Token)
        {
            SearchPositionRequest inValue = new SearchPositionRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((IOrionPro)(this)).SearchPositionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreatePositionResponse> IOrionPro.CreatePositionAsync(CreatePositionRequest request)
        {
            return base.Channel.CreatePositionAsync(request);
        }

        public System.Threading.Tasks.Task<CreatePositionResponse> CreatePositionAsync(TPosition Position, string Token)
        {
            CreatePositionRequest inValue = new CreatePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreatePositionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdatePositionResponse> IOrionPro.UpdatePositionAsync(UpdatePositionRequest request)
        {
            return base.Channel.UpdatePositionAsync(request);
        }

        public System.Threading.Tasks.Task<UpdatePositionResponse> UpdatePositionAsync(TPosition Position, string Token)
        {
            UpdatePositionRequest inValue = new UpdatePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdatePositionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePositionResponse> IOrionPro.DeletePositionAsync(DeletePositionRequest request)
        {
            return base.Channel.DeletePositionAsync(request);
        }

        public System.Threading.Tasks.Task<DeletePositionResponse> DeletePositionAsync(TPosition Position, string Token)
        {
            DeletePositionRequest inValue = new DeletePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeletePositionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchExitGroupResponse> IOrionPro.SearchExitGroupAsync(SearchExitGroupRequest request)
        {
            return base.Channel.SearchExitGroupAsync(request);
        }

        public System.Threading.Tasks.Task<SearchExitGroupResponse> SearchExitGroupAsync(string Name, string Token)
        {
            SearchExitGroupRequest inValue = new SearchExitGroupRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((IOrionPro)(this)).SearchExitGroupAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateExitGroupResponse> IOrionPro.CreateExitGroupAsync(CreateExitGroupRequest request)
        {
            return base.Channel.CreateExitGroupAsync(request);
        }

        public System.Threading.Tasks.Task<CreateExitGroupResponse> CreateExitGroupAsync(TExitGroup ExitGroup, string Token)
        {
            CreateExitGroupRequest inValue = new CreateExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreateExitGroupAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateExitGroupResponse> IOrionPro.UpdateExitGroupAsync(UpdateExitGroupRequest request)
        {
            return base.Channel.UpdateExitGroupAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateExitGroupResponse> UpdateExitGroupAsync(TExitGroup ExitGroup, string Token)
        {
            UpdateExitGroupRequest inValue = new UpdateExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateExitGroupAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteExitGroupResponse> IOrionPro.DeleteExitGroupAsync(DeleteExitGroupRequest request)
        {
            return base.Channel.DeleteExitGroupAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteExitGroupResponse> DeleteExitGroupAsync(TExitGroup ExitGroup, string Token)
        {
            DeleteExitGroupRequest inValue = new DeleteExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteExitGroupAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetExitGroupsResponse> IOrionPro.GetExitGroupsAsync(GetExitGroupsRequest request)
        {
            return base.Channel.GetExitGroupsAsync(request);
        }

        public System.Threading.Tasks.Task<GetExitGroupsResponse> GetExitGroupsAsync(string Token)
        {
            GetExitGroupsRequest inValue = new GetExitGroupsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetExitGroupsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetExitGroupByIdResponse> IOrionPro.GetExitGroupByIdAsync(GetExitGroupByIdRequest request)
        {
            return base.Channel.GetExitGroupByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetExitGroupByIdResponse> GetExitGroupByIdAsync(int Id, string Token)
        {
            GetExitGroupByIdRequest inValue = new GetExitGroupByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetExitGroupByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePersonByPassResponse> IOrionPro.DeletePersonByPassAsync(DeletePersonByPassRequest request)
        {
            return base.Channel.DeletePersonByPassAsync(request);
        }

        public System.Threading.Tasks.Task<DeletePersonByPassResponse> DeletePersonByPassAsync(string CardNo, int CodeType, string Token)
        {
            DeletePersonByPassRequest inValue = new DeletePersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeletePersonByPassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<StopPersonByPassResponse> IOrionPro.StopPersonByPassAsync(StopPersonByPassRequest request)
        {
            return base.Channel.StopPersonByPassAsync(request);
        }

        public System.Threading.Tasks.Task<StopPersonByPassResponse> StopPersonByPassAsync(string CardNo, bool Stop, int CodeType, string Token)
        {
            StopPersonByPassRequest inValue = new StopPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.Stop = Stop;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).StopPersonByPassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<BlockPersonByPassResponse> IOrionPro.BlockPersonByPassAsync(BlockPersonByPassRequest request)
        {
            return base.Channel.BlockPersonByPassAsync(request);
        }

        public System.Threading.Tasks.Task<BlockPersonByPassResponse> BlockPersonByPassAsync(string CardNo, bool Blocked, int CodeType, string Token)
        {
            BlockPersonByPassRequest inValue = new BlockPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.Blocked = Blocked;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).BlockPersonByPassAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateTimeWindowResponse> IOrionPro.CreateTimeWindowAsync(CreateTimeWindowRequest request)
        {
            return base.Channel.CreateTimeWindowAsync(request);
        }

        public System.Threading.Tasks.Task<CreateTimeWindowResponse> CreateTimeWindowAsync(TTimeWindow TimeWindow, string Token)
        {
            CreateTimeWindowRequest inValue = new CreateTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreateTimeWindowAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteTimeWindowResponse> IOrionPro.DeleteTimeWindowAsync(DeleteTimeWindowRequest request)
        {
            return base.Channel.DeleteTimeWindowAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteTimeWindowResponse> DeleteTimeWindowAsync(TTimeWindow TimeWindow, string Token)
        {
            DeleteTimeWindowRequest inValue = new DeleteTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteTimeWindowAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTimeWindowsResponse> IOrionPro.GetTimeWindowsAsync(GetTimeWindowsRequest request)
        {
            return base.Channel.GetTimeWindowsAsync(request);
        }

        public System.Threading.Tasks.Task<GetTimeWindowsResponse> GetTimeWindowsAsync(string Token)
        {
            GetTimeWindowsRequest inValue = new GetTimeWindowsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetTimeWindowsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetTimeWindowByIdResponse> IOrionPro.GetTimeWindowByIdAsync(GetTimeWindowByIdRequest request)
        {
            return base.Channel.GetTimeWindowByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetTimeWindowByIdResponse> GetTimeWindowByIdAsync(int Id, string Token)
        {
            GetTimeWindowByIdRequest inValue = new GetTimeWindowByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetTimeWindowByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditTimeWindowResponse> IOrionPro.EditTimeWindowAsync(EditTimeWindowRequest request)
        {
            return base.Channel.EditTimeWindowAsync(request);
        }

        public System.Threading.Tasks.Task<EditTimeWindowResponse> EditTimeWindowAsync(TTimeWindow TimeWindow, string Token)
        {
            EditTimeWindowRequest inValue = new EditTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return ((IOrionPro)(this)).EditTimeWindowAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddTimeIntervalResponse> IOrionPro.AddTimeIntervalAsync(AddTimeIntervalRequest request)
        {
            return base.Channel.AddTimeIntervalAsync(request);
        }

        public System.Threading.Tasks.Task<AddTimeIntervalResponse> AddTimeIntervalAsync(TTimeWindow TimeWindow, TTimeInterval TimeInterval, string Token)
        {
            AddTimeIntervalRequest inValue = new AddTimeIntervalRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddTimeIntervalAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditTimeIntervalResponse> IOrionPro.EditTimeIntervalAsync(EditTimeIntervalRequest request)
        {
            return base.Channel.EditTimeIntervalAsync(request);
        }

        public System.Threading.Tasks.Task<EditTimeIntervalResponse> EditTimeIntervalAsync(TTimeInterval TimeInterval, string Token)
        {
            EditTimeIntervalRequest inValue = new EditTimeIntervalRequest();
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return ((IOrionPro)(this)).EditTimeIntervalAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteTimeIntervalResponse> IOrionPro.DeleteTimeIntervalAsync(DeleteTimeIntervalRequest request)
        {
            return base.Channel.DeleteTimeIntervalAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteTimeIntervalResponse> DeleteTimeIntervalAsync(TTimeInterval TimeInterval, string Token)
        {
            DeleteTimeIntervalRequest inValue = new DeleteTimeIntervalRequest();
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteTimeIntervalAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateAccessLevelResponse> IOrionPro.CreateAccessLevelAsync(CreateAccessLevelRequest request)
        {
            return base.Channel.CreateAccessLevelAsync(request);
        }

        public System.Threading.Tasks.Task<CreateAccessLevelResponse> CreateAccessLevelAsync(TAccessLevel AccessLevel, string Token)
        {
            CreateAccessLevelRequest inValue = new CreateAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreateAccessLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteAccessLevelResponse> IOrionPro.DeleteAccessLevelAsync(DeleteAccessLevelRequest request)
        {
            return base.Channel.DeleteAccessLevelAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteAccessLevelResponse> DeleteAccessLevelAsync(TAccessLevel AccessLevel, string Token)
        {
            DeleteAccessLevelRequest inValue = new DeleteAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteAccessLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAccessLevelItemResponse> IOrionPro.AddAccessLevelItemAsync(AddAccessLevelItemRequest request)
        {
            return base.Channel.AddAccessLevelItemAsync(request);
        }

        public System.Threading.Tasks.Task<AddAccessLevelItemResponse> AddAccessLevelItemAsync(TAccessLevel AccessLevel, TAccessLevelItem Item, string Token)
        {
            AddAccessLevelItemRequest inValue = new AddAccessLevelItemRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Item = Item;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddAccessLevelItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditAccessLevelItemResponse> IOrionPro.EditAccessLevelItemAsync(EditAccessLevelItemRequest request)
        {
            return base.Channel.EditAccessLevelItemAsync(request);
        }

        public System.Threading.Tasks.Task<EditAccessLevelItemResponse> EditAccessLevelItemAsync(TAccessLevelItem Item, string Token)
        {
            EditAccessLevelItemRequest inValue = new EditAccessLevelItemRequest();
            inValue.Item = Item;
            inValue.Token = Token;
            return ((IOrionPro)(this)).EditAccessLevelItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteAccessLevelItemResponse> IOrionPro.DeleteAccessLevelItemAsync(DeleteAccessLevelItemRequest request)
        {
            return base.Channel.DeleteAccessLevelItemAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteAccessLevelItemResponse> DeleteAccessLevelItemAsync(TAccessLevelItem Item, string Token)
        {
            DeleteAccessLevelItemRequest inValue = new DeleteAccessLevelItemRequest();
            inValue.Item = Item;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteAccessLevelItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditAccessLevelResponse> IOrionPro.EditAccessLevelAsync(EditAccessLevelRequest request)
        {
            return base.Channel.EditAccessLevelAsync(request);
        }

        public System.Threading.Tasks.Task<EditAccessLevelResponse> EditAccessLevelAsync(TAccessLevel AccessLevel, string Token)
        {
            EditAccessLevelRequest inValue = new EditAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return ((IOrionPro)(this)).EditAccessLevelAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetKeyDataResponse> IOrionPro.GetKeyDataAsync(GetKeyDataRequest request)
        {
            return base.Channel.GetKeyDataAsync(request);
        }

        public System.Threading.Tasks.Task<GetKeyDataResponse> GetKeyDataAsync(string CardNo, int CodeType, string Token)
        {
            GetKeyDataRequest inValue = new GetKeyDataRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetKeyDataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetKeyDataByIdResponse> IOrionPro.GetKeyDataByIdAsync(GetKeyDataByIdRequest request)
        {
            return base.Channel.GetKeyDataByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetKeyDataByIdResponse> GetKeyDataByIdAsync(int Id, string Token)
        {
            GetKeyDataByIdRequest inValue = new GetKeyDataByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetKeyDataByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetKeysCountResponse> IOrionPro.GetKeysCountAsync(GetKeysCountRequest request)
        {
            return base.Channel.GetKeysCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetKeysCountResponse> GetKeysCountAsync(int CodeType, int PersonId, string Token)
        {
            GetKeysCountRequest inValue = new GetKeysCountRequest();
            inValue.CodeType = CodeType;
            inValue.PersonId = PersonId;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetKeysCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetKeysResponse> IOrionPro.GetKeysAsync(GetKeysRequest request)
        {
            return base.Channel.GetKeysAsync(request);
        }

        public System.Threading.Tasks.Task<GetKeysResponse> GetKeysAsync(int CodeType, int PersonId, int Offset, int Count, string Token)
        {
            GetKeysRequest inValue = new GetKeysRequest();
            inValue.CodeType = CodeType;
            inValue.PersonId = PersonId;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetKeysAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddKeyResponse> IOrionPro.AddKeyAsync(AddKeyRequest request)
        {
            return base.Channel.AddKeyAsync(request);
        }

        public System.Threading.Tasks.Task<AddKeyResponse> AddKeyAsync(TKeyData KeyData, string Token)
        {
            AddKeyRequest inValue = new AddKeyRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddKeyAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateKeyDataResponse> IOrionPro.UpdateKeyDataAsync(UpdateKeyDataRequest request)
        {
            return base.Channel.UpdateKeyDataAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateKeyDataResponse> UpdateKeyDataAsync(TKeyData KeyData, string Token)
        {
            UpdateKeyDataRequest inValue = new UpdateKeyDataRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateKeyDataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetComPortsResponse> IOrionPro.GetComPortsAsync(GetComPortsRequest request)
        {
            return base.Channel.GetComPortsAsync(request);
        }

        public System.Threading.Tasks.Task<GetComPortsResponse> GetComPortsAsync(string Token)
        {
            GetComPortsRequest inValue = new GetComPortsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetComPortsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetComputersResponse> IOrionPro.GetComputersAsync(GetComputersRequest request)
        {
            return base.Channel.GetComputersAsync(request);
        }

        public System.Threading.Tasks.Task<GetComputersResponse> GetComputersAsync(string Token)
        {
            GetComputersRequest inValue = new GetComputersRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetComputersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAbdParametersResponse> IOrionPro.GetAbdParametersAsync(GetAbdParametersRequest request)
        {
            return base.Channel.GetAbdParametersAsync(request);
        }

        public System.Threading.Tasks.Task<GetAbdParametersResponse> GetAbdParametersAsync(int ComputerId, string Token)
        {
            GetAbdParametersRequest inValue = new GetAbdParametersRequest();
            inValue.ComputerId = ComputerId;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAbdParametersAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateAbdParameterResponse> IOrionPro.UpdateAbdParameterAsync(UpdateAbdParameterRequest request)
        {
            return base.Channel.UpdateAbdParameterAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateAbdParameterResponse> UpdateAbdParameterAsync(int ComputerId, TAbdParameter Parameter, string Token)
        {
            UpdateAbdParameterRequest inValue = new UpdateAbdParameterRequest();
            inValue.ComputerId = ComputerId;
            inValue.Parameter = Parameter;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateAbdParameterAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDevicesResponse> IOrionPro.GetDevicesAsync(GetDevicesRequest request)
        {
            return base.Channel.GetDevicesAsync(request);
        }

        public System.Threading.Tasks.Task<GetDevicesResponse> GetDevicesAsync(string Token)
        {
            GetDevicesRequest inValue = new GetDevicesRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDevicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDeviceByIdResponse> IOrionPro.GetDeviceByIdAsync(GetDeviceByIdRequest request)
        {
            return base.Channel.GetDeviceByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetDeviceByIdResponse> GetDeviceByIdAsync(int Id, string Token)
        {
            GetDeviceByIdRequest inValue = new GetDeviceByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDeviceByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDevicesItemsResponse> IOrionPro.GetDevicesItemsAsync(GetDevicesItemsRequest request)
        {
            return base.Channel.GetDevicesItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetDevicesItemsResponse> GetDevicesItemsAsync(string[] ItemTypes, string Token)
        {
            GetDevicesItemsRequest inValue = new GetDevicesItemsRequest();
            inValue.ItemTypes = ItemTypes;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDevicesItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDeviceItemsResponse> IOrionPro.GetDeviceItemsAsync(GetDeviceItemsRequest request)
        {
            return base.Channel.GetDeviceItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetDeviceItemsResponse> GetDeviceItemsAsync(int DeviceId, string Token)
        {
            GetDeviceItemsRequest inValue = new GetDeviceItemsRequest();
            inValue.DeviceId = DeviceId;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDeviceItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDeviceItemByIdResponse> IOrionPro.GetDeviceItemByIdAsync(GetDeviceItemByIdRequest request)
        {
            return base.Channel.GetDeviceItemByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetDeviceItemByIdResponse> GetDeviceItemByIdAsync(int Id, string Token)
        {
            GetDeviceItemByIdRequest inValue = new GetDeviceItemByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDeviceItemByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionsResponse> IOrionPro.GetSectionsAsync(GetSectionsRequest request)
        {
            return base.Channel.GetSectionsAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionsResponse> GetSectionsAsync(bool IsIncludeItems, int Offset, int Count, string Token)
        {
            GetSectionsRequest inValue = new GetSectionsRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionsCountResponse> IOrionPro.GetSectionsCountAsync(GetSectionsCountRequest request)
        {
            return base.Channel.GetSectionsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionsCountResponse> GetSectionsCountAsync(bool IsIncludeItems, string Token)
        {
            GetSectionsCountRequest inValue = new GetSectionsCountRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionsGroupsResponse> IOrionPro.GetSectionsGroupsAsync(GetSectionsGroupsRequest request)
        {
            return base.Channel.GetSectionsGroupsAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionsGroupsResponse> GetSectionsGroupsAsync(bool IsIncludeItems, int Offset, int Count, string Token)
        {
            GetSectionsGroupsRequest inValue = new GetSectionsGroupsRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionsGroupsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionsGroupsCountResponse> IOrionPro.GetSectionsGroupsCountAsync(GetSectionsGroupsCountRequest request)
        {
            return base.Channel.GetSectionsGroupsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionsGroupsCountResponse> GetSectionsGroupsCountAsync(bool IsIncludeItems, string Token)
        {
            GetSectionsGroupsCountRequest inValue = new GetSectionsGroupsCountRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionsGroupsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetItemsResponse> IOrionPro.GetItemsAsync(GetItemsRequest request)
        {
            return base.Channel.GetItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetItemsResponse> GetItemsAsync(int Offset, int Count, string Token)
        {
            GetItemsRequest inValue = new GetItemsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetItemsCountResponse> IOrionPro.GetItemsCountAsync(GetItemsCountRequest request)
        {
            return base.Channel.GetItemsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetItemsCountResponse> GetItemsCountAsync(string Token)
        {
            GetItemsCountRequest inValue = new GetItemsCountRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetItemsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetItemsByTimeOfChangeResponse> IOrionPro.GetItemsByTimeOfChangeAsync(GetItemsByTimeOfChangeRequest request)
        {
            return base.Channel.GetItemsByTimeOfChangeAsync(request);
        }

        public System.Threading.Tasks.Task<GetItemsByTimeOfChangeResponse> GetItemsByTimeOfChangeAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetItemsByTimeOfChangeRequest inValue = new GetItemsByTimeOfChangeRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetItemsByTimeOfChangeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ConvertWiegandToTouchMemoryResponse> IOrionPro.ConvertWiegandToTouchMemoryAsync(ConvertWiegandToTouchMemoryRequest request)
        {
            return base.Channel.ConvertWiegandToTouchMemoryAsync(request);
        }

        public System.Threading.Tasks.Task<ConvertWiegandToTouchMemoryResponse> ConvertWiegandToTouchMemoryAsync(long Code, int CodeSize)
        {
            ConvertWiegandToTouchMemoryRequest inValue = new ConvertWiegandToTouchMemoryRequest();
            inValue.Code = Code;
            inValue.CodeSize = CodeSize;
            return ((IOrionPro)(this)).ConvertWiegandToTouchMemoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ConvertPinToTouchMemoryResponse> IOrionPro.ConvertPinToTouchMemoryAsync(ConvertPinToTouchMemoryRequest request)
        {
            return base.Channel.ConvertPinToTouchMemoryAsync(request);
        }

        public System.Threading.Tasks.Task<ConvertPinToTouchMemoryResponse> ConvertPinToTouchMemoryAsync(string Pin)
        {
            ConvertPinToTouchMemoryRequest inValue = new ConvertPinToTouchMemoryRequest();
            inValue.Pin = Pin;
            return ((IOrionPro)(this)).ConvertPinToTouchMemoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPinFromTouchMemoryResponse> IOrionPro.GetPinFromTouchMemoryAsync(GetPinFromTouchMemoryRequest request)
        {
            return base.Channel.GetPinFromTouchMemoryAsync(request);
        }

        public System.Threading.Tasks.Task<GetPinFromTouchMemoryResponse> GetPinFromTouchMemoryAsync(string Code)
        {
            GetPinFromTouchMemoryRequest inValue = new GetPinFromTouchMemoryRequest();
            inValue.Code = Code;
            return ((IOrionPro)(this)).GetPinFromTouchMemoryAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionsGroupsItemsResponse> IOrionPro.GetSectionsGroupsItemsAsync(GetSectionsGroupsItemsRequest request)
        {
            return base.Channel.GetSectionsGroupsItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionsGroupsItemsResponse> GetSectionsGroupsItemsAsync(TSectionsGroup SectionsGroup, int Offset, int Count, string Token)
        {
            GetSectionsGroupsItemsRequest inValue = new GetSectionsGroupsItemsRequest();
            inValue.SectionsGroup = SectionsGroup;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionsGroupsItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionsGroupsItemsCountResponse> IOrionPro.GetSectionsGroupsItemsCountAsync(GetSectionsGroupsItemsCountRequest request)
        {
            return base.Channel.GetSectionsGroupsItemsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionsGroupsItemsCountResponse> GetSectionsGroupsItemsCountAsync(TSectionsGroup SectionsGroup, string Token)
        {
            GetSectionsGroupsItemsCountRequest inValue = new GetSectionsGroupsItemsCountRequest();
            inValue.SectionsGroup = SectionsGroup;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionsGroupsItemsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionItemsResponse> IOrionPro.GetSectionItemsAsync(GetSectionItemsRequest request)
        {
            return base.Channel.GetSectionItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionItemsResponse> GetSectionItemsAsync(TSection Section, int Offset, int Count, string Token)
        {
            GetSectionItemsRequest inValue = new GetSectionItemsRequest();
            inValue.Section = Section;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSectionItemsCountResponse> IOrionPro.GetSectionItemsCountAsync(GetSectionItemsCountRequest request)
        {
            return base.Channel.GetSectionItemsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetSectionItemsCountResponse> GetSectionItemsCountAsync(TSection Section, string Token)
        {
            GetSectionItemsCountRequest inValue = new GetSectionItemsCountRequest();
            inValue.Section = Section;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetSectionItemsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonsWithEmptyPassListResponse> IOrionPro.GetPersonsWithEmptyPassListAsync(GetPersonsWithEmptyPassListRequest request)
        {
            return base.Channel.GetPersonsWithEmptyPassListAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonsWithEmptyPassListResponse> GetPersonsWithEmptyPassListAsync(string Token)
        {
            GetPersonsWithEmptyPassListRequest inValue = new GetPersonsWithEmptyPassListRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonsWithEmptyPassListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SendPasswordToEmailResponse> IOrionPro.SendPasswordToEmailAsync(SendPasswordToEmailRequest request)
        {
            return base.Channel.SendPasswordToEmailAsync(request);
        }

        public System.Threading.Tasks.Task<SendPasswordToEmailResponse> SendPasswordToEmailAsync(string Login, string Email)
        {
            SendPasswordToEmailRequest inValue = new SendPasswordToEmailRequest();
            inValue.Login = Login;
            inValue.Email = Email;
            return ((IOrionPro)(this)).SendPasswordToEmailAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEventsGroupsResponse> IOrionPro.GetEventsGroupsAsync(GetEventsGroupsRequest request)
        {
            return base.Channel.GetEventsGroupsAsync(request);
        }

        public System.Threading.Tasks.Task<GetEventsGroupsResponse> GetEventsGroupsAsync(string Token)
        {
            GetEventsGroupsRequest inValue = new GetEventsGroupsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEventsGroupsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEventsGroupByIdResponse> IOrionPro.GetEventsGroupByIdAsync(GetEventsGroupByIdRequest request)
        {
            return base.Channel.GetEventsGroupByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetEventsGroupByIdResponse> GetEventsGroupByIdAsync(int Id, string Token)
        {
            GetEventsGroupByIdRequest inValue = new GetEventsGroupByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEventsGroupByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEventsGroupsByEventTypeIdResponse> IOrionPro.GetEventsGroupsByEventTypeIdAsync(GetEventsGroupsByEventTypeIdRequest request)
        {
            return base.Channel.GetEventsGroupsByEventTypeIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetEventsGroupsByEventTypeIdResponse> GetEventsGroupsByEventTypeIdAsync(int EventTypeId, string Token)
        {
            GetEventsGroupsByEventTypeIdRequest inValue = new GetEventsGroupsByEventTypeIdRequest();
            inValue.EventTypeId = EventTypeId;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetEventsGroupsByEventTypeIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonCustomFieldsResponse> IOrionPro.GetPersonCustomFieldsAsync(GetPersonCustomFieldsRequest request)
        {
            return base.Channel.GetPersonCustomFieldsAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonCustomFieldsResponse> GetPersonCustomFieldsAsync(int PersonId, string Token)
        {
            GetPersonCustomFieldsRequest inValue = new GetPersonCustomFieldsRequest();
            inValue.PersonId = PersonId;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonCustomFieldsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetPersonCustomFieldValueResponse> IOrionPro.SetPersonCustomFieldValueAsync(SetPersonCustomFieldValueRequest request)
        {
            return base.Channel.SetPersonCustomFieldValueAsync(request);
        }

        public System.Threading.Tasks.Task<SetPersonCustomFieldValueResponse> SetPersonCustomFieldValueAsync(int PersonId, TPersonCustomField Field, string Token)
        {
            SetPersonCustomFieldValueRequest inValue = new SetPersonCustomFieldValueRequest();
            inValue.PersonId = PersonId;
            inValue.Field = Field;
            inValue.Token = Token;
            return ((IOrionPro)(this)).SetPersonCustomFieldValueAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ConvertImageToBioTemplateResponse> IOrionPro.ConvertImageToBioTemplateAsync(ConvertImageToBioTemplateRequest request)
        {
            return base.Channel.ConvertImageToBioTemplateAsync(request);
        }

        public System.Threading.Tasks.Task<ConvertImageToBioTemplateResponse> ConvertImageToBioTemplateAsync(byte[] Image)
        {
            ConvertImageToBioTemplateRequest inValue = new ConvertImageToBioTemplateRequest();
            inValue.Image = Image;
            return ((IOrionPro)(this)).ConvertImageToBioTemplateAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVisitsResponse> IOrionPro.GetVisitsAsync(GetVisitsRequest request)
        {
            return base.Channel.GetVisitsAsync(request);
        }

        public System.Threading.Tasks.Task<GetVisitsResponse> GetVisitsAsync(string Token)
        {
            GetVisitsRequest inValue = new GetVisitsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetVisitsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVisitByIdResponse> IOrionPro.GetVisitByIdAsync(GetVisitByIdRequest request)
        {
            return base.Channel.GetVisitByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetVisitByIdResponse> GetVisitByIdAsync(int Id, string Token)
        {
            GetVisitByIdRequest inValue = new GetVisitByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetVisitByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddVisitResponse> IOrionPro.AddVisitAsync(AddVisitRequest request)
        {
            return base.Channel.AddVisitAsync(request);
        }

        public System.Threading.Tasks.Task<AddVisitResponse> AddVisitAsync(TVisitData Visit, string Token)
        {
            AddVisitRequest inValue = new AddVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddVisitAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteVisitResponse> IOrionPro.DeleteVisitAsync(DeleteVisitRequest request)
        {
            return base.Channel.DeleteVisitAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteVisitResponse> DeleteVisitAsync(TVisitData Visit, string Token)
        {
            DeleteVisitRequest inValue = new DeleteVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteVisitAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateVisitResponse> IOrionPro.UpdateVisitAsync(UpdateVisitRequest request)
        {
            return base.Channel.UpdateVisitAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateVisitResponse> UpdateVisitAsync(TVisitData Visit, string Token)
        {
            UpdateVisitRequest inValue = new UpdateVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateVisitAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDbChangeLogItemsCountResponse> IOrionPro.GetDbChangeLogItemsCountAsync(GetDbChangeLogItemsCountRequest request)
        {
            return base.Channel.GetDbChangeLogItemsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetDbChangeLogItemsCountResponse> GetDbChangeLogItemsCountAsync(string Token)
        {
            GetDbChangeLogItemsCountRequest inValue = new GetDbChangeLogItemsCountRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDbChangeLogItemsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetDbChangeLogItemsResponse> IOrionPro.GetDbChangeLogItemsAsync(GetDbChangeLogItemsRequest request)
        {
            return base.Channel.GetDbChangeLogItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetDbChangeLogItemsResponse> GetDbChangeLogItemsAsync(int BeginNumber, int Offset, int Count, string Token)
        {
            GetDbChangeLogItemsRequest inValue = new GetDbChangeLogItemsRequest();
            inValue.BeginNumber = BeginNumber;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetDbChangeLogItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedPersonsResponse> IOrionPro.GetChangedPersonsAsync(GetChangedPersonsRequest request)
        {
            return base.Channel.GetChangedPersonsAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedPersonsResponse> GetChangedPersonsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedPersonsRequest inValue = new GetChangedPersonsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedPersonsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedKeysResponse> IOrionPro.GetChangedKeysAsync(GetChangedKeysRequest request)
        {
            return base.Channel.GetChangedKeysAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedKeysResponse> GetChangedKeysAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedKeysRequest inValue = new GetChangedKeysRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedKeysAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedEntryPointsResponse> IOrionPro.GetChangedEntryPointsAsync(GetChangedEntryPointsRequest request)
        {
            return base.Channel.GetChangedEntryPointsAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedEntryPointsResponse> GetChangedEntryPointsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedEntryPointsRequest inValue = new GetChangedEntryPointsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedEntryPointsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedAccessLevelsResponse> IOrionPro.GetChangedAccessLevelsAsync(GetChangedAccessLevelsRequest request)
        {
            return base.Channel.GetChangedAccessLevelsAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedAccessLevelsResponse> GetChangedAccessLevelsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedAccessLevelsRequest inValue = new GetChangedAccessLevelsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedAccessLevelsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedAccessLevelItemsResponse> IOrionPro.GetChangedAccessLevelItemsAsync(GetChangedAccessLevelItemsRequest request)
        {
            return base.Channel.GetChangedAccessLevelItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedAccessLevelItemsResponse> GetChangedAccessLevelItemsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedAccessLevelItemsRequest inValue = new GetChangedAccessLevelItemsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedAccessLevelItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedTimeWindowsResponse> IOrionPro.GetChangedTimeWindowsAsync(GetChangedTimeWindowsRequest request)
        {
            return base.Channel.GetChangedTimeWindowsAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedTimeWindowsResponse> GetChangedTimeWindowsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedTimeWindowsRequest inValue = new GetChangedTimeWindowsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedTimeWindowsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetChangedTimeIntervalsResponse> IOrionPro.GetChangedTimeIntervalsAsync(GetChangedTimeIntervalsRequest request)
        {
            return base.Channel.GetChangedTimeIntervalsAsync(request);
        }

        public System.Threading.Tasks.Task<GetChangedTimeIntervalsResponse> GetChangedTimeIntervalsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            GetChangedTimeIntervalsRequest inValue = new GetChangedTimeIntervalsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetChangedTimeIntervalsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCamerasResponse> IOrionPro.GetCamerasAsync(GetCamerasRequest request)
        {
            return base.Channel.GetCamerasAsync(request);
        }

        public System.Threading.Tasks.Task<GetCamerasResponse> GetCamerasAsync(string Token)
        {
            GetCamerasRequest inValue = new GetCamerasRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCamerasAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCarsResponse> IOrionPro.GetCarsAsync(GetCarsRequest request)
        {
            return base.Channel.GetCarsAsync(request);
        }

        public System.Threading.Tasks.Task<GetCarsResponse> GetCarsAsync(string Token)
        {
            GetCarsRequest inValue = new GetCarsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCarsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCarByIdResponse> IOrionPro.GetCarByIdAsync(GetCarByIdRequest request)
        {
            return base.Channel.GetCarByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetCarByIdResponse> GetCarByIdAsync(int Id, string Token)
        {
            GetCarByIdRequest inValue = new GetCarByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCarByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddCarResponse> IOrionPro.AddCarAsync(AddCarRequest request)
        {
            return base.Channel.AddCarAsync(request);
        }

        public System.Threading.Tasks.Task<AddCarResponse> AddCarAsync(TCarData Car, string Token)
        {
            AddCarRequest inValue = new AddCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddCarAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteCarResponse> IOrionPro.DeleteCarAsync(DeleteCarRequest request)
        {
            return base.Channel.DeleteCarAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteCarResponse> DeleteCarAsync(TCarData Car, string Token)
        {
            DeleteCarRequest inValue = new DeleteCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteCarAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateCarResponse> IOrionPro.UpdateCarAsync(UpdateCarRequest request)
        {
            return base.Channel.UpdateCarAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateCarResponse> UpdateCarAsync(TCarData Car, string Token)
        {
            UpdateCarRequest inValue = new UpdateCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateCarAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddPersonCarResponse> IOrionPro.AddPersonCarAsync(AddPersonCarRequest request)
        {
            return base.Channel.AddPersonCarAsync(request);
        }

        public System.Threading.Tasks.Task<AddPersonCarResponse> AddPersonCarAsync(TCarData Car, TPersonData Person, string Token)
        {
            AddPersonCarRequest inValue = new AddPersonCarRequest();
            inValue.Car = Car;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddPersonCarAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePersonCarResponse> IOrionPro.DeletePersonCarAsync(DeletePersonCarRequest request)
        {
            return base.Channel.DeletePersonCarAsync(request);
        }

        public System.Threading.Tasks.Task<DeletePersonCarResponse> DeletePersonCarAsync(TCarData Car, TPersonData Person, string Token)
        {
            DeletePersonCarRequest inValue = new DeletePersonCarRequest();
            inValue.Car = Car;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeletePersonCarAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonCarsResponse> IOrionPro.GetPersonCarsAsync(GetPersonCarsRequest request)
        {
            return base.Channel.GetPersonCarsAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonCarsResponse> GetPersonCarsAsync(TPersonData Person, string Token)
        {
            GetPersonCarsRequest inValue = new GetPersonCarsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonCarsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetCarPersonsResponse> IOrionPro.GetCarPersonsAsync(GetCarPersonsRequest request)
        {
            return base.Channel.GetCarPersonsAsync(request);
        }

        public System.Threading.Tasks.Task<GetCarPersonsResponse> GetCarPersonsAsync(TCarData Car, string Token)
        {
            GetCarPersonsRequest inValue = new GetCarPersonsRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetCarPersonsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetThingsResponse> IOrionPro.GetThingsAsync(GetThingsRequest request)
        {
            return base.Channel.GetThingsAsync(request);
        }

        public System.Threading.Tasks.Task<GetThingsResponse> GetThingsAsync(string Token)
        {
            GetThingsRequest inValue = new GetThingsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetThingsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetThingByIdResponse> IOrionPro.GetThingByIdAsync(GetThingByIdRequest request)
        {
            return base.Channel.GetThingByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetThingByIdResponse> GetThingByIdAsync(int Id, string Token)
        {
            GetThingByIdRequest inValue = new GetThingByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetThingByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddThingResponse> IOrionPro.AddThingAsync(AddThingRequest request)
        {
            return base.Channel.AddThingAsync(request);
        }

        public System.Threading.Tasks.Task<AddThingResponse> AddThingAsync(TThingData Thing, string Token)
        {
            AddThingRequest inValue = new AddThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddThingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteThingResponse> IOrionPro.DeleteThingAsync(DeleteThingRequest request)
        {
            return base.Channel.DeleteThingAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteThingResponse> DeleteThingAsync(TThingData Thing, string Token)
        {
            DeleteThingRequest inValue = new DeleteThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteThingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateThingResponse> IOrionPro.UpdateThingAsync(UpdateThingRequest request)
        {
            return base.Channel.UpdateThingAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateThingResponse> UpdateThingAsync(TThingData Thing, string Token)
        {
            UpdateThingRequest inValue = new UpdateThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateThingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddPersonThingResponse> IOrionPro.AddPersonThingAsync(AddPersonThingRequest request)
        {
            return base.Channel.AddPersonThingAsync(request);
        }

        public System.Threading.Tasks.Task<AddPersonThingResponse> AddPersonThingAsync(TThingData Thing, TPersonData Person, string Token)
        {
            AddPersonThingRequest inValue = new AddPersonThingRequest();
            inValue.Thing = Thing;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddPersonThingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeletePersonThingResponse> IOrionPro.DeletePersonThingAsync(DeletePersonThingRequest request)
        {
            return base.Channel.DeletePersonThingAsync(request);
        }

        public System.Threading.Tasks.Task<DeletePersonThingResponse> DeletePersonThingAsync(TThingData Thing, TPersonData Person, string Token)
        {
            DeletePersonThingRequest inValue = new DeletePersonThingRequest();
            inValue.Thing = Thing;
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeletePersonThingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetPersonThingsResponse> IOrionPro.GetPersonThingsAsync(GetPersonThingsRequest request)
        {
            return base.Channel.GetPersonThingsAsync(request);
        }

        public System.Threading.Tasks.Task<GetPersonThingsResponse> GetPersonThingsAsync(TPersonData Person, string Token)
        {
            GetPersonThingsRequest inValue = new GetPersonThingsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetPersonThingsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLoginTokenResponse> IOrionPro.GetLoginTokenAsync(GetLoginTokenRequest request)
        {
            return base.Channel.GetLoginTokenAsync(request);
        }

        public System.Threading.Tasks.Task<GetLoginTokenResponse> GetLoginTokenAsync(string Login, string Md5Passw)
        {
            GetLoginTokenRequest inValue = new GetLoginTokenRequest();
            inValue.Login = Login;
            inValue.Md5Passw = Md5Passw;
            return ((IOrionPro)(this)).GetLoginTokenAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ExtendTokenExpirationResponse> IOrionPro.ExtendTokenExpirationAsync(ExtendTokenExpirationRequest request)
        {
            return base.Channel.ExtendTokenExpirationAsync(request);
        }

        public System.Threading.Tasks.Task<ExtendTokenExpirationResponse> ExtendTokenExpirationAsync(string Token)
        {
            ExtendTokenExpirationRequest inValue = new ExtendTokenExpirationRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).ExtendTokenExpirationAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetItemsForLoginResponse> IOrionPro.GetItemsForLoginAsync(GetItemsForLoginRequest request)
        {
            return base.Channel.GetItemsForLoginAsync(request);
        }

        public System.Threading.Tasks.Task<GetItemsForLoginResponse> GetItemsForLoginAsync(string Token, string Login, TItem[] Items)
        {
            GetItemsForLoginRequest inValue = new GetItemsForLoginRequest();
            inValue.Token = Token;
            inValue.Login = Login;
            inValue.Items = Items;
            return ((IOrionPro)(this)).GetItemsForLoginAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetItemsStatesResponse> IOrionPro.GetItemsStatesAsync(GetItemsStatesRequest request)
        {
            return base.Channel.GetItemsStatesAsync(request);
        }

        public System.Threading.Tasks.Task<GetItemsStatesResponse> GetItemsStatesAsync(string Token, TItem[] Items)
        {
            GetItemsStatesRequest inValue = new GetItemsStatesRequest();
            inValue.Token = Token;
            inValue.Items = Items;
            return ((IOrionPro)(this)).GetItemsStatesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ControlItemsResponse> IOrionPro.ControlItemsAsync(ControlItemsRequest request)
        {
            return base.Channel.ControlItemsAsync(request);
        }

        public System.Threading.Tasks.Task<ControlItemsResponse> ControlItemsAsync(string Token, TItem[] Items, int Command, int Action, int PersonId, int PasswordId)
        {
            ControlItemsRequest inValue = new ControlItemsRequest();
            inValue.Token = Token;
            inValue.Items = Items;
            inValue.Command = Command;
            inValue.Action = Action;
            inValue.PersonId = PersonId;
            inValue.PasswordId = PasswordId;
            return ((IOrionPro)(this)).ControlItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetADCValuesResponse> IOrionPro.GetADCValuesAsync(GetADCValuesRequest request)
        {
            return base.Channel.GetADCValuesAsync(request);
        }

        public System.Threading.Tasks.Task<GetADCValuesResponse> GetADCValuesAsync(System.DateTime BeginTime, System.DateTime EndTime, TItem[] Items, string Token)
        {
            GetADCValuesRequest inValue = new GetADCValuesRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Items = Items;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetADCValuesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetScriptsResponse> IOrionPro.GetScriptsAsync(GetScriptsRequest request)
        {
            return base.Channel.GetScriptsAsync(request);
        }

        public System.Threading.Tasks.Task<GetScriptsResponse> GetScriptsAsync(string Token)
        {
            GetScriptsRequest inValue = new GetScriptsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetScriptsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReaderItemsResponse> IOrionPro.GetReaderItemsAsync(GetReaderItemsRequest request)
        {
            return base.Channel.GetReaderItemsAsync(request);
        }

        public System.Threading.Tasks.Task<GetReaderItemsResponse> GetReaderItemsAsync(int ReaderId, int Offset, int Count, string Token)
        {
            GetReaderItemsRequest inValue = new GetReaderItemsRequest();
            inValue.ReaderId = ReaderId;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetReaderItemsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReaderItemsCountResponse> IOrionPro.GetReaderItemsCountAsync(GetReaderItemsCountRequest request)
        {
            return base.Channel.GetReaderItemsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetReaderItemsCountResponse> GetReaderItemsCountAsync(int ReaderId, string Token)
        {
            GetReaderItemsCountRequest inValue = new GetReaderItemsCountRequest();
            inValue.ReaderId = ReaderId;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetReaderItemsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddReaderItemResponse> IOrionPro.AddReaderItemAsync(AddReaderItemRequest request)
        {
            return base.Channel.AddReaderItemAsync(request);
        }

        public System.Threading.Tasks.Task<AddReaderItemResponse> AddReaderItemAsync(TReaderItem ReaderItem, string Token)
        {
            AddReaderItemRequest inValue = new AddReaderItemRequest();
            inValue.ReaderItem = ReaderItem;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddReaderItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteReaderItemResponse> IOrionPro.DeleteReaderItemAsync(DeleteReaderItemRequest request)
        {
            return base.Channel.DeleteReaderItemAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteReaderItemResponse> DeleteReaderItemAsync(TReaderItem ReaderItem, string Token)
        {
            DeleteReaderItemRequest inValue = new DeleteReaderItemRequest();
            inValue.ReaderItem = ReaderItem;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteReaderItemAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRecognitionChannelsResponse> IOrionPro.GetRecognitionChannelsAsync(GetRecognitionChannelsRequest request)
        {
            return base.Channel.GetRecognitionChannelsAsync(request);
        }

        public System.Threading.Tasks.Task<GetRecognitionChannelsResponse> GetRecognitionChannelsAsync(int Offset, int Count, string Token)
        {
            GetRecognitionChannelsRequest inValue = new GetRecognitionChannelsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetRecognitionChannelsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRecognitionChannelsCountResponse> IOrionPro.GetRecognitionChannelsCountAsync(GetRecognitionChannelsCountRequest request)
        {
            return base.Channel.GetRecognitionChannelsCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetRecognitionChannelsCountResponse> GetRecognitionChannelsCountAsync(string Token)
        {
            GetRecognitionChannelsCountRequest inValue = new GetRecognitionChannelsCountRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetRecognitionChannelsCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRecognitionChannelByIdResponse> IOrionPro.GetRecognitionChannelByIdAsync(GetRecognitionChannelByIdRequest request)
        {
            return base.Channel.GetRecognitionChannelByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetRecognitionChannelByIdResponse> GetRecognitionChannelByIdAsync(int Id, string Token)
        {
            GetRecognitionChannelByIdRequest inValue = new GetRecognitionChannelByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetRecognitionChannelByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAbsenceReasonTypesResponse> IOrionPro.GetAbsenceReasonTypesAsync(GetAbsenceReasonTypesRequest request)
        {
            return base.Channel.GetAbsenceReasonTypesAsync(request);
        }

        public System.Threading.Tasks.Task<GetAbsenceReasonTypesResponse> GetAbsenceReasonTypesAsync(string Token)
        {
            GetAbsenceReasonTypesRequest inValue = new GetAbsenceReasonTypesRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAbsenceReasonTypesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAbsenceReasonTypeByIdResponse> IOrionPro.GetAbsenceReasonTypeByIdAsync(GetAbsenceReasonTypeByIdRequest request)
        {
            return base.Channel.GetAbsenceReasonTypeByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetAbsenceReasonTypeByIdResponse> GetAbsenceReasonTypeByIdAsync(int Id, string Token)
        {
            GetAbsenceReasonTypeByIdRequest inValue = new GetAbsenceReasonTypeByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAbsenceReasonTypeByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAbsenceReasonTypeResponse> IOrionPro.AddAbsenceReasonTypeAsync(AddAbsenceReasonTypeRequest request)
        {
            return base.Channel.AddAbsenceReasonTypeAsync(request);
        }

        public System.Threading.Tasks.Task<AddAbsenceReasonTypeResponse> AddAbsenceReasonTypeAsync(TAbsenceReasonType AbsenceReasonType, string Token)
        {
            AddAbsenceReasonTypeRequest inValue = new AddAbsenceReasonTypeRequest();
            inValue.AbsenceReasonType = AbsenceReasonType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddAbsenceReasonTypeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteAbsenceReasonTypeResponse> IOrionPro.DeleteAbsenceReasonTypeAsync(DeleteAbsenceReasonTypeRequest request)
        {
            return base.Channel.DeleteAbsenceReasonTypeAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteAbsenceReasonTypeResponse> DeleteAbsenceReasonTypeAsync(TAbsenceReasonType AbsenceReasonType, string Token)
        {
            DeleteAbsenceReasonTypeRequest inValue = new DeleteAbsenceReasonTypeRequest();
            inValue.AbsenceReasonType = AbsenceReasonType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteAbsenceReasonTypeAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAbsenceReasonsResponse> IOrionPro.GetAbsenceReasonsAsync(GetAbsenceReasonsRequest request)
        {
            return base.Channel.GetAbsenceReasonsAsync(request);
        }

        public System.Threading.Tasks.Task<GetAbsenceReasonsResponse> GetAbsenceReasonsAsync(TPersonData Person, string Token)
        {
            GetAbsenceReasonsRequest inValue = new GetAbsenceReasonsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetAbsenceReasonsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAbsenceReasonResponse> IOrionPro.AddAbsenceReasonAsync(AddAbsenceReasonRequest request)
        {
            return base.Channel.AddAbsenceReasonAsync(request);
        }

        public System.Threading.Tasks.Task<AddAbsenceReasonResponse> AddAbsenceReasonAsync(TAbsenceReason AbsenceReason, string Token)
        {
            AddAbsenceReasonRequest inValue = new AddAbsenceReasonRequest();
            inValue.AbsenceReason = AbsenceReason;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddAbsenceReasonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteAbsenceReasonResponse> IOrionPro.DeleteAbsenceReasonAsync(DeleteAbsenceReasonRequest request)
        {
            return base.Channel.DeleteAbsenceReasonAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteAbsenceReasonResponse> DeleteAbsenceReasonAsync(TAbsenceReason AbsenceReason, string Token)
        {
            DeleteAbsenceReasonRequest inValue = new DeleteAbsenceReasonRequest();
            inValue.AbsenceReason = AbsenceReason;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteAbsenceReasonAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddExternalEventResponse> IOrionPro.AddExternalEventAsync(AddExternalEventRequest request)
        {
            return base.Channel.AddExternalEventAsync(request);
        }

        public System.Threading.Tasks.Task<AddExternalEventResponse> AddExternalEventAsync(TExternalEvent ExternalEvent, string Token)
        {
            AddExternalEventRequest inValue = new AddExternalEventRequest();
            inValue.ExternalEvent = ExternalEvent;
            inValue.Token = Token;
            return ((IOrionPro)(this)).AddExternalEventAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRemoteControlCategoriesResponse> IOrionPro.GetRemoteControlCategoriesAsync(GetRemoteControlCategoriesRequest request)
        {
            return base.Channel.GetRemoteControlCategoriesAsync(request);
        }

        public System.Threading.Tasks.Task<GetRemoteControlCategoriesResponse> GetRemoteControlCategoriesAsync(string Token)
        {
            GetRemoteControlCategoriesRequest inValue = new GetRemoteControlCategoriesRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetRemoteControlCategoriesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBioPrintFromReaderResponse> IOrionPro.GetBioPrintFromReaderAsync(GetBioPrintFromReaderRequest request)
        {
            return base.Channel.GetBioPrintFromReaderAsync(request);
        }

        public System.Threading.Tasks.Task<GetBioPrintFromReaderResponse> GetBioPrintFromReaderAsync(int DeviceId, string PrintType, string Token)
        {
            GetBioPrintFromReaderRequest inValue = new GetBioPrintFromReaderRequest();
            inValue.DeviceId = DeviceId;
            inValue.PrintType = PrintType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetBioPrintFromReaderAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelBioPrintReadingResponse> IOrionPro.CancelBioPrintReadingAsync(CancelBioPrintReadingRequest request)
        {
            return base.Channel.CancelBioPrintReadingAsync(request);
        }

        public System.Threading.Tasks.Task<CancelBioPrintReadingResponse> CancelBioPrintReadingAsync(int DeviceId, string PrintType, string Token)
        {
            CancelBioPrintReadingRequest inValue = new CancelBioPrintReadingRequest();
            inValue.DeviceId = DeviceId;
            inValue.PrintType = PrintType;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CancelBioPrintReadingAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRoomsResponse> IOrionPro.GetRoomsAsync(GetRoomsRequest request)
        {
            return base.Channel.GetRoomsAsync(request);
        }

        public System.Threading.Tasks.Task<GetRoomsResponse> GetRoomsAsync(string Token)
        {
            GetRoomsRequest inValue = new GetRoomsRequest();
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetRoomsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRoomByIdResponse> IOrionPro.GetRoomByIdAsync(GetRoomByIdRequest request)
        {
            return base.Channel.GetRoomByIdAsync(request);
        }

        public System.Threading.Tasks.Task<GetRoomByIdResponse> GetRoomByIdAsync(int Id, string Token)
        {
            GetRoomByIdRequest inValue = new GetRoomByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return ((IOrionPro)(this)).GetRoomByIdAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchRoomResponse> IOrionPro.SearchRoomAsync(SearchRoomRequest request)
        {
            return base.Channel.SearchRoomAsync(request);
        }

        public System.Threading.Tasks.Task<SearchRoomResponse> SearchRoomAsync(string Name, string Token)
        {
            SearchRoomRequest inValue = new SearchRoomRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return ((IOrionPro)(this)).SearchRoomAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateRoomResponse> IOrionPro.CreateRoomAsync(CreateRoomRequest request)
        {
            return base.Channel.CreateRoomAsync(request);
        }

        public System.Threading.Tasks.Task<CreateRoomResponse> CreateRoomAsync(TRoom Room, string Token)
        {
            CreateRoomRequest inValue = new CreateRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return ((IOrionPro)(this)).CreateRoomAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateRoomResponse> IOrionPro.UpdateRoomAsync(UpdateRoomRequest request)
        {
            return base.Channel.UpdateRoomAsync(request);
        }

        public System.Threading.Tasks.Task<UpdateRoomResponse> UpdateRoomAsync(TRoom Room, string Token)
        {
            UpdateRoomRequest inValue = new UpdateRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return ((IOrionPro)(this)).UpdateRoomAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteRoomResponse> IOrionPro.DeleteRoomAsync(DeleteRoomRequest request)
        {
            return base.Channel.DeleteRoomAsync(request);
        }

        public System.Threading.Tasks.Task<DeleteRoomResponse> DeleteRoomAsync(TRoom Room, string Token)
        {
            DeleteRoomRequest inValue = new DeleteRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return ((IOrionPro)(this)).DeleteRoomAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.IOrionProPort))
            {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }

        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration)
        {
            if ((endpointConfiguration == EndpointConfiguration.IOrionProPort))
            {
                return new System.ServiceModel.EndpointAddress("http://127.0.0.1:8090/soap/IOrionPro");
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return OrionProClient.GetBindingForEndpoint(EndpointConfiguration.IOrionProPort);
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return OrionProClient.GetEndpointAddress(EndpointConfiguration.IOrionProPort);
        }

        public enum EndpointConfiguration
        {

            IOrionProPort,
        }
    }
}
