using dralaria.driver.bolid.module.api;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.utils;
using AutoMapper;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace dralaria.driver.bolid.module.api.v2_0_0_3088 {
    /// <summary>
    /// OrionProClient.
    /// </summary>
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [DebuggerStepThroughAttribute()]
    internal class OrionProClient : System.ServiceModel.ClientBase<IOrionPro>, IOrionPro, IOrionApi, System.IDisposable
    {
        public const string VERSION = "2.0.0";
        private readonly IMapper _mapper;

        public string Version
        {
            get { return VERSION; }
        }
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="OrionProClient"/>.
        /// </summary>
        public OrionProClient() : 
                base(OrionProClient.GetDefaultBinding(), OrionProClient.GetDefaultEndpointAddress())
        {
            this.Endpoint.Name = EndpointConfiguration.IOrionProPort.ToString();
        }
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="OrionProClient"/>.
        /// </summary>
        public OrionProClient(OrionProClient.EndpointConfiguration endpointConfiguration) : 
                base(OrionProClient.GetBindingForEndpoint(endpointConfiguration), OrionProClient.GetEndpointAddress(endpointConfiguration))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="OrionProClient"/>.
        /// </summary>
        public OrionProClient(OrionProClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(OrionProClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress))
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="OrionProClient"/>.
        /// </summary>
        public OrionProClient(OrionProClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(OrionProClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress)
        {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="OrionProClient"/>.
        /// </summary>
        public OrionProClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public OrionProClient(IMapper mapper, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress endpoint) : base(binding, endpoint)
        {
			_mapper = mapper;
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetReplServiceResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetReplServiceAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetReplServiceRequest request)
        {
            return base.Channel.GetReplServiceAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetReplServiceResponse> GetReplServiceAsync()
        {
            v2_0_0_3088.GetReplServiceRequest inValue = new v2_0_0_3088.GetReplServiceRequest();
            return  ((IOrionPro)(this)).GetReplServiceAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает информацию о статусе объекта репликации.
		/// </summary>
		/// <param name="token">ICancellationToken - токен отмены.</param>
		/// <returns>IApiResult - результат выполнения.</returns>
		public virtual async System.Threading.Tasks.Task<IApiResult> GetReplServiceAsync(System.Threading.CancellationToken token)
		{
			var request = await this.GetReplServiceAsync();
			return ApiExtensions.GetApiResult<bool>(request.@return, request.@return, new models.TServiceError());
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetServiceInfoResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetServiceInfoAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetServiceInfoRequest request)
        {
            return this.Channel.GetServiceInfoAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetServiceInfoResponse> GetServiceInfoAsync()
        {
            v2_0_0_3088.GetServiceInfoRequest inValue = new v2_0_0_3088.GetServiceInfoRequest();
            return  ((IOrionPro)(this)).GetServiceInfoAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает информацию о сервисе.
		/// </summary>
		/// <param name="token">ICancellationToken - токен отмены.</param>
		/// <returns>IApiResult - результат выполнения.</returns>
		public virtual async System.Threading.Tasks.Task<IApiResult<models.TServiceInfo>> GetServiceInfoAsync(System.Threading.CancellationToken token)
		{
			var request = await this.GetServiceInfoAsync();
			return ApiExtensions.GetApiResult<models.TServiceInfo>(request.@return.Success, _mapper.Map<models.TServiceInfo>(request.@return.OperationResult), _mapper.Map<models.TServiceError>(request.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAdditionalTypesForItemTypeResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAdditionalTypesForItemTypeAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAdditionalTypesForItemTypeRequest request)
        {
            return base.Channel.GetAdditionalTypesForItemTypeAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAdditionalTypesForItemTypeResponse> GetAdditionalTypesForItemTypeAsync(string ItemType, string Token)
        {
            v2_0_0_3088.GetAdditionalTypesForItemTypeRequest inValue = new v2_0_0_3088.GetAdditionalTypesForItemTypeRequest();
            inValue.ItemType = ItemType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAdditionalTypesForItemTypeAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventTypesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventTypesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventTypesRequest request)
        {
            return base.Channel.GetEventTypesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventTypesResponse> GetEventTypesAsync(string Token)
        {
            v2_0_0_3088.GetEventTypesRequest inValue = new v2_0_0_3088.GetEventTypesRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventTypesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventTypesForItemTypeResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventTypesForItemTypeAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventTypesForItemTypeRequest request)
        {
            return base.Channel.GetEventTypesForItemTypeAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventTypesForItemTypeResponse> GetEventTypesForItemTypeAsync(string ItemType, int AdditionalType, string Token)
        {
            v2_0_0_3088.GetEventTypesForItemTypeRequest inValue = new v2_0_0_3088.GetEventTypesForItemTypeRequest();
            inValue.ItemType = ItemType;
            inValue.AdditionalType = AdditionalType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventTypesForItemTypeAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsRequest request)
        {
            return base.Channel.GetEventsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventsResponse> GetEventsAsync(System.DateTime BeginTime, System.DateTime EndTime, v2_0_0_3088.TEventType[] EventTypes, int Offset, int Count, v2_0_0_3088.TPersonData[] Persons, v2_0_0_3088.TEntryPoint[] EntryPoints, v2_0_0_3088.TSection[] Sections, v2_0_0_3088.TSectionsGroup[] SectionsGroups, string Token)
        {
            v2_0_0_3088.GetEventsRequest inValue = new v2_0_0_3088.GetEventsRequest();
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
            return  ((IOrionPro)(this)).GetEventsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список событий за период.
		/// </summary>
		/// <param name="token">ICancellationToken - токен отмены.</param>
		/// <returns>IApiResult - результат выполнения.</returns>
		public async System.Threading.Tasks.Task<IApiResult<models.TEvent[]>> GetEventsAsync(models.GetEventsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetEventsAsync(request.BeginTime, request.EndTime, _mapper.Map<v2_0_0_3088.TEventType[]>(request.EventTypes), request.Offset, request.Count, _mapper.Map<v2_0_0_3088.TPersonData[]>(request.Persons), _mapper.Map<v2_0_0_3088.TEntryPoint[]>(request.EntryPoints), _mapper.Map<v2_0_0_3088.TSection[]>(request.Sections), _mapper.Map<v2_0_0_3088.TSectionsGroup[]>(request.SectionsGroups), request.Token);
			return ApiExtensions.GetApiResult<models.TEvent[]>(result.@return.Success, _mapper.Map<models.TEvent[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsFromIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventsFromIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsFromIdRequest request)
        {
            return base.Channel.GetEventsFromIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventsFromIdResponse> GetEventsFromIdAsync(int Id, v2_0_0_3088.TEventType[] EventTypes, v2_0_0_3088.TPersonData[] Persons, v2_0_0_3088.TEntryPoint[] EntryPoints, v2_0_0_3088.TSection[] Sections, v2_0_0_3088.TSectionsGroup[] SectionsGroups, string Token)
        {
            v2_0_0_3088.GetEventsFromIdRequest inValue = new v2_0_0_3088.GetEventsFromIdRequest();
            inValue.Id = Id;
            inValue.EventTypes = EventTypes;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventsFromIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsCountRequest request)
        {
            return base.Channel.GetEventsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventsCountResponse> GetEventsCountAsync(System.DateTime BeginTime, System.DateTime EndTime, v2_0_0_3088.TEventType[] EventTypes, v2_0_0_3088.TPersonData[] Persons, v2_0_0_3088.TEntryPoint[] EntryPoints, v2_0_0_3088.TSection[] Sections, v2_0_0_3088.TSectionsGroup[] SectionsGroups, string Token)
        {
            v2_0_0_3088.GetEventsCountRequest inValue = new v2_0_0_3088.GetEventsCountRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.EventTypes = EventTypes;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество событий за период.
		/// </summary>
		/// <param name="token">ICancellationToken - токен отмены.</param>
		/// <returns>IApiResult - результат выполнения.</returns>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetEventsCountAsync(models.GetEventsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetEventsCountAsync(request.BeginTime, request.EndTime, _mapper.Map<v2_0_0_3088.TEventType[]>(request.EventTypes), _mapper.Map<v2_0_0_3088.TPersonData[]>(request.Persons), _mapper.Map<v2_0_0_3088.TEntryPoint[]>(request.EntryPoints), _mapper.Map<v2_0_0_3088.TSection[]>(request.Sections), _mapper.Map<v2_0_0_3088.TSectionsGroup[]>(request.SectionsGroups), request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SubscribeEventsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SubscribeEventsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SubscribeEventsRequest request)
        {
            return base.Channel.SubscribeEventsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SubscribeEventsResponse> SubscribeEventsAsync(string CallBackUrl, string JSONRPCMethodName, v2_0_0_3088.TEventType[] EventTypes, v2_0_0_3088.TPersonData[] Persons, v2_0_0_3088.TEntryPoint[] EntryPoints, v2_0_0_3088.TSection[] Sections, v2_0_0_3088.TSectionsGroup[] SectionsGroups, string Token)
        {
            v2_0_0_3088.SubscribeEventsRequest inValue = new v2_0_0_3088.SubscribeEventsRequest();
            inValue.CallBackUrl = CallBackUrl;
            inValue.JSONRPCMethodName = JSONRPCMethodName;
            inValue.EventTypes = EventTypes;
            inValue.Persons = Persons;
            inValue.EntryPoints = EntryPoints;
            inValue.Sections = Sections;
            inValue.SectionsGroups = SectionsGroups;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SubscribeEventsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CheckEventSubscriptionResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CheckEventSubscriptionAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CheckEventSubscriptionRequest request)
        {
            return base.Channel.CheckEventSubscriptionAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CheckEventSubscriptionResponse> CheckEventSubscriptionAsync(string SubscriberToken, string Token)
        {
            v2_0_0_3088.CheckEventSubscriptionRequest inValue = new v2_0_0_3088.CheckEventSubscriptionRequest();
            inValue.SubscriberToken = SubscriberToken;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CheckEventSubscriptionAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UnsubscribeEventsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UnsubscribeEventsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UnsubscribeEventsRequest request)
        {
            return base.Channel.UnsubscribeEventsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UnsubscribeEventsResponse> UnsubscribeEventsAsync(string SubscriberToken, string Token)
        {
            v2_0_0_3088.UnsubscribeEventsRequest inValue = new v2_0_0_3088.UnsubscribeEventsRequest();
            inValue.SubscriberToken = SubscriberToken;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UnsubscribeEventsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SubscribeStatesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SubscribeStatesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SubscribeStatesRequest request)
        {
            return base.Channel.SubscribeStatesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SubscribeStatesResponse> SubscribeStatesAsync(string CallBackUrl, string JSONRPCMethodName, v2_0_0_3088.TItem[] Items, string Token)
        {
            v2_0_0_3088.SubscribeStatesRequest inValue = new v2_0_0_3088.SubscribeStatesRequest();
            inValue.CallBackUrl = CallBackUrl;
            inValue.JSONRPCMethodName = JSONRPCMethodName;
            inValue.Items = Items;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SubscribeStatesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CheckStatesSubscriptionResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CheckStatesSubscriptionAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CheckStatesSubscriptionRequest request)
        {
            return base.Channel.CheckStatesSubscriptionAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CheckStatesSubscriptionResponse> CheckStatesSubscriptionAsync(string SubscriberToken, string Token)
        {
            v2_0_0_3088.CheckStatesSubscriptionRequest inValue = new v2_0_0_3088.CheckStatesSubscriptionRequest();
            inValue.SubscriberToken = SubscriberToken;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CheckStatesSubscriptionAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UnsubscribeStatesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UnsubscribeStatesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UnsubscribeStatesRequest request)
        {
            return base.Channel.UnsubscribeStatesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UnsubscribeStatesResponse> UnsubscribeStatesAsync(string SubscriberToken, string Token)
        {
            v2_0_0_3088.UnsubscribeStatesRequest inValue = new v2_0_0_3088.UnsubscribeStatesRequest();
            inValue.SubscriberToken = SubscriberToken;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UnsubscribeStatesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessLevelsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAccessLevelsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessLevelsRequest request)
        {
            return base.Channel.GetAccessLevelsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAccessLevelsResponse> GetAccessLevelsAsync(int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetAccessLevelsRequest inValue = new v2_0_0_3088.GetAccessLevelsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAccessLevelsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список уровней доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TAccessLevel[]>> GetAccessLevelsAsync(models.GetAccessLevelsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetAccessLevelsAsync(request.Offset, request.Count, request.Token);
			return ApiExtensions.GetApiResult<models.TAccessLevel[]>(result.@return.Success, _mapper.Map<models.TAccessLevel[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessLevelByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAccessLevelByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessLevelByIdRequest request)
        {
            return base.Channel.GetAccessLevelByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAccessLevelByIdResponse> GetAccessLevelByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetAccessLevelByIdRequest inValue = new v2_0_0_3088.GetAccessLevelByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAccessLevelByIdAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает уровень доступа по идентификатору.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TAccessLevel>> GetAccessLevelByIdAsync(models.GetAccessLevelByIdRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetAccessLevelByIdAsync(request.Id, request.Token);
			return ApiExtensions.GetApiResult<models.TAccessLevel>(result.@return.Success, _mapper.Map<models.TAccessLevel>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessLevelsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAccessLevelsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessLevelsCountRequest request)
        {
            return base.Channel.GetAccessLevelsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAccessLevelsCountResponse> GetAccessLevelsCountAsync(string Token)
        {
            v2_0_0_3088.GetAccessLevelsCountRequest inValue = new v2_0_0_3088.GetAccessLevelsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAccessLevelsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество уровней доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetAccessLevelsCountAsync(models.GetAccessLevelsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetAccessLevelsCountAsync(request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessZonesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAccessZonesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAccessZonesRequest request)
        {
            return base.Channel.GetAccessZonesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAccessZonesResponse> GetAccessZonesAsync(string Token)
        {
            v2_0_0_3088.GetAccessZonesRequest inValue = new v2_0_0_3088.GetAccessZonesRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAccessZonesAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список зон доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TAccessZone[]>> GetAccessZonesAsync(models.GetAccessZonesRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetAccessZonesAsync(request.Token);
			return ApiExtensions.GetApiResult<models.TAccessZone[]>(result.@return.Success, _mapper.Map<models.TAccessZone[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEntryPointsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEntryPointsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEntryPointsRequest request)
        {
            return base.Channel.GetEntryPointsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEntryPointsResponse> GetEntryPointsAsync(int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetEntryPointsRequest inValue = new v2_0_0_3088.GetEntryPointsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEntryPointsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список точек доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TEntryPoint[]>> GetEntryPointsAsync(models.GetEntryPointsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetEntryPointsAsync(request.Offset, request.Count, request.Token);
			return ApiExtensions.GetApiResult<models.TEntryPoint[]>(result.@return.Success, _mapper.Map<models.TEntryPoint[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEntryPointsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEntryPointsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEntryPointsCountRequest request)
        {
            return base.Channel.GetEntryPointsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEntryPointsCountResponse> GetEntryPointsCountAsync(string Token)
        {
            v2_0_0_3088.GetEntryPointsCountRequest inValue = new v2_0_0_3088.GetEntryPointsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEntryPointsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество точек доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetEntryPointsCountAsync(models.GetEntryPointsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetEntryPointsCountAsync(request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEntryPointByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEntryPointByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEntryPointByIdRequest request)
        {
            return base.Channel.GetEntryPointByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEntryPointByIdResponse> GetEntryPointByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetEntryPointByIdRequest inValue = new v2_0_0_3088.GetEntryPointByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEntryPointByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsRequest request)
        {
            return base.Channel.GetPersonsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonsResponse> GetPersonsAsync(bool WithoutPhoto, int Offset, int Count, string[] Filter, bool IsEmployees, bool IsVisitors, string Token)
        {
            v2_0_0_3088.GetPersonsRequest inValue = new v2_0_0_3088.GetPersonsRequest();
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Filter = Filter;
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список персон.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TPersonData[]>> GetPersonsAsync(models.GetPersonsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetPersonsAsync(request.WithoutPhoto, request.Offset, request.Count, request.Filter, request.IsEmployees, request.IsVisitors, request.Token);
			return ApiExtensions.GetApiResult<models.TPersonData[]>(result.@return.Success, _mapper.Map<models.TPersonData[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SearchPersonsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SearchPersonsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SearchPersonsRequest request)
        {
            return base.Channel.SearchPersonsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SearchPersonsResponse> SearchPersonsAsync(string[][] Filters, bool WithoutPhoto, string Token)
        {
            v2_0_0_3088.SearchPersonsRequest inValue = new v2_0_0_3088.SearchPersonsRequest();
            inValue.Filters = Filters;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SearchPersonsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsCountRequest request)
        {
            return base.Channel.GetPersonsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonsCountResponse> GetPersonsCountAsync(string[] Filter, bool IsEmployees, bool IsVisitors, string Token)
        {
            v2_0_0_3088.GetPersonsCountRequest inValue = new v2_0_0_3088.GetPersonsCountRequest();
            inValue.Filter = Filter;
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество персон.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetPersonsCountAsync(models.GetPersonsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetPersonsCountAsync(request.Filter, request.IsEmployees, request.IsVisitors, request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsForEntryPointResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonsForEntryPointAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsForEntryPointRequest request)
        {
            return base.Channel.GetPersonsForEntryPointAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonsForEntryPointResponse> GetPersonsForEntryPointAsync(v2_0_0_3088.TEntryPoint EntryPoint, string Token)
        {
            v2_0_0_3088.GetPersonsForEntryPointRequest inValue = new v2_0_0_3088.GetPersonsForEntryPointRequest();
            inValue.EntryPoint = EntryPoint;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonsForEntryPointAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByIdRequest request)
        {
            return base.Channel.GetPersonByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonByIdResponse> GetPersonByIdAsync(int Id, bool WithoutPhoto, string Token)
        {
            v2_0_0_3088.GetPersonByIdRequest inValue = new v2_0_0_3088.GetPersonByIdRequest();
            inValue.Id = Id;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonByIdAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает персону по идентификатору.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TPersonData>> GetPersonByIdAsync(models.GetPersonByIdRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetPersonByIdAsync(request.Id, request.WithoutPhoto, request.Token);
			return ApiExtensions.GetApiResult<models.TPersonData>(result.@return.Success, _mapper.Map<models.TPersonData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByExternalIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonByExternalIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByExternalIdRequest request)
        {
            return base.Channel.GetPersonByExternalIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonByExternalIdResponse> GetPersonByExternalIdAsync(string ExternalId, bool WithoutPhoto, string Token)
        {
            v2_0_0_3088.GetPersonByExternalIdRequest inValue = new v2_0_0_3088.GetPersonByExternalIdRequest();
            inValue.ExternalId = ExternalId;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonByExternalIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByAdditionalExternalIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonByAdditionalExternalIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByAdditionalExternalIdRequest request)
        {
            return base.Channel.GetPersonByAdditionalExternalIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonByAdditionalExternalIdResponse> GetPersonByAdditionalExternalIdAsync(string AdditionalExternalId, bool WithoutPhoto, string Token)
        {
            v2_0_0_3088.GetPersonByAdditionalExternalIdRequest inValue = new v2_0_0_3088.GetPersonByAdditionalExternalIdRequest();
            inValue.AdditionalExternalId = AdditionalExternalId;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonByAdditionalExternalIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByTabNumberResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonByTabNumberAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByTabNumberRequest request)
        {
            return base.Channel.GetPersonByTabNumberAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonByTabNumberResponse> GetPersonByTabNumberAsync(string TabNum, bool WithoutPhoto, string Token)
        {
            v2_0_0_3088.GetPersonByTabNumberRequest inValue = new v2_0_0_3088.GetPersonByTabNumberRequest();
            inValue.TabNum = TabNum;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonByTabNumberAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает персону по табельному номеру.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TPersonData>> GetPersonByTabNumberAsync(models.GetPersonByTabNumberRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetPersonByTabNumberAsync(request.TabNum, request.WithoutPhoto, request.Token);
			return ApiExtensions.GetApiResult<models.TPersonData>(result.@return.Success, _mapper.Map<models.TPersonData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddPersonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddPersonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddPersonRequest request)
        {
            return base.Channel.AddPersonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddPersonResponse> AddPersonAsync(v2_0_0_3088.TPersonData PersonData, string Token)
        {
            v2_0_0_3088.AddPersonRequest inValue = new v2_0_0_3088.AddPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddPersonAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно добавляет персону.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TPersonData>> AddPersonAsync(models.AddPersonRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.AddPersonAsync(_mapper.Map<v2_0_0_3088.TPersonData>(request.PersonData), request.Token);
			return ApiExtensions.GetApiResult<models.TPersonData>(result.@return.Success, _mapper.Map<models.TPersonData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdatePersonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdatePersonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdatePersonRequest request)
        {
            return base.Channel.UpdatePersonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdatePersonResponse> UpdatePersonAsync(v2_0_0_3088.TPersonData PersonData, bool AllowClearPhoto, string Token)
        {
            v2_0_0_3088.UpdatePersonRequest inValue = new v2_0_0_3088.UpdatePersonRequest();
            inValue.PersonData = PersonData;
            inValue.AllowClearPhoto = AllowClearPhoto;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdatePersonAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно обновляет данные персоны.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TPersonData>> UpdatePersonAsync(models.UpdatePersonRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.UpdatePersonAsync(_mapper.Map<v2_0_0_3088.TPersonData>(request.PersonData), true, request.Token);
			return ApiExtensions.GetApiResult<models.TPersonData>(result.@return.Success, _mapper.Map<models.TPersonData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonPassListResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonPassListAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonPassListRequest request)
        {
            return base.Channel.GetPersonPassListAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonPassListResponse> GetPersonPassListAsync(v2_0_0_3088.TPersonData PersonData, string Token)
        {
            v2_0_0_3088.GetPersonPassListRequest inValue = new v2_0_0_3088.GetPersonPassListRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonPassListAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByPassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonByPassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonByPassRequest request)
        {
            return base.Channel.GetPersonByPassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonByPassResponse> GetPersonByPassAsync(string CardNo, bool WithoutPhoto, int CodeType, string Token)
        {
            v2_0_0_3088.GetPersonByPassRequest inValue = new v2_0_0_3088.GetPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.WithoutPhoto = WithoutPhoto;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonByPassAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonPassListByPassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonPassListByPassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonPassListByPassRequest request)
        {
            return base.Channel.GetPersonPassListByPassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonPassListByPassResponse> GetPersonPassListByPassAsync(string CardNo, int CodeType, string Token)
        {
            v2_0_0_3088.GetPersonPassListByPassRequest inValue = new v2_0_0_3088.GetPersonPassListByPassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonPassListByPassAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.PutPassWithAccLevelsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.PutPassWithAccLevelsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.PutPassWithAccLevelsRequest request)
        {
            return base.Channel.PutPassWithAccLevelsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<PutPassWithAccLevelsResponse> PutPassWithAccLevelsAsync(string CardNo, v2_0_0_3088.TPersonData PersonData, v2_0_0_3088.TAccessLevel[] AccessLevels, System.DateTime DateBegin, System.DateTime DateEnd, string Token, int CodeType)
        {
            v2_0_0_3088.PutPassWithAccLevelsRequest inValue = new v2_0_0_3088.PutPassWithAccLevelsRequest();
            inValue.CardNo = CardNo;
            inValue.PersonData = PersonData;
            inValue.AccessLevels = AccessLevels;
            inValue.DateBegin = DateBegin;
            inValue.DateEnd = DateEnd;
            inValue.Token = Token;
            inValue.CodeType = CodeType;
            return  ((IOrionPro)(this)).PutPassWithAccLevelsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.PutPassWithEntryPointsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.PutPassWithEntryPointsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.PutPassWithEntryPointsRequest request)
        {
            return base.Channel.PutPassWithEntryPointsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<PutPassWithEntryPointsResponse> PutPassWithEntryPointsAsync(string CardNo, v2_0_0_3088.TPersonData PersonData, v2_0_0_3088.TEntryPoint[] EntryPoints, v2_0_0_3088.TAccessZone[] AccessZones, System.DateTime DateBegin, System.DateTime DateEnd, System.DateTime TimeBegin, System.DateTime TimeEnd, int AccessSaturday, int AccessSunday, int AccessHoliday, string Token)
        {
            v2_0_0_3088.PutPassWithEntryPointsRequest inValue = new v2_0_0_3088.PutPassWithEntryPointsRequest();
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
            return  ((IOrionPro)(this)).PutPassWithEntryPointsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.BlockPassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.BlockPassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.BlockPassRequest request)
        {
            return base.Channel.BlockPassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<BlockPassResponse> BlockPassAsync(string CardNo, bool Blocked, int CodeType, string Token)
        {
            v2_0_0_3088.BlockPassRequest inValue = new v2_0_0_3088.BlockPassRequest();
            inValue.CardNo = CardNo;
            inValue.Blocked = Blocked;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).BlockPassAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно блокирует или разблокирует пропуск.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string>> BlockPassAsync(models.BlockPassRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.BlockPassAsync(request.CardNo, request.Blocked, request.CodeType, request.Token);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.BlockPersonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.BlockPersonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.BlockPersonRequest request)
        {
            return base.Channel.BlockPersonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<BlockPersonResponse> BlockPersonAsync(v2_0_0_3088.TPersonData PersonData, bool Blocked, string Token)
        {
            v2_0_0_3088.BlockPersonRequest inValue = new v2_0_0_3088.BlockPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Blocked = Blocked;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).BlockPersonAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно блокирует или разблокирует персону.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string[]>> BlockPersonAsync(models.BlockPersonRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.BlockPersonAsync(_mapper.Map<v2_0_0_3088.TPersonData>(request.PersonData), request.Blocked, request.Token);
			return ApiExtensions.GetApiResult<string[]>(result.@return.Success, _mapper.Map<string[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeletePassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePassRequest request)
        {
            return base.Channel.DeletePassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeletePassResponse> DeletePassAsync(string CardNo, int CodeType, string Token)
        {
            v2_0_0_3088.DeletePassRequest inValue = new v2_0_0_3088.DeletePassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeletePassAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно удаляет пропуск.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string>> DeletePassAsync(models.DeletePassRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.DeletePassAsync(request.CardNo, request.CodeType, request.Token);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeletePersonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonRequest request)
        {
            return base.Channel.DeletePersonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeletePersonResponse> DeletePersonAsync(v2_0_0_3088.TPersonData PersonData, string Token)
        {
            v2_0_0_3088.DeletePersonRequest inValue = new v2_0_0_3088.DeletePersonRequest();
            inValue.PersonData = PersonData;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeletePersonAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно удаляет персону.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string[]>> DeletePersonAsync(models.DeletePersonRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.DeletePersonAsync(_mapper.Map<v2_0_0_3088.TPersonData>(request.PersonData), request.Token);
			return ApiExtensions.GetApiResult<string[]>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.StopPersonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.StopPersonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.StopPersonRequest request)
        {
            return base.Channel.StopPersonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<StopPersonResponse> StopPersonAsync(v2_0_0_3088.TPersonData PersonData, bool Stop, string Token)
        {
            v2_0_0_3088.StopPersonRequest inValue = new v2_0_0_3088.StopPersonRequest();
            inValue.PersonData = PersonData;
            inValue.Stop = Stop;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).StopPersonAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCompaniesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCompaniesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCompaniesRequest request)
        {
            return base.Channel.GetCompaniesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCompaniesResponse> GetCompaniesAsync(bool IsEmployees, bool IsVisitors, string Token)
        {
            v2_0_0_3088.GetCompaniesRequest inValue = new v2_0_0_3088.GetCompaniesRequest();
            inValue.IsEmployees = IsEmployees;
            inValue.IsVisitors = IsVisitors;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCompaniesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCompanyByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCompanyByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCompanyByIdRequest request)
        {
            return base.Channel.GetCompanyByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCompanyByIdResponse> GetCompanyByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetCompanyByIdRequest inValue = new v2_0_0_3088.GetCompanyByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCompanyByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SearchCompanyResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SearchCompanyAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SearchCompanyRequest request)
        {
            return base.Channel.SearchCompanyAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SearchCompanyResponse> SearchCompanyAsync(string Name, string Token)
        {
            v2_0_0_3088.SearchCompanyRequest inValue = new v2_0_0_3088.SearchCompanyRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SearchCompanyAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreateCompanyResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreateCompanyAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreateCompanyRequest request)
        {
            return base.Channel.CreateCompanyAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreateCompanyResponse> CreateCompanyAsync(v2_0_0_3088.TCompany Company, string Token)
        {
            v2_0_0_3088.CreateCompanyRequest inValue = new v2_0_0_3088.CreateCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreateCompanyAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateCompanyResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateCompanyAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateCompanyRequest request)
        {
            return base.Channel.UpdateCompanyAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateCompanyResponse> UpdateCompanyAsync(v2_0_0_3088.TCompany Company, string Token)
        {
            v2_0_0_3088.UpdateCompanyRequest inValue = new v2_0_0_3088.UpdateCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateCompanyAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteCompanyResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteCompanyAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteCompanyRequest request)
        {
            return base.Channel.DeleteCompanyAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteCompanyResponse> DeleteCompanyAsync(v2_0_0_3088.TCompany Company, string Token)
        {
            v2_0_0_3088.DeleteCompanyRequest inValue = new v2_0_0_3088.DeleteCompanyRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteCompanyAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDepartmentsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDepartmentsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDepartmentsRequest request)
        {
            return base.Channel.GetDepartmentsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDepartmentsResponse> GetDepartmentsAsync(string Token)
        {
            v2_0_0_3088.GetDepartmentsRequest inValue = new v2_0_0_3088.GetDepartmentsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDepartmentsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDepartmentByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDepartmentByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDepartmentByIdRequest request)
        {
            return base.Channel.GetDepartmentByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDepartmentByIdResponse> GetDepartmentByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetDepartmentByIdRequest inValue = new v2_0_0_3088.GetDepartmentByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDepartmentByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SearchDepartmentResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SearchDepartmentAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SearchDepartmentRequest request)
        {
            return base.Channel.SearchDepartmentAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SearchDepartmentResponse> SearchDepartmentAsync(string Name, string Token)
        {
            v2_0_0_3088.SearchDepartmentRequest inValue = new v2_0_0_3088.SearchDepartmentRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SearchDepartmentAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreateDepartmentResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreateDepartmentAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreateDepartmentRequest request)
        {
            return base.Channel.CreateDepartmentAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreateDepartmentResponse> CreateDepartmentAsync(v2_0_0_3088.TDepartment Department, string Token)
        {
            v2_0_0_3088.CreateDepartmentRequest inValue = new v2_0_0_3088.CreateDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreateDepartmentAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateDepartmentResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateDepartmentAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateDepartmentRequest request)
        {
            return base.Channel.UpdateDepartmentAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateDepartmentResponse> UpdateDepartmentAsync(v2_0_0_3088.TDepartment Department, string Token)
        {
            v2_0_0_3088.UpdateDepartmentRequest inValue = new v2_0_0_3088.UpdateDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateDepartmentAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteDepartmentResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteDepartmentAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteDepartmentRequest request)
        {
            return base.Channel.DeleteDepartmentAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteDepartmentResponse> DeleteDepartmentAsync(v2_0_0_3088.TDepartment Department, string Token)
        {
            v2_0_0_3088.DeleteDepartmentRequest inValue = new v2_0_0_3088.DeleteDepartmentRequest();
            inValue.Department = Department;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteDepartmentAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCompanyDepartmentsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCompanyDepartmentsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCompanyDepartmentsRequest request)
        {
            return base.Channel.GetCompanyDepartmentsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCompanyDepartmentsResponse> GetCompanyDepartmentsAsync(v2_0_0_3088.TCompany Company, string Token)
        {
            v2_0_0_3088.GetCompanyDepartmentsRequest inValue = new v2_0_0_3088.GetCompanyDepartmentsRequest();
            inValue.Company = Company;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCompanyDepartmentsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPositionsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPositionsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPositionsRequest request)
        {
            return base.Channel.GetPositionsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPositionsResponse> GetPositionsAsync(string Token)
        {
            v2_0_0_3088.GetPositionsRequest inValue = new v2_0_0_3088.GetPositionsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPositionsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPositionByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPositionByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPositionByIdRequest request)
        {
            return base.Channel.GetPositionByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPositionByIdResponse> GetPositionByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetPositionByIdRequest inValue = new v2_0_0_3088.GetPositionByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPositionByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SearchPositionResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SearchPositionAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SearchPositionRequest request)
        {
            return base.Channel.SearchPositionAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SearchPositionResponse> SearchPositionAsync(string Name, string Token)
        {
            v2_0_0_3088.SearchPositionRequest inValue = new v2_0_0_3088.SearchPositionRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SearchPositionAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreatePositionResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreatePositionAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreatePositionRequest request)
        {
            return base.Channel.CreatePositionAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreatePositionResponse> CreatePositionAsync(v2_0_0_3088.TPosition Position, string Token)
        {
            v2_0_0_3088.CreatePositionRequest inValue = new v2_0_0_3088.CreatePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreatePositionAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdatePositionResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdatePositionAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdatePositionRequest request)
        {
            return base.Channel.UpdatePositionAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdatePositionResponse> UpdatePositionAsync(v2_0_0_3088.TPosition Position, string Token)
        {
            v2_0_0_3088.UpdatePositionRequest inValue = new v2_0_0_3088.UpdatePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdatePositionAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePositionResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeletePositionAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePositionRequest request)
        {
            return base.Channel.DeletePositionAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeletePositionResponse> DeletePositionAsync(v2_0_0_3088.TPosition Position, string Token)
        {
            v2_0_0_3088.DeletePositionRequest inValue = new v2_0_0_3088.DeletePositionRequest();
            inValue.Position = Position;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeletePositionAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SearchExitGroupResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SearchExitGroupAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SearchExitGroupRequest request)
        {
            return base.Channel.SearchExitGroupAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SearchExitGroupResponse> SearchExitGroupAsync(string Name, string Token)
        {
            v2_0_0_3088.SearchExitGroupRequest inValue = new v2_0_0_3088.SearchExitGroupRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SearchExitGroupAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreateExitGroupResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreateExitGroupAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreateExitGroupRequest request)
        {
            return base.Channel.CreateExitGroupAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreateExitGroupResponse> CreateExitGroupAsync(v2_0_0_3088.TExitGroup ExitGroup, string Token)
        {
            v2_0_0_3088.CreateExitGroupRequest inValue = new v2_0_0_3088.CreateExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreateExitGroupAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateExitGroupResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateExitGroupAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateExitGroupRequest request)
        {
            return base.Channel.UpdateExitGroupAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateExitGroupResponse> UpdateExitGroupAsync(v2_0_0_3088.TExitGroup ExitGroup, string Token)
        {
            v2_0_0_3088.UpdateExitGroupRequest inValue = new v2_0_0_3088.UpdateExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateExitGroupAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteExitGroupResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteExitGroupAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteExitGroupRequest request)
        {
            return base.Channel.DeleteExitGroupAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteExitGroupResponse> DeleteExitGroupAsync(v2_0_0_3088.TExitGroup ExitGroup, string Token)
        {
            v2_0_0_3088.DeleteExitGroupRequest inValue = new v2_0_0_3088.DeleteExitGroupRequest();
            inValue.ExitGroup = ExitGroup;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteExitGroupAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetExitGroupsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetExitGroupsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetExitGroupsRequest request)
        {
            return base.Channel.GetExitGroupsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetExitGroupsResponse> GetExitGroupsAsync(string Token)
        {
            v2_0_0_3088.GetExitGroupsRequest inValue = new v2_0_0_3088.GetExitGroupsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetExitGroupsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetExitGroupByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetExitGroupByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetExitGroupByIdRequest request)
        {
            return base.Channel.GetExitGroupByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetExitGroupByIdResponse> GetExitGroupByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetExitGroupByIdRequest inValue = new v2_0_0_3088.GetExitGroupByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetExitGroupByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonByPassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeletePersonByPassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonByPassRequest request)
        {
            return base.Channel.DeletePersonByPassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeletePersonByPassResponse> DeletePersonByPassAsync(string CardNo, int CodeType, string Token)
        {
            v2_0_0_3088.DeletePersonByPassRequest inValue = new v2_0_0_3088.DeletePersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeletePersonByPassAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.StopPersonByPassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.StopPersonByPassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.StopPersonByPassRequest request)
        {
            return base.Channel.StopPersonByPassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<StopPersonByPassResponse> StopPersonByPassAsync(string CardNo, bool Stop, int CodeType, string Token)
        {
            v2_0_0_3088.StopPersonByPassRequest inValue = new v2_0_0_3088.StopPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.Stop = Stop;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).StopPersonByPassAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.BlockPersonByPassResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.BlockPersonByPassAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.BlockPersonByPassRequest request)
        {
            return base.Channel.BlockPersonByPassAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<BlockPersonByPassResponse> BlockPersonByPassAsync(string CardNo, bool Blocked, int CodeType, string Token)
        {
            v2_0_0_3088.BlockPersonByPassRequest inValue = new v2_0_0_3088.BlockPersonByPassRequest();
            inValue.CardNo = CardNo;
            inValue.Blocked = Blocked;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).BlockPersonByPassAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreateTimeWindowResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreateTimeWindowAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreateTimeWindowRequest request)
        {
            return base.Channel.CreateTimeWindowAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreateTimeWindowResponse> CreateTimeWindowAsync(v2_0_0_3088.TTimeWindow TimeWindow, string Token)
        {
            v2_0_0_3088.CreateTimeWindowRequest inValue = new v2_0_0_3088.CreateTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreateTimeWindowAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно создаёт временное окно.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TTimeWindow>> CreateTimeWindowAsync(models.CreateTimeWindowRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.CreateTimeWindowAsync(_mapper.Map<v2_0_0_3088.TTimeWindow>(request.TimeWindow), request.Token);
			return ApiExtensions.GetApiResult<models.TTimeWindow>(result.@return.Success, _mapper.Map<models.TTimeWindow>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteTimeWindowResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteTimeWindowAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteTimeWindowRequest request)
        {
            return base.Channel.DeleteTimeWindowAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteTimeWindowResponse> DeleteTimeWindowAsync(v2_0_0_3088.TTimeWindow TimeWindow, string Token)
        {
            v2_0_0_3088.DeleteTimeWindowRequest inValue = new v2_0_0_3088.DeleteTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteTimeWindowAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно удаляет временное окно.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TTimeWindow>> DeleteTimeWindowAsync(models.DeleteTimeWindowRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.DeleteTimeWindowAsync(_mapper.Map<v2_0_0_3088.TTimeWindow>(request.TimeWindow), request.Token);
			return ApiExtensions.GetApiResult<models.TTimeWindow>(result.@return.Success, _mapper.Map<models.TTimeWindow>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetTimeWindowsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetTimeWindowsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetTimeWindowsRequest request)
        {
            return base.Channel.GetTimeWindowsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetTimeWindowsResponse> GetTimeWindowsAsync(string Token)
        {
            v2_0_0_3088.GetTimeWindowsRequest inValue = new v2_0_0_3088.GetTimeWindowsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetTimeWindowsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список временных окон.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TTimeWindow[]>> GetTimeWindowsAsync(models.GetTimeWindowsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetTimeWindowsAsync(request.Token);
			return ApiExtensions.GetApiResult<models.TTimeWindow[]>(result.@return.Success, _mapper.Map<models.TTimeWindow[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetTimeWindowByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetTimeWindowByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetTimeWindowByIdRequest request)
        {
            return base.Channel.GetTimeWindowByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetTimeWindowByIdResponse> GetTimeWindowByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetTimeWindowByIdRequest inValue = new v2_0_0_3088.GetTimeWindowByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetTimeWindowByIdAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает временное окно по идентификатору.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TTimeWindow>> GetTimeWindowByIdAsync(models.GetTimeWindowByIdRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetTimeWindowByIdAsync(request.Id, request.Token);
			return ApiExtensions.GetApiResult<models.TTimeWindow>(result.@return.Success, _mapper.Map<models.TTimeWindow>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.EditTimeWindowResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.EditTimeWindowAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.EditTimeWindowRequest request)
        {
            return base.Channel.EditTimeWindowAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<EditTimeWindowResponse> EditTimeWindowAsync(v2_0_0_3088.TTimeWindow TimeWindow, string Token)
        {
            v2_0_0_3088.EditTimeWindowRequest inValue = new v2_0_0_3088.EditTimeWindowRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).EditTimeWindowAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddTimeIntervalResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddTimeIntervalAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddTimeIntervalRequest request)
        {
            return base.Channel.AddTimeIntervalAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddTimeIntervalResponse> AddTimeIntervalAsync(v2_0_0_3088.TTimeWindow TimeWindow, v2_0_0_3088.TTimeInterval TimeInterval, string Token)
        {
            v2_0_0_3088.AddTimeIntervalRequest inValue = new v2_0_0_3088.AddTimeIntervalRequest();
            inValue.TimeWindow = TimeWindow;
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddTimeIntervalAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.EditTimeIntervalResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.EditTimeIntervalAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.EditTimeIntervalRequest request)
        {
            return base.Channel.EditTimeIntervalAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<EditTimeIntervalResponse> EditTimeIntervalAsync(v2_0_0_3088.TTimeInterval TimeInterval, string Token)
        {
            v2_0_0_3088.EditTimeIntervalRequest inValue = new v2_0_0_3088.EditTimeIntervalRequest();
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).EditTimeIntervalAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteTimeIntervalResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteTimeIntervalAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteTimeIntervalRequest request)
        {
            return base.Channel.DeleteTimeIntervalAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteTimeIntervalResponse> DeleteTimeIntervalAsync(v2_0_0_3088.TTimeInterval TimeInterval, string Token)
        {
            v2_0_0_3088.DeleteTimeIntervalRequest inValue = new v2_0_0_3088.DeleteTimeIntervalRequest();
            inValue.TimeInterval = TimeInterval;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteTimeIntervalAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно удаляет временной интервал.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult> DeleteTimeIntervalAsync(models.DeleteTimeIntervalRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.DeleteTimeIntervalAsync(_mapper.Map<v2_0_0_3088.TTimeInterval>(request.TimeInterval), request.Token);
			return ApiExtensions.GetApiResult<bool>(result.@return.Success, result.@return.Success, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreateAccessLevelResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreateAccessLevelAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreateAccessLevelRequest request)
        {
            return base.Channel.CreateAccessLevelAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreateAccessLevelResponse> CreateAccessLevelAsync(v2_0_0_3088.TAccessLevel AccessLevel, string Token)
        {
            v2_0_0_3088.CreateAccessLevelRequest inValue = new v2_0_0_3088.CreateAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreateAccessLevelAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно создаёт уровень доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TAccessLevel>> CreateAccessLevelAsync(models.CreateAccessLevelRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.CreateAccessLevelAsync(_mapper.Map<v2_0_0_3088.TAccessLevel>(request.AccessLevel), request.Token);
			return ApiExtensions.GetApiResult<models.TAccessLevel>(result.@return.Success, _mapper.Map<models.TAccessLevel>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAccessLevelResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteAccessLevelAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAccessLevelRequest request)
        {
            return base.Channel.DeleteAccessLevelAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteAccessLevelResponse> DeleteAccessLevelAsync(v2_0_0_3088.TAccessLevel AccessLevel, string Token)
        {
            v2_0_0_3088.DeleteAccessLevelRequest inValue = new v2_0_0_3088.DeleteAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteAccessLevelAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно удаляет уровень доступа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TAccessLevel>> DeleteAccessLevelAsync(models.DeleteAccessLevelRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.DeleteAccessLevelAsync(_mapper.Map<v2_0_0_3088.TAccessLevel>(request.AccessLevel), request.Token);
			return ApiExtensions.GetApiResult<models.TAccessLevel>(result.@return.Success, _mapper.Map<models.TAccessLevel>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddAccessLevelItemResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddAccessLevelItemAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddAccessLevelItemRequest request)
        {
            return base.Channel.AddAccessLevelItemAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddAccessLevelItemResponse> AddAccessLevelItemAsync(v2_0_0_3088.TAccessLevel AccessLevel, v2_0_0_3088.TAccessLevelItem Item, string Token)
        {
            v2_0_0_3088.AddAccessLevelItemRequest inValue = new v2_0_0_3088.AddAccessLevelItemRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Item = Item;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddAccessLevelItemAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.EditAccessLevelItemResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.EditAccessLevelItemAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.EditAccessLevelItemRequest request)
        {
            return base.Channel.EditAccessLevelItemAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<EditAccessLevelItemResponse> EditAccessLevelItemAsync(v2_0_0_3088.TAccessLevelItem Item, string Token)
        {
            v2_0_0_3088.EditAccessLevelItemRequest inValue = new v2_0_0_3088.EditAccessLevelItemRequest();
            inValue.Item = Item;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).EditAccessLevelItemAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAccessLevelItemResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteAccessLevelItemAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAccessLevelItemRequest request)
        {
            return base.Channel.DeleteAccessLevelItemAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteAccessLevelItemResponse> DeleteAccessLevelItemAsync(v2_0_0_3088.TAccessLevelItem Item, string Token)
        {
            v2_0_0_3088.DeleteAccessLevelItemRequest inValue = new v2_0_0_3088.DeleteAccessLevelItemRequest();
            inValue.Item = Item;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteAccessLevelItemAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.EditAccessLevelResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.EditAccessLevelAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.EditAccessLevelRequest request)
        {
            return base.Channel.EditAccessLevelAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<EditAccessLevelResponse> EditAccessLevelAsync(v2_0_0_3088.TAccessLevel AccessLevel, string Token)
        {
            v2_0_0_3088.EditAccessLevelRequest inValue = new v2_0_0_3088.EditAccessLevelRequest();
            inValue.AccessLevel = AccessLevel;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).EditAccessLevelAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeyDataResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetKeyDataAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeyDataRequest request)
        {
            return base.Channel.GetKeyDataAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetKeyDataResponse> GetKeyDataAsync(string CardNo, int CodeType, string Token)
        {
            v2_0_0_3088.GetKeyDataRequest inValue = new v2_0_0_3088.GetKeyDataRequest();
            inValue.CardNo = CardNo;
            inValue.CodeType = CodeType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetKeyDataAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает данные ключа по номеру карты.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TKeyData>> GetKeyDataAsync(models.GetKeyDataRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetKeyDataAsync(request.CardNo, request.CodeType, request.Token);
			return ApiExtensions.GetApiResult<models.TKeyData>(result.@return.Success, _mapper.Map<models.TKeyData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeyDataByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetKeyDataByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeyDataByIdRequest request)
        {
            return base.Channel.GetKeyDataByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetKeyDataByIdResponse> GetKeyDataByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetKeyDataByIdRequest inValue = new v2_0_0_3088.GetKeyDataByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetKeyDataByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeysCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetKeysCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeysCountRequest request)
        {
            return base.Channel.GetKeysCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetKeysCountResponse> GetKeysCountAsync(int CodeType, int PersonId, v2_0_0_3088.TPersonData[] Persons, v2_0_0_3088.TAccessLevel[] AccessLevels, string Token)
        {
            v2_0_0_3088.GetKeysCountRequest inValue = new v2_0_0_3088.GetKeysCountRequest();
            inValue.CodeType = CodeType;
            inValue.PersonId = PersonId;
            inValue.Persons = Persons;
            inValue.AccessLevels = AccessLevels;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetKeysCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество ключей.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetKeysCountAsync(models.GetKeysCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetKeysCountAsync(request.CodeType, request.PersonId, System.Array.Empty<v2_0_0_3088.TPersonData>(), System.Array.Empty<v2_0_0_3088.TAccessLevel>(), request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeysResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetKeysAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetKeysRequest request)
        {
            return base.Channel.GetKeysAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetKeysResponse> GetKeysAsync(int CodeType, int PersonId, v2_0_0_3088.TPersonData[] Persons, v2_0_0_3088.TAccessLevel[] AccessLevels, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetKeysRequest inValue = new v2_0_0_3088.GetKeysRequest();
            inValue.CodeType = CodeType;
            inValue.PersonId = PersonId;
            inValue.Persons = Persons;
            inValue.AccessLevels = AccessLevels;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetKeysAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список ключей.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TKeyData[]>> GetKeysAsync(models.GetKeysRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetKeysAsync(request.CodeType, request.PersonId, System.Array.Empty<v2_0_0_3088.TPersonData>(), System.Array.Empty<v2_0_0_3088.TAccessLevel>(), request.Offset, request.Count, request.Token);
			return ApiExtensions.GetApiResult<models.TKeyData[]>(result.@return.Success, _mapper.Map<models.TKeyData[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddKeyResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddKeyAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddKeyRequest request)
        {
            return base.Channel.AddKeyAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddKeyResponse> AddKeyAsync(v2_0_0_3088.TKeyData KeyData, string Token)
        {
            v2_0_0_3088.AddKeyRequest inValue = new v2_0_0_3088.AddKeyRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddKeyAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно добавляет ключ.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TKeyData>> AddKeyAsync(models.AddKeyRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.AddKeyAsync(_mapper.Map<v2_0_0_3088.TKeyData>(request.KeyData), request.Token);
			return ApiExtensions.GetApiResult<models.TKeyData>(result.@return.Success, _mapper.Map<models.TKeyData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteKeyResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteKeyAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteKeyRequest request)
        {
            return base.Channel.DeleteKeyAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteKeyResponse> DeleteKeyAsync(v2_0_0_3088.TKeyData KeyData, string Token)
        {
            v2_0_0_3088.DeleteKeyRequest inValue = new v2_0_0_3088.DeleteKeyRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteKeyAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateKeyDataResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateKeyDataAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateKeyDataRequest request)
        {
            return base.Channel.UpdateKeyDataAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateKeyDataResponse> UpdateKeyDataAsync(v2_0_0_3088.TKeyData KeyData, string Token)
        {
            v2_0_0_3088.UpdateKeyDataRequest inValue = new v2_0_0_3088.UpdateKeyDataRequest();
            inValue.KeyData = KeyData;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateKeyDataAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно обновляет данные ключа.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TKeyData>> UpdateKeyDataAsync(models.UpdateKeyDataRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.UpdateKeyDataAsync(_mapper.Map<v2_0_0_3088.TKeyData>(request.KeyData), request.Token);
			return ApiExtensions.GetApiResult<models.TKeyData>(result.@return.Success, _mapper.Map<models.TKeyData>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetComPortsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetComPortsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetComPortsRequest request)
        {
            return base.Channel.GetComPortsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetComPortsResponse> GetComPortsAsync(string Token)
        {
            v2_0_0_3088.GetComPortsRequest inValue = new v2_0_0_3088.GetComPortsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetComPortsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список COM-портов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TComPort[]>> GetComPortsAsync(models.GetComPortsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetComPortsAsync(request.Token);
			return ApiExtensions.GetApiResult<models.TComPort[]>(result.@return.Success, _mapper.Map<models.TComPort[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetComputersResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetComputersAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetComputersRequest request)
        {
            return base.Channel.GetComputersAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetComputersResponse> GetComputersAsync(string Token)
        {
            v2_0_0_3088.GetComputersRequest inValue = new v2_0_0_3088.GetComputersRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetComputersAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список компьютеров.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TComputer[]>> GetComputersAsync(models.GetComputersRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetComputersAsync(request.Token);
			return ApiExtensions.GetApiResult<models.TComputer[]>(result.@return.Success, _mapper.Map<models.TComputer[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbdParametersResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAbdParametersAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbdParametersRequest request)
        {
            return base.Channel.GetAbdParametersAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAbdParametersResponse> GetAbdParametersAsync(int ComputerId, string Token)
        {
            v2_0_0_3088.GetAbdParametersRequest inValue = new v2_0_0_3088.GetAbdParametersRequest();
            inValue.ComputerId = ComputerId;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAbdParametersAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateAbdParameterResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateAbdParameterAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateAbdParameterRequest request)
        {
            return base.Channel.UpdateAbdParameterAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateAbdParameterResponse> UpdateAbdParameterAsync(int ComputerId, v2_0_0_3088.TAbdParameter Parameter, string Token)
        {
            v2_0_0_3088.UpdateAbdParameterRequest inValue = new v2_0_0_3088.UpdateAbdParameterRequest();
            inValue.ComputerId = ComputerId;
            inValue.Parameter = Parameter;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateAbdParameterAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDevicesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDevicesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDevicesRequest request)
        {
            return base.Channel.GetDevicesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDevicesResponse> GetDevicesAsync(string Token)
        {
            v2_0_0_3088.GetDevicesRequest inValue = new v2_0_0_3088.GetDevicesRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDevicesAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список приборов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TDevice[]>> GetDevicesAsync(models.GetDevicesRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetDevicesAsync(request.Token);
			return ApiExtensions.GetApiResult<models.TDevice[]>(result.@return.Success, _mapper.Map<models.TDevice[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDeviceByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDeviceByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDeviceByIdRequest request)
        {
            return base.Channel.GetDeviceByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDeviceByIdResponse> GetDeviceByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetDeviceByIdRequest inValue = new v2_0_0_3088.GetDeviceByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDeviceByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDevicesItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDevicesItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDevicesItemsRequest request)
        {
            return base.Channel.GetDevicesItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDevicesItemsResponse> GetDevicesItemsAsync(string[] ItemTypes, string Token)
        {
            v2_0_0_3088.GetDevicesItemsRequest inValue = new v2_0_0_3088.GetDevicesItemsRequest();
            inValue.ItemTypes = ItemTypes;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDevicesItemsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDeviceItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDeviceItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDeviceItemsRequest request)
        {
            return base.Channel.GetDeviceItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDeviceItemsResponse> GetDeviceItemsAsync(int DeviceId, string Token)
        {
            v2_0_0_3088.GetDeviceItemsRequest inValue = new v2_0_0_3088.GetDeviceItemsRequest();
            inValue.DeviceId = DeviceId;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDeviceItemsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список элементов прибора.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TDeviceItem[]>> GetDeviceItemsAsync(models.GetDeviceItemsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetDeviceItemsAsync(request.DeviceId, request.Token);
			return ApiExtensions.GetApiResult<models.TDeviceItem[]>(result.@return.Success, _mapper.Map<models.TDeviceItem[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDeviceItemByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDeviceItemByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDeviceItemByIdRequest request)
        {
            return base.Channel.GetDeviceItemByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDeviceItemByIdResponse> GetDeviceItemByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetDeviceItemByIdRequest inValue = new v2_0_0_3088.GetDeviceItemByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDeviceItemByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsRequest request)
        {
            return base.Channel.GetSectionsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsResponse> GetSectionsAsync(bool IsIncludeItems, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetSectionsRequest inValue = new v2_0_0_3088.GetSectionsRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список разделов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TSection[]>> GetSectionsAsync(models.GetSectionsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetSectionsAsync(request.IsIncludeItems, request.Offset, request.Count, request.Token);
			return ApiExtensions.GetApiResult<models.TSection[]>(result.@return.Success, _mapper.Map<models.TSection[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsCountRequest request)
        {
            return base.Channel.GetSectionsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsCountResponse> GetSectionsCountAsync(string Token)
        {
            v2_0_0_3088.GetSectionsCountRequest inValue = new v2_0_0_3088.GetSectionsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество разделов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetSectionsCountAsync(models.GetSectionsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetSectionsCountAsync(request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionByIdRequest request)
        {
            return base.Channel.GetSectionByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionByIdResponse> GetSectionByIdAsync(int Id, bool IsIncludeItems, string Token)
        {
            v2_0_0_3088.GetSectionByIdRequest inValue = new v2_0_0_3088.GetSectionByIdRequest();
            inValue.Id = Id;
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsGroupsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsRequest request)
        {
            return base.Channel.GetSectionsGroupsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsGroupsResponse> GetSectionsGroupsAsync(bool IsIncludeItems, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetSectionsGroupsRequest inValue = new v2_0_0_3088.GetSectionsGroupsRequest();
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsGroupsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список групп разделов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TSectionsGroup[]>> GetSectionsGroupsAsync(models.GetSectionsGroupsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetSectionsGroupsAsync(request.IsIncludeItems, request.Offset, request.Count, request.Token);
			return ApiExtensions.GetApiResult<models.TSectionsGroup[]>(result.@return.Success, _mapper.Map<models.TSectionsGroup[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsGroupsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsCountRequest request)
        {
            return base.Channel.GetSectionsGroupsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsGroupsCountResponse> GetSectionsGroupsCountAsync(string Token)
        {
            v2_0_0_3088.GetSectionsGroupsCountRequest inValue = new v2_0_0_3088.GetSectionsGroupsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsGroupsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество групп разделов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetSectionsGroupsCountAsync(models.GetSectionsGroupsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetSectionsGroupsCountAsync(request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsGroupByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupByIdRequest request)
        {
            return base.Channel.GetSectionsGroupByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsGroupByIdResponse> GetSectionsGroupByIdAsync(int Id, bool IsIncludeItems, string Token)
        {
            v2_0_0_3088.GetSectionsGroupByIdRequest inValue = new v2_0_0_3088.GetSectionsGroupByIdRequest();
            inValue.Id = Id;
            inValue.IsIncludeItems = IsIncludeItems;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsGroupByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsRequest request)
        {
            return base.Channel.GetItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetItemsResponse> GetItemsAsync(int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetItemsRequest inValue = new v2_0_0_3088.GetItemsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetItemsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetItemsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsCountRequest request)
        {
            return base.Channel.GetItemsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetItemsCountResponse> GetItemsCountAsync(string Token)
        {
            v2_0_0_3088.GetItemsCountRequest inValue = new v2_0_0_3088.GetItemsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetItemsCountAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetItemByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemByIdRequest request)
        {
            return base.Channel.GetItemByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetItemByIdResponse> GetItemByIdAsync(int Id, string ItemType, string Token)
        {
            v2_0_0_3088.GetItemByIdRequest inValue = new v2_0_0_3088.GetItemByIdRequest();
            inValue.Id = Id;
            inValue.ItemType = ItemType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetItemByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsByTimeOfChangeResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetItemsByTimeOfChangeAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsByTimeOfChangeRequest request)
        {
            return base.Channel.GetItemsByTimeOfChangeAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetItemsByTimeOfChangeResponse> GetItemsByTimeOfChangeAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetItemsByTimeOfChangeRequest inValue = new v2_0_0_3088.GetItemsByTimeOfChangeRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetItemsByTimeOfChangeAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.ConvertWiegandToTouchMemoryResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.ConvertWiegandToTouchMemoryAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.ConvertWiegandToTouchMemoryRequest request)
        {
            return base.Channel.ConvertWiegandToTouchMemoryAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<ConvertWiegandToTouchMemoryResponse> ConvertWiegandToTouchMemoryAsync(long Code, int CodeSize)
        {
            v2_0_0_3088.ConvertWiegandToTouchMemoryRequest inValue = new v2_0_0_3088.ConvertWiegandToTouchMemoryRequest();
            inValue.Code = Code;
            inValue.CodeSize = CodeSize;
            return  ((IOrionPro)(this)).ConvertWiegandToTouchMemoryAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно преобразует код карты в формат Touch Memory.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string>> ConvertCardToTouchMemoryAsync(models.ConvertCardToTouchMemoryRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.ConvertWiegandToTouchMemoryAsync(long.Parse(request.Code), request.Size);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.ConvertPinToTouchMemoryResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.ConvertPinToTouchMemoryAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.ConvertPinToTouchMemoryRequest request)
        {
            return base.Channel.ConvertPinToTouchMemoryAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<ConvertPinToTouchMemoryResponse> ConvertPinToTouchMemoryAsync(string Pin)
        {
            v2_0_0_3088.ConvertPinToTouchMemoryRequest inValue = new v2_0_0_3088.ConvertPinToTouchMemoryRequest();
            inValue.Pin = Pin;
            return  ((IOrionPro)(this)).ConvertPinToTouchMemoryAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно преобразует PIN-код в формат Touch Memory.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string>> ConvertPinToTouchMemoryAsync(models.ConvertPinToTouchMemoryRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.ConvertPinToTouchMemoryAsync(request.Pin);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPinFromTouchMemoryResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPinFromTouchMemoryAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPinFromTouchMemoryRequest request)
        {
            return base.Channel.GetPinFromTouchMemoryAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPinFromTouchMemoryResponse> GetPinFromTouchMemoryAsync(string Code)
        {
            v2_0_0_3088.GetPinFromTouchMemoryRequest inValue = new v2_0_0_3088.GetPinFromTouchMemoryRequest();
            inValue.Code = Code;
            return  ((IOrionPro)(this)).GetPinFromTouchMemoryAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает PIN-код из кода Touch Memory.
		/// </summary>
		public virtual async System.Threading.Tasks.Task<IApiResult<string>> GetPinFromTouchMemoryAsync(models.GetPinFromTouchMemoryRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetPinFromTouchMemoryAsync(request.Tm);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsGroupsItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsItemsRequest request)
        {
            return base.Channel.GetSectionsGroupsItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsGroupsItemsResponse> GetSectionsGroupsItemsAsync(v2_0_0_3088.TSectionsGroup SectionsGroup, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetSectionsGroupsItemsRequest inValue = new v2_0_0_3088.GetSectionsGroupsItemsRequest();
            inValue.SectionsGroup = SectionsGroup;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsGroupsItemsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsItemsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionsGroupsItemsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionsGroupsItemsCountRequest request)
        {
            return base.Channel.GetSectionsGroupsItemsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionsGroupsItemsCountResponse> GetSectionsGroupsItemsCountAsync(v2_0_0_3088.TSectionsGroup SectionsGroup, string Token)
        {
            v2_0_0_3088.GetSectionsGroupsItemsCountRequest inValue = new v2_0_0_3088.GetSectionsGroupsItemsCountRequest();
            inValue.SectionsGroup = SectionsGroup;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionsGroupsItemsCountAsync(inValue);
        }
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionItemsRequest request)
        {
            return base.Channel.GetSectionItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionItemsResponse> GetSectionItemsAsync(v2_0_0_3088.TSection Section, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetSectionItemsRequest inValue = new v2_0_0_3088.GetSectionItemsRequest();
            inValue.Section = Section;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionItemsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionItemsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetSectionItemsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetSectionItemsCountRequest request)
        {
            return base.Channel.GetSectionItemsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetSectionItemsCountResponse> GetSectionItemsCountAsync(v2_0_0_3088.TSection Section, string Token)
        {
            v2_0_0_3088.GetSectionItemsCountRequest inValue = new v2_0_0_3088.GetSectionItemsCountRequest();
            inValue.Section = Section;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetSectionItemsCountAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsWithEmptyPassListResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonsWithEmptyPassListAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonsWithEmptyPassListRequest request)
        {
            return base.Channel.GetPersonsWithEmptyPassListAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonsWithEmptyPassListResponse> GetPersonsWithEmptyPassListAsync(string Token)
        {
            v2_0_0_3088.GetPersonsWithEmptyPassListRequest inValue = new v2_0_0_3088.GetPersonsWithEmptyPassListRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonsWithEmptyPassListAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SendPasswordToEmailResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SendPasswordToEmailAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SendPasswordToEmailRequest request)
        {
            return base.Channel.SendPasswordToEmailAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SendPasswordToEmailResponse> SendPasswordToEmailAsync(string Login, string Email)
        {
            v2_0_0_3088.SendPasswordToEmailRequest inValue = new v2_0_0_3088.SendPasswordToEmailRequest();
            inValue.Login = Login;
            inValue.Email = Email;
            return  ((IOrionPro)(this)).SendPasswordToEmailAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsGroupsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventsGroupsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsGroupsRequest request)
        {
            return base.Channel.GetEventsGroupsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventsGroupsResponse> GetEventsGroupsAsync(string Token)
        {
            v2_0_0_3088.GetEventsGroupsRequest inValue = new v2_0_0_3088.GetEventsGroupsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventsGroupsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsGroupByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventsGroupByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsGroupByIdRequest request)
        {
            return base.Channel.GetEventsGroupByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventsGroupByIdResponse> GetEventsGroupByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetEventsGroupByIdRequest inValue = new v2_0_0_3088.GetEventsGroupByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventsGroupByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsGroupsByEventTypeIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetEventsGroupsByEventTypeIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetEventsGroupsByEventTypeIdRequest request)
        {
            return base.Channel.GetEventsGroupsByEventTypeIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetEventsGroupsByEventTypeIdResponse> GetEventsGroupsByEventTypeIdAsync(int EventTypeId, string Token)
        {
            v2_0_0_3088.GetEventsGroupsByEventTypeIdRequest inValue = new v2_0_0_3088.GetEventsGroupsByEventTypeIdRequest();
            inValue.EventTypeId = EventTypeId;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetEventsGroupsByEventTypeIdAsync(inValue);
        }
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonCustomFieldsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonCustomFieldsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonCustomFieldsRequest request)
        {
            return base.Channel.GetPersonCustomFieldsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonCustomFieldsResponse> GetPersonCustomFieldsAsync(int PersonId, string Token)
        {
            v2_0_0_3088.GetPersonCustomFieldsRequest inValue = new v2_0_0_3088.GetPersonCustomFieldsRequest();
            inValue.PersonId = PersonId;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonCustomFieldsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SetPersonCustomFieldValueResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SetPersonCustomFieldValueAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SetPersonCustomFieldValueRequest request)
        {
            return base.Channel.SetPersonCustomFieldValueAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SetPersonCustomFieldValueResponse> SetPersonCustomFieldValueAsync(int PersonId, v2_0_0_3088.TPersonCustomField Field, string Token)
        {
            v2_0_0_3088.SetPersonCustomFieldValueRequest inValue = new v2_0_0_3088.SetPersonCustomFieldValueRequest();
            inValue.PersonId = PersonId;
            inValue.Field = Field;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SetPersonCustomFieldValueAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.ConvertImageToBioTemplateResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.ConvertImageToBioTemplateAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.ConvertImageToBioTemplateRequest request)
        {
            return base.Channel.ConvertImageToBioTemplateAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<ConvertImageToBioTemplateResponse> ConvertImageToBioTemplateAsync(byte[] Image)
        {
            v2_0_0_3088.ConvertImageToBioTemplateRequest inValue = new v2_0_0_3088.ConvertImageToBioTemplateRequest();
            inValue.Image = Image;
            return  ((IOrionPro)(this)).ConvertImageToBioTemplateAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetVisitsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitsRequest request)
        {
            return base.Channel.GetVisitsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetVisitsResponse> GetVisitsAsync(string Token)
        {
            v2_0_0_3088.GetVisitsRequest inValue = new v2_0_0_3088.GetVisitsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetVisitsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetVisitByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitByIdRequest request)
        {
            return base.Channel.GetVisitByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetVisitByIdResponse> GetVisitByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetVisitByIdRequest inValue = new v2_0_0_3088.GetVisitByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetVisitByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitByImpersonalPersonIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetVisitByImpersonalPersonIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitByImpersonalPersonIdRequest request)
        {
            return base.Channel.GetVisitByImpersonalPersonIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetVisitByImpersonalPersonIdResponse> GetVisitByImpersonalPersonIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetVisitByImpersonalPersonIdRequest inValue = new v2_0_0_3088.GetVisitByImpersonalPersonIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetVisitByImpersonalPersonIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitByPersonIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetVisitByPersonIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetVisitByPersonIdRequest request)
        {
            return base.Channel.GetVisitByPersonIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetVisitByPersonIdResponse> GetVisitByPersonIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetVisitByPersonIdRequest inValue = new v2_0_0_3088.GetVisitByPersonIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetVisitByPersonIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddVisitResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddVisitAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddVisitRequest request)
        {
            return base.Channel.AddVisitAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddVisitResponse> AddVisitAsync(v2_0_0_3088.TVisitData Visit, string Token)
        {
            v2_0_0_3088.AddVisitRequest inValue = new v2_0_0_3088.AddVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddVisitAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteVisitResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteVisitAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteVisitRequest request)
        {
            return base.Channel.DeleteVisitAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteVisitResponse> DeleteVisitAsync(v2_0_0_3088.TVisitData Visit, string Token)
        {
            v2_0_0_3088.DeleteVisitRequest inValue = new v2_0_0_3088.DeleteVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteVisitAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateVisitResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateVisitAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateVisitRequest request)
        {
            return base.Channel.UpdateVisitAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateVisitResponse> UpdateVisitAsync(v2_0_0_3088.TVisitData Visit, string Token)
        {
            v2_0_0_3088.UpdateVisitRequest inValue = new v2_0_0_3088.UpdateVisitRequest();
            inValue.Visit = Visit;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateVisitAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDbChangeLogItemsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDbChangeLogItemsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDbChangeLogItemsCountRequest request)
        {
            return base.Channel.GetDbChangeLogItemsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDbChangeLogItemsCountResponse> GetDbChangeLogItemsCountAsync(string Token)
        {
            v2_0_0_3088.GetDbChangeLogItemsCountRequest inValue = new v2_0_0_3088.GetDbChangeLogItemsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDbChangeLogItemsCountAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetDbChangeLogItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetDbChangeLogItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetDbChangeLogItemsRequest request)
        {
            return base.Channel.GetDbChangeLogItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetDbChangeLogItemsResponse> GetDbChangeLogItemsAsync(int BeginNumber, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetDbChangeLogItemsRequest inValue = new v2_0_0_3088.GetDbChangeLogItemsRequest();
            inValue.BeginNumber = BeginNumber;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetDbChangeLogItemsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedPersonsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedPersonsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedPersonsRequest request)
        {
            return base.Channel.GetChangedPersonsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedPersonsResponse> GetChangedPersonsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedPersonsRequest inValue = new v2_0_0_3088.GetChangedPersonsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedPersonsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedKeysResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedKeysAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedKeysRequest request)
        {
            return base.Channel.GetChangedKeysAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedKeysResponse> GetChangedKeysAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedKeysRequest inValue = new v2_0_0_3088.GetChangedKeysRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedKeysAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedEntryPointsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedEntryPointsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedEntryPointsRequest request)
        {
            return base.Channel.GetChangedEntryPointsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedEntryPointsResponse> GetChangedEntryPointsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedEntryPointsRequest inValue = new v2_0_0_3088.GetChangedEntryPointsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedEntryPointsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedAccessLevelsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedAccessLevelsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedAccessLevelsRequest request)
        {
            return base.Channel.GetChangedAccessLevelsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedAccessLevelsResponse> GetChangedAccessLevelsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedAccessLevelsRequest inValue = new v2_0_0_3088.GetChangedAccessLevelsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedAccessLevelsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedAccessLevelItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedAccessLevelItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedAccessLevelItemsRequest request)
        {
            return base.Channel.GetChangedAccessLevelItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedAccessLevelItemsResponse> GetChangedAccessLevelItemsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedAccessLevelItemsRequest inValue = new v2_0_0_3088.GetChangedAccessLevelItemsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedAccessLevelItemsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedTimeWindowsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedTimeWindowsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedTimeWindowsRequest request)
        {
            return base.Channel.GetChangedTimeWindowsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedTimeWindowsResponse> GetChangedTimeWindowsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedTimeWindowsRequest inValue = new v2_0_0_3088.GetChangedTimeWindowsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedTimeWindowsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedTimeIntervalsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetChangedTimeIntervalsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetChangedTimeIntervalsRequest request)
        {
            return base.Channel.GetChangedTimeIntervalsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetChangedTimeIntervalsResponse> GetChangedTimeIntervalsAsync(System.DateTime BeginTime, System.DateTime EndTime, string Token)
        {
            v2_0_0_3088.GetChangedTimeIntervalsRequest inValue = new v2_0_0_3088.GetChangedTimeIntervalsRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetChangedTimeIntervalsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCamerasResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCamerasAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCamerasRequest request)
        {
            return base.Channel.GetCamerasAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCamerasResponse> GetCamerasAsync(string Token)
        {
            v2_0_0_3088.GetCamerasRequest inValue = new v2_0_0_3088.GetCamerasRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCamerasAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCarsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCarsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCarsRequest request)
        {
            return base.Channel.GetCarsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCarsResponse> GetCarsAsync(string Token)
        {
            v2_0_0_3088.GetCarsRequest inValue = new v2_0_0_3088.GetCarsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCarsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCarByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCarByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCarByIdRequest request)
        {
            return base.Channel.GetCarByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCarByIdResponse> GetCarByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetCarByIdRequest inValue = new v2_0_0_3088.GetCarByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCarByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddCarResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddCarAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddCarRequest request)
        {
            return base.Channel.AddCarAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddCarResponse> AddCarAsync(v2_0_0_3088.TCarData Car, string Token)
        {
            v2_0_0_3088.AddCarRequest inValue = new v2_0_0_3088.AddCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddCarAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteCarResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteCarAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteCarRequest request)
        {
            return base.Channel.DeleteCarAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteCarResponse> DeleteCarAsync(v2_0_0_3088.TCarData Car, string Token)
        {
            v2_0_0_3088.DeleteCarRequest inValue = new v2_0_0_3088.DeleteCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteCarAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateCarResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateCarAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateCarRequest request)
        {
            return base.Channel.UpdateCarAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateCarResponse> UpdateCarAsync(v2_0_0_3088.TCarData Car, string Token)
        {
            v2_0_0_3088.UpdateCarRequest inValue = new v2_0_0_3088.UpdateCarRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateCarAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddPersonCarResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddPersonCarAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddPersonCarRequest request)
        {
            return base.Channel.AddPersonCarAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddPersonCarResponse> AddPersonCarAsync(v2_0_0_3088.TCarData Car, v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.AddPersonCarRequest inValue = new v2_0_0_3088.AddPersonCarRequest();
            inValue.Car = Car;
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddPersonCarAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonCarResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeletePersonCarAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonCarRequest request)
        {
            return base.Channel.DeletePersonCarAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeletePersonCarResponse> DeletePersonCarAsync(v2_0_0_3088.TCarData Car, v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.DeletePersonCarRequest inValue = new v2_0_0_3088.DeletePersonCarRequest();
            inValue.Car = Car;
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeletePersonCarAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonCarsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonCarsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonCarsRequest request)
        {
            return base.Channel.GetPersonCarsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonCarsResponse> GetPersonCarsAsync(v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.GetPersonCarsRequest inValue = new v2_0_0_3088.GetPersonCarsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonCarsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetCarPersonsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetCarPersonsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetCarPersonsRequest request)
        {
            return base.Channel.GetCarPersonsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetCarPersonsResponse> GetCarPersonsAsync(v2_0_0_3088.TCarData Car, string Token)
        {
            v2_0_0_3088.GetCarPersonsRequest inValue = new v2_0_0_3088.GetCarPersonsRequest();
            inValue.Car = Car;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetCarPersonsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetThingsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetThingsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetThingsRequest request)
        {
            return base.Channel.GetThingsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetThingsResponse> GetThingsAsync(string Token)
        {
            v2_0_0_3088.GetThingsRequest inValue = new v2_0_0_3088.GetThingsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetThingsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetThingByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetThingByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetThingByIdRequest request)
        {
            return base.Channel.GetThingByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetThingByIdResponse> GetThingByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetThingByIdRequest inValue = new v2_0_0_3088.GetThingByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetThingByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddThingResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddThingAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddThingRequest request)
        {
            return base.Channel.AddThingAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddThingResponse> AddThingAsync(v2_0_0_3088.TThingData Thing, string Token)
        {
            v2_0_0_3088.AddThingRequest inValue = new v2_0_0_3088.AddThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddThingAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteThingResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteThingAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteThingRequest request)
        {
            return base.Channel.DeleteThingAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteThingResponse> DeleteThingAsync(v2_0_0_3088.TThingData Thing, string Token)
        {
            v2_0_0_3088.DeleteThingRequest inValue = new v2_0_0_3088.DeleteThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteThingAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateThingResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateThingAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateThingRequest request)
        {
            return base.Channel.UpdateThingAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateThingResponse> UpdateThingAsync(v2_0_0_3088.TThingData Thing, string Token)
        {
            v2_0_0_3088.UpdateThingRequest inValue = new v2_0_0_3088.UpdateThingRequest();
            inValue.Thing = Thing;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateThingAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddPersonThingResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddPersonThingAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddPersonThingRequest request)
        {
            return base.Channel.AddPersonThingAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddPersonThingResponse> AddPersonThingAsync(v2_0_0_3088.TThingData Thing, v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.AddPersonThingRequest inValue = new v2_0_0_3088.AddPersonThingRequest();
            inValue.Thing = Thing;
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddPersonThingAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonThingResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeletePersonThingAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeletePersonThingRequest request)
        {
            return base.Channel.DeletePersonThingAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeletePersonThingResponse> DeletePersonThingAsync(v2_0_0_3088.TThingData Thing, v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.DeletePersonThingRequest inValue = new v2_0_0_3088.DeletePersonThingRequest();
            inValue.Thing = Thing;
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeletePersonThingAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonThingsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetPersonThingsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetPersonThingsRequest request)
        {
            return base.Channel.GetPersonThingsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetPersonThingsResponse> GetPersonThingsAsync(v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.GetPersonThingsRequest inValue = new v2_0_0_3088.GetPersonThingsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetPersonThingsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetLoginTokenResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetLoginTokenAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetLoginTokenRequest request)
        {
            return base.Channel.GetLoginTokenAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetLoginTokenResponse> GetLoginTokenAsync(string Login, string Md5Passw)
        {
            v2_0_0_3088.GetLoginTokenRequest inValue = new v2_0_0_3088.GetLoginTokenRequest();
            inValue.Login = Login;
            inValue.Md5Passw = Md5Passw;
            return  ((IOrionPro)(this)).GetLoginTokenAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает токен для входа.
		/// </summary>
		/// <param name="token">ICancellationToken - токен отмены.</param>
		/// <returns>IApiResult - результат выполнения.</returns>
		public virtual async System.Threading.Tasks.Task<IApiResult<string>> GetLoginTokenAsync(models.GetLoginTokenRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetLoginTokenAsync(request.Login, request.Md5Passw);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.ExtendTokenExpirationResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.ExtendTokenExpirationAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.ExtendTokenExpirationRequest request)
        {
            return base.Channel.ExtendTokenExpirationAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<ExtendTokenExpirationResponse> ExtendTokenExpirationAsync(string Token)
        {
            v2_0_0_3088.ExtendTokenExpirationRequest inValue = new v2_0_0_3088.ExtendTokenExpirationRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).ExtendTokenExpirationAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно продлевает срок действия токена.
		/// </summary>
		/// <param name="token">ICancellationToken - токен отмены.</param>
		/// <returns>IApiResult - результат выполнения.</returns>
		public virtual async System.Threading.Tasks.Task<IApiResult<string>> ExtendTokenExpirationAsync(models.ExtendTokenExpirationRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.ExtendTokenExpirationAsync(request.Token);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsForLoginResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetItemsForLoginAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsForLoginRequest request)
        {
            return base.Channel.GetItemsForLoginAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetItemsForLoginResponse> GetItemsForLoginAsync(string Token, string Login, v2_0_0_3088.TItem[] Items)
        {
            v2_0_0_3088.GetItemsForLoginRequest inValue = new v2_0_0_3088.GetItemsForLoginRequest();
            inValue.Token = Token;
            inValue.Login = Login;
            inValue.Items = Items;
            return  ((IOrionPro)(this)).GetItemsForLoginAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsStatesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetItemsStatesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetItemsStatesRequest request)
        {
            return base.Channel.GetItemsStatesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetItemsStatesResponse> GetItemsStatesAsync(string Token, v2_0_0_3088.TItem[] Items)
        {
            v2_0_0_3088.GetItemsStatesRequest inValue = new v2_0_0_3088.GetItemsStatesRequest();
            inValue.Token = Token;
            inValue.Items = Items;
            return  ((IOrionPro)(this)).GetItemsStatesAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает состояния объектов.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TItem[]>> GetItemsStatesAsync(models.GetItemsStatesRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetItemsStatesAsync(request.Token, _mapper.Map<v2_0_0_3088.TItem[]>(request.Items));
			return ApiExtensions.GetApiResult<models.TItem[]>(result.@return.Success, _mapper.Map<models.TItem[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.ControlItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.ControlItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.ControlItemsRequest request)
        {
            return base.Channel.ControlItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<ControlItemsResponse> ControlItemsAsync(string Token, v2_0_0_3088.TItem[] Items, int Command, int Action, int PersonId, int PasswordId)
        {
            v2_0_0_3088.ControlItemsRequest inValue = new v2_0_0_3088.ControlItemsRequest();
            inValue.Token = Token;
            inValue.Items = Items;
            inValue.Command = Command;
            inValue.Action = Action;
            inValue.PersonId = PersonId;
            inValue.PasswordId = PasswordId;
            return  ((IOrionPro)(this)).ControlItemsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно отправляет команду управления объектами.
		/// </summary>
		public virtual async System.Threading.Tasks.Task<IApiResult<models.TItem[]>> ControlItemsAsync(models.ControlItemsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.ControlItemsAsync(request.Token, _mapper.Map<v2_0_0_3088.TItem[]>(request.Items), request.Command, request.Action, request.PersonId, 0);
			return ApiExtensions.GetApiResult<models.TItem[]>(result.@return.Success, _mapper.Map<models.TItem[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetADCValuesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetADCValuesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetADCValuesRequest request)
        {
            return base.Channel.GetADCValuesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetADCValuesResponse> GetADCValuesAsync(System.DateTime BeginTime, System.DateTime EndTime, v2_0_0_3088.TItem[] Items, string Token)
        {
            v2_0_0_3088.GetADCValuesRequest inValue = new v2_0_0_3088.GetADCValuesRequest();
            inValue.BeginTime = BeginTime;
            inValue.EndTime = EndTime;
            inValue.Items = Items;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetADCValuesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetScriptsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetScriptsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetScriptsRequest request)
        {
            return base.Channel.GetScriptsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetScriptsResponse> GetScriptsAsync(string Token)
        {
            v2_0_0_3088.GetScriptsRequest inValue = new v2_0_0_3088.GetScriptsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetScriptsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetReaderItemsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetReaderItemsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetReaderItemsRequest request)
        {
            return base.Channel.GetReaderItemsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetReaderItemsResponse> GetReaderItemsAsync(int ReaderId, int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetReaderItemsRequest inValue = new v2_0_0_3088.GetReaderItemsRequest();
            inValue.ReaderId = ReaderId;
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetReaderItemsAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает список элементов считывателя.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TReaderItem[]>> GetReaderItemsAsync(models.GetReaderItemsRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetReaderItemsAsync(request.ReaderId, request.Offset, request.Count, request.Token);
			return ApiExtensions.GetApiResult<models.TReaderItem[]>(result.@return.Success, _mapper.Map<models.TReaderItem[]>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetReaderItemsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetReaderItemsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetReaderItemsCountRequest request)
        {
            return base.Channel.GetReaderItemsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetReaderItemsCountResponse> GetReaderItemsCountAsync(int ReaderId, string Token)
        {
            v2_0_0_3088.GetReaderItemsCountRequest inValue = new v2_0_0_3088.GetReaderItemsCountRequest();
            inValue.ReaderId = ReaderId;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetReaderItemsCountAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно получает количество элементов считывателя.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<int>> GetReaderItemsCountAsync(models.GetReaderItemsCountRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetReaderItemsCountAsync(request.ReaderId, request.Token);
			return ApiExtensions.GetApiResult<int>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddReaderItemResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddReaderItemAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddReaderItemRequest request)
        {
            return base.Channel.AddReaderItemAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddReaderItemResponse> AddReaderItemAsync(v2_0_0_3088.TReaderItem ReaderItem, string Token)
        {
            v2_0_0_3088.AddReaderItemRequest inValue = new v2_0_0_3088.AddReaderItemRequest();
            inValue.ReaderItem = ReaderItem;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddReaderItemAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно добавляет элемент считывателя.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<models.TReaderItem>> AddReaderItemAsync(models.AddReaderItemRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.AddReaderItemAsync(_mapper.Map<v2_0_0_3088.TReaderItem>(request.ReaderItem), request.Token);
			return ApiExtensions.GetApiResult<models.TReaderItem>(result.@return.Success, _mapper.Map<models.TReaderItem>(result.@return.OperationResult), _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteReaderItemResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteReaderItemAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteReaderItemRequest request)
        {
            return base.Channel.DeleteReaderItemAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteReaderItemResponse> DeleteReaderItemAsync(v2_0_0_3088.TReaderItem ReaderItem, string Token)
        {
            v2_0_0_3088.DeleteReaderItemRequest inValue = new v2_0_0_3088.DeleteReaderItemRequest();
            inValue.ReaderItem = ReaderItem;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteReaderItemAsync(inValue);
        }
        
		/// <summary>
		/// Асинхронно удаляет элемент считывателя.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult> DeleteReaderItemAsync(models.DeleteReaderItemRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.DeleteReaderItemAsync(_mapper.Map<v2_0_0_3088.TReaderItem>(request.ReaderItem), request.Token);
			return ApiExtensions.GetApiResult<bool>(result.@return.Success, result.@return.Success, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetRecognitionChannelsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetRecognitionChannelsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetRecognitionChannelsRequest request)
        {
            return base.Channel.GetRecognitionChannelsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetRecognitionChannelsResponse> GetRecognitionChannelsAsync(int Offset, int Count, string Token)
        {
            v2_0_0_3088.GetRecognitionChannelsRequest inValue = new v2_0_0_3088.GetRecognitionChannelsRequest();
            inValue.Offset = Offset;
            inValue.Count = Count;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetRecognitionChannelsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetRecognitionChannelsCountResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetRecognitionChannelsCountAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetRecognitionChannelsCountRequest request)
        {
            return base.Channel.GetRecognitionChannelsCountAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetRecognitionChannelsCountResponse> GetRecognitionChannelsCountAsync(string Token)
        {
            v2_0_0_3088.GetRecognitionChannelsCountRequest inValue = new v2_0_0_3088.GetRecognitionChannelsCountRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetRecognitionChannelsCountAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetRecognitionChannelByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetRecognitionChannelByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetRecognitionChannelByIdRequest request)
        {
            return base.Channel.GetRecognitionChannelByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetRecognitionChannelByIdResponse> GetRecognitionChannelByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetRecognitionChannelByIdRequest inValue = new v2_0_0_3088.GetRecognitionChannelByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetRecognitionChannelByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbsenceReasonTypesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAbsenceReasonTypesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbsenceReasonTypesRequest request)
        {
            return base.Channel.GetAbsenceReasonTypesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAbsenceReasonTypesResponse> GetAbsenceReasonTypesAsync(string Token)
        {
            v2_0_0_3088.GetAbsenceReasonTypesRequest inValue = new v2_0_0_3088.GetAbsenceReasonTypesRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAbsenceReasonTypesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbsenceReasonTypeByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAbsenceReasonTypeByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbsenceReasonTypeByIdRequest request)
        {
            return base.Channel.GetAbsenceReasonTypeByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAbsenceReasonTypeByIdResponse> GetAbsenceReasonTypeByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetAbsenceReasonTypeByIdRequest inValue = new v2_0_0_3088.GetAbsenceReasonTypeByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAbsenceReasonTypeByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddAbsenceReasonTypeResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddAbsenceReasonTypeAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddAbsenceReasonTypeRequest request)
        {
            return base.Channel.AddAbsenceReasonTypeAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddAbsenceReasonTypeResponse> AddAbsenceReasonTypeAsync(v2_0_0_3088.TAbsenceReasonType AbsenceReasonType, string Token)
        {
            v2_0_0_3088.AddAbsenceReasonTypeRequest inValue = new v2_0_0_3088.AddAbsenceReasonTypeRequest();
            inValue.AbsenceReasonType = AbsenceReasonType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddAbsenceReasonTypeAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAbsenceReasonTypeResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteAbsenceReasonTypeAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAbsenceReasonTypeRequest request)
        {
            return base.Channel.DeleteAbsenceReasonTypeAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteAbsenceReasonTypeResponse> DeleteAbsenceReasonTypeAsync(v2_0_0_3088.TAbsenceReasonType AbsenceReasonType, string Token)
        {
            v2_0_0_3088.DeleteAbsenceReasonTypeRequest inValue = new v2_0_0_3088.DeleteAbsenceReasonTypeRequest();
            inValue.AbsenceReasonType = AbsenceReasonType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteAbsenceReasonTypeAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbsenceReasonsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetAbsenceReasonsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetAbsenceReasonsRequest request)
        {
            return base.Channel.GetAbsenceReasonsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetAbsenceReasonsResponse> GetAbsenceReasonsAsync(v2_0_0_3088.TPersonData Person, string Token)
        {
            v2_0_0_3088.GetAbsenceReasonsRequest inValue = new v2_0_0_3088.GetAbsenceReasonsRequest();
            inValue.Person = Person;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetAbsenceReasonsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddAbsenceReasonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddAbsenceReasonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddAbsenceReasonRequest request)
        {
            return base.Channel.AddAbsenceReasonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddAbsenceReasonResponse> AddAbsenceReasonAsync(v2_0_0_3088.TAbsenceReason AbsenceReason, string Token)
        {
            v2_0_0_3088.AddAbsenceReasonRequest inValue = new v2_0_0_3088.AddAbsenceReasonRequest();
            inValue.AbsenceReason = AbsenceReason;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddAbsenceReasonAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAbsenceReasonResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteAbsenceReasonAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteAbsenceReasonRequest request)
        {
            return base.Channel.DeleteAbsenceReasonAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteAbsenceReasonResponse> DeleteAbsenceReasonAsync(v2_0_0_3088.TAbsenceReason AbsenceReason, string Token)
        {
            v2_0_0_3088.DeleteAbsenceReasonRequest inValue = new v2_0_0_3088.DeleteAbsenceReasonRequest();
            inValue.AbsenceReason = AbsenceReason;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteAbsenceReasonAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.AddExternalEventResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.AddExternalEventAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.AddExternalEventRequest request)
        {
            return base.Channel.AddExternalEventAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<AddExternalEventResponse> AddExternalEventAsync(v2_0_0_3088.TExternalEvent ExternalEvent, string Token)
        {
            v2_0_0_3088.AddExternalEventRequest inValue = new v2_0_0_3088.AddExternalEventRequest();
            inValue.ExternalEvent = ExternalEvent;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).AddExternalEventAsync(inValue);
        }
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetRemoteControlCategoriesResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetRemoteControlCategoriesAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetRemoteControlCategoriesRequest request)
        {
            return base.Channel.GetRemoteControlCategoriesAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetRemoteControlCategoriesResponse> GetRemoteControlCategoriesAsync(string Token)
        {
            v2_0_0_3088.GetRemoteControlCategoriesRequest inValue = new v2_0_0_3088.GetRemoteControlCategoriesRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetRemoteControlCategoriesAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetBioPrintFromReaderResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetBioPrintFromReaderAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetBioPrintFromReaderRequest request)
        {
            return base.Channel.GetBioPrintFromReaderAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetBioPrintFromReaderResponse> GetBioPrintFromReaderAsync(int DeviceId, string PrintType, string Token)
        {
            v2_0_0_3088.GetBioPrintFromReaderRequest inValue = new v2_0_0_3088.GetBioPrintFromReaderRequest();
            inValue.DeviceId = DeviceId;
            inValue.PrintType = PrintType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetBioPrintFromReaderAsync(inValue);
        }
        
		/// <summary>
		/// Вычитка отпечатка пальца с указанного устройства.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult<string>> GetBioPrintFromReaderAsync(models.GetBioPrintFromReaderRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.GetBioPrintFromReaderAsync(request.DeviceId, request.PrintType, request.Token);
			return ApiExtensions.GetApiResult<string>(result.@return.Success, result.@return.OperationResult, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CancelBioPrintReadingResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CancelBioPrintReadingAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CancelBioPrintReadingRequest request)
        {
            return base.Channel.CancelBioPrintReadingAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CancelBioPrintReadingResponse> CancelBioPrintReadingAsync(int DeviceId, string PrintType, string Token)
        {
            v2_0_0_3088.CancelBioPrintReadingRequest inValue = new v2_0_0_3088.CancelBioPrintReadingRequest();
            inValue.DeviceId = DeviceId;
            inValue.PrintType = PrintType;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CancelBioPrintReadingAsync(inValue);
        }
        
		/// <summary>
		/// Отмена вычитки отпечатка пальца с указанного устройства.
		/// </summary>
		public async System.Threading.Tasks.Task<IApiResult> CancelBioPrintReadingAsync(models.CancelBioPrintReadingRequest request, System.Threading.CancellationToken token)
		{
			var result = await this.CancelBioPrintReadingAsync(request.DeviceId, request.PrintType, request.Token);
			return ApiExtensions.GetApiResult<bool>(result.@return.Success, result.@return.Success, _mapper.Map<models.TServiceError>(result.@return.ServiceError));
		}
		
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetRoomsResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetRoomsAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetRoomsRequest request)
        {
            return base.Channel.GetRoomsAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetRoomsResponse> GetRoomsAsync(string Token)
        {
            v2_0_0_3088.GetRoomsRequest inValue = new v2_0_0_3088.GetRoomsRequest();
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetRoomsAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.GetRoomByIdResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.GetRoomByIdAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.GetRoomByIdRequest request)
        {
            return base.Channel.GetRoomByIdAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<GetRoomByIdResponse> GetRoomByIdAsync(int Id, string Token)
        {
            v2_0_0_3088.GetRoomByIdRequest inValue = new v2_0_0_3088.GetRoomByIdRequest();
            inValue.Id = Id;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).GetRoomByIdAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.SearchRoomResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.SearchRoomAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.SearchRoomRequest request)
        {
            return base.Channel.SearchRoomAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<SearchRoomResponse> SearchRoomAsync(string Name, string Token)
        {
            v2_0_0_3088.SearchRoomRequest inValue = new v2_0_0_3088.SearchRoomRequest();
            inValue.Name = Name;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).SearchRoomAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.CreateRoomResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.CreateRoomAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.CreateRoomRequest request)
        {
            return base.Channel.CreateRoomAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<CreateRoomResponse> CreateRoomAsync(v2_0_0_3088.TRoom Room, string Token)
        {
            v2_0_0_3088.CreateRoomRequest inValue = new v2_0_0_3088.CreateRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).CreateRoomAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateRoomResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.UpdateRoomAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.UpdateRoomRequest request)
        {
            return base.Channel.UpdateRoomAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<UpdateRoomResponse> UpdateRoomAsync(v2_0_0_3088.TRoom Room, string Token)
        {
            v2_0_0_3088.UpdateRoomRequest inValue = new v2_0_0_3088.UpdateRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).UpdateRoomAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteRoomResponse> dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro.DeleteRoomAsync(dralaria.driver.bolid.module.api.v2_0_0_3088.DeleteRoomRequest request)
        {
            return base.Channel.DeleteRoomAsync(request);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public System.Threading.Tasks.Task<DeleteRoomResponse> DeleteRoomAsync(v2_0_0_3088.TRoom Room, string Token)
        {
            v2_0_0_3088.DeleteRoomRequest inValue = new v2_0_0_3088.DeleteRoomRequest();
            inValue.Room = Room;
            inValue.Token = Token;
            return  ((IOrionPro)(this)).DeleteRoomAsync(inValue);
        }
        
        /// <summary>
        /// <inheritdoc cref="ICommunicationObject.Open()" />
        /// </summary>
        public virtual System.Threading.Tasks.Task OpenAsync()
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        public void Dispose()
        {
            base.Close();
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
                return new System.ServiceModel.EndpointAddress("http://10.0.11.181:8090/soap/IOrionPro");
            }
            throw new System.InvalidOperationException(string.Format("Не удалось найти конечную точку с именем \"{0}\".", endpointConfiguration));
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public enum EndpointConfiguration
        {
            
            /// <summary>
            /// <inheritdoc />
            /// </summary>
            IOrionProPort,
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding()
        {
            return OrionProClient.GetBindingForEndpoint(EndpointConfiguration.IOrionProPort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress()
        {
            return OrionProClient.GetEndpointAddress(EndpointConfiguration.IOrionProPort);
        }
    }
}
