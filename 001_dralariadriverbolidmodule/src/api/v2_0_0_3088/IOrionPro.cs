// The 2.0.0 server's service contract, with the message contracts and types that the generated client
// (OrionProClient.cs) names and the other files of this folder do not hold; written from the client's calls.
// RPC/encoded SOAP: each operation is one wrapper element named after it in urn:OrionProIntf-IOrionPro.
namespace dralaria.driver.bolid.module.api.v2_0_0_3088 {
    using Body = System.ServiceModel.MessageBodyMemberAttribute;
    using Operation = System.ServiceModel.OperationContractAttribute;
    using Soap = System.Xml.Serialization.SoapTypeAttribute;
    using Wrapper = System.ServiceModel.MessageContractAttribute;

    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:OrionProIntf-IOrionPro", ConfigurationName="dralaria.driver.bolid.module.api.v2_0_0_3088.IOrionPro")]
    [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
    public interface IOrionPro {
        /// <summary>
        /// WCF sends each Action value as the SOAP action of the request. It is built as the
        /// contract namespace, a '#', and the operation name, so "urn:OrionProIntf-IOrionPro" + "#"
        /// + "GetReplService" gives the value on this line. Keep it in step with the WrapperName on
        /// the matching request class. ReplyAction "*" means the client does not require any
        /// particular action on the reply. Each method returns a Task that completes once the reply
        /// has been read into the response message type.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetReplService", ReplyAction="*")]
        Task<GetReplServiceResponse> GetReplServiceAsync(GetReplServiceRequest request);
        /// <summary>
        /// The order of methods in this interface has no effect on the wire. WCF matches each
        /// operation by its Action and wrapper element names alone, so operations can be regrouped
        /// here without changing a request. Renaming a method alone is also harmless, as long as
        /// the Action string and wrapper names stay the same.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetServiceInfo", ReplyAction="*")]
        Task<GetServiceInfoResponse> GetServiceInfoAsync(GetServiceInfoRequest request);
        /// <summary>
        /// The request and reply message types named here must have WrapperName values
        /// "GetAdditionalTypesForItemType" and "GetAdditionalTypesForItemTypeResponse". The reply's
        /// wrapper element is the operation name plus "Response", the same pattern every response
        /// class below follows.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAdditionalTypesForItemType", ReplyAction="*")]
        Task<GetAdditionalTypesForItemTypeResponse> GetAdditionalTypesForItemTypeAsync(GetAdditionalTypesForItemTypeRequest request);
        /// <summary>
        /// GetEventTypes sends only the session Token. GetAccessLevelsCount, GetAccessZones,
        /// GetDepartments, GetPositions and several other list calls below share that one-part
        /// request shape.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventTypes", ReplyAction="*")]
        Task<GetEventTypesResponse> GetEventTypesAsync(GetEventTypesRequest request);
        /// <summary>
        /// GetEventTypesForItemType narrows the request with an ItemType string and an
        /// AdditionalType int. ItemType is the same kind of string that TItem, TDeviceItem,
        /// TAccessLevelItem and TReaderItem carry below.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventTypesForItemType", ReplyAction="*")]
        Task<GetEventTypesForItemTypeResponse> GetEventTypesForItemTypeAsync(GetEventTypesForItemTypeRequest request);
        /// <summary>
        /// GetEvents is the widest query in the contract: a time window, event types, paging by
        /// Offset and Count, and four entity filter arrays, all sent with Token. GetEventsCount and
        /// SubscribeEvents take the same filter arrays, so one filter set built by a caller can be
        /// reused across all three calls.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEvents", ReplyAction="*")]
        Task<GetEventsResponse> GetEventsAsync(GetEventsRequest request);
        /// <summary>
        /// GetEventsFromId replaces GetEvents' time window and paging with a single Id. It keeps
        /// the same five filter arrays and Token, in the same relative order.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventsFromId", ReplyAction="*")]
        Task<GetEventsFromIdResponse> GetEventsFromIdAsync(GetEventsFromIdRequest request);
        /// <summary>
        /// GetEventsCount returns a TOperationResultInt. Its request is GetEvents' request without
        /// Offset and Count, so its Order numbers shift down by two from Persons onward.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventsCount", ReplyAction="*")]
        Task<GetEventsCountResponse> GetEventsCountAsync(GetEventsCountRequest request);
        /// <summary>
        /// Both subscribe operations register a CallBackUrl and a JSONRPCMethodName instead of
        /// returning data in the SOAP reply. Results for the subscription are not read through this
        /// contract.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#SubscribeEvents", ReplyAction="*")]
        Task<SubscribeEventsResponse> SubscribeEventsAsync(SubscribeEventsRequest request);
        /// <summary>
        /// CheckEventSubscription names the subscription by SubscriberToken and also sends the
        /// session Token. These are two separate string parts, so passing the session token in both
        /// slots is a different request.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#CheckEventSubscription", ReplyAction="*")]
        Task<CheckEventSubscriptionResponse> CheckEventSubscriptionAsync(CheckEventSubscriptionRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UnsubscribeEvents", ReplyAction="*")]
        Task<UnsubscribeEventsResponse> UnsubscribeEventsAsync(UnsubscribeEventsRequest request);
        /// <summary>
        /// SubscribeStates differs from SubscribeEvents in its filter: a flat TItem array, instead
        /// of event types, persons, entry points, sections and section groups.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#SubscribeStates", ReplyAction="*")]
        Task<SubscribeStatesResponse> SubscribeStatesAsync(SubscribeStatesRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CheckStatesSubscription", ReplyAction="*")]
        Task<CheckStatesSubscriptionResponse> CheckStatesSubscriptionAsync(CheckStatesSubscriptionRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UnsubscribeStates", ReplyAction="*")]
        Task<UnsubscribeStatesResponse> UnsubscribeStatesAsync(UnsubscribeStatesRequest request);
        /// <summary>
        /// Access levels are read in three ways: a paged list, a single lookup by Id, and a count.
        /// The list and count requests carry no filter, so Offset and Count are the only way to
        /// narrow the list.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAccessLevels", ReplyAction="*")]
        Task<GetAccessLevelsResponse> GetAccessLevelsAsync(GetAccessLevelsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAccessLevelById", ReplyAction="*")]
        Task<GetAccessLevelByIdResponse> GetAccessLevelByIdAsync(GetAccessLevelByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAccessLevelsCount", ReplyAction="*")]
        Task<GetAccessLevelsCountResponse> GetAccessLevelsCountAsync(GetAccessLevelsCountRequest request);
        /// <summary>
        /// GetAccessZones takes no paging parts at all, unlike GetAccessLevels and GetEntryPoints.
        /// The whole result set comes back in one TOperationResultAccessZones reply.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAccessZones", ReplyAction="*")]
        Task<GetAccessZonesResponse> GetAccessZonesAsync(GetAccessZonesRequest request);
        /// <summary>
        /// GetEntryPoints, GetEntryPointsCount and GetEntryPointById follow the same list, count
        /// and by-Id pattern as the access level operations above.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEntryPoints", ReplyAction="*")]
        Task<GetEntryPointsResponse> GetEntryPointsAsync(GetEntryPointsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEntryPointsCount", ReplyAction="*")]
        Task<GetEntryPointsCountResponse> GetEntryPointsCountAsync(GetEntryPointsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEntryPointById", ReplyAction="*")]
        Task<GetEntryPointByIdResponse> GetEntryPointByIdAsync(GetEntryPointByIdRequest request);
        /// <summary>
        /// Persons can be looked up in several ways: paged with a flat Filter, searched with a
        /// jagged Filters array, or fetched singly by Id, ExternalId, AdditionalExternalId, TabNum
        /// or card number. Every single-person request except GetPersonPassList carries
        /// WithoutPhoto, so a caller can leave the photo out per call.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersons", ReplyAction="*")]
        Task<GetPersonsResponse> GetPersonsAsync(GetPersonsRequest request);
        /// <summary>
        /// SearchPersons takes string[][] Filters, while GetPersons and GetPersonsCount take a flat
        /// string[] Filter. The two shapes are not interchangeable when a request is built.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#SearchPersons", ReplyAction="*")]
        Task<SearchPersonsResponse> SearchPersonsAsync(SearchPersonsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonsCount", ReplyAction="*")]
        Task<GetPersonsCountResponse> GetPersonsCountAsync(GetPersonsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonsForEntryPoint", ReplyAction="*")]
        Task<GetPersonsForEntryPointResponse> GetPersonsForEntryPointAsync(GetPersonsForEntryPointRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonById", ReplyAction="*")]
        Task<GetPersonByIdResponse> GetPersonByIdAsync(GetPersonByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonByExternalId", ReplyAction="*")]
        Task<GetPersonByExternalIdResponse> GetPersonByExternalIdAsync(GetPersonByExternalIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonByAdditionalExternalId", ReplyAction="*")]
        Task<GetPersonByAdditionalExternalIdResponse> GetPersonByAdditionalExternalIdAsync(GetPersonByAdditionalExternalIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonByTabNumber", ReplyAction="*")]
        Task<GetPersonByTabNumberResponse> GetPersonByTabNumberAsync(GetPersonByTabNumberRequest request);
        /// <summary>
        /// AddPerson and UpdatePerson both send a whole TPersonData and read back a
        /// TOperationResultPersonData. UpdatePerson adds the AllowClearPhoto flag between the
        /// person and the Token.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddPerson", ReplyAction="*")]
        Task<AddPersonResponse> AddPersonAsync(AddPersonRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdatePerson", ReplyAction="*")]
        Task<UpdatePersonResponse> UpdatePersonAsync(UpdatePersonRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonPassList", ReplyAction="*")]
        Task<GetPersonPassListResponse> GetPersonPassListAsync(GetPersonPassListRequest request);
        /// <summary>
        /// GetPersonByPass and GetPersonPassListByPass identify the pass by CardNo together with a
        /// CodeType int. The same CardNo sent with a different CodeType is therefore a different
        /// request.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonByPass", ReplyAction="*")]
        Task<GetPersonByPassResponse> GetPersonByPassAsync(GetPersonByPassRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonPassListByPass", ReplyAction="*")]
        Task<GetPersonPassListByPassResponse> GetPersonPassListByPassAsync(GetPersonPassListByPassRequest request);
        /// <summary>
        /// There are two ways to issue a pass. PutPassWithAccLevels binds a card to access levels
        /// with a date range and a CodeType. PutPassWithEntryPoints binds it to entry points and
        /// access zones with date and time ranges and weekend and holiday ints, and carries no
        /// CodeType part.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#PutPassWithAccLevels", ReplyAction="*")]
        Task<PutPassWithAccLevelsResponse> PutPassWithAccLevelsAsync(PutPassWithAccLevelsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#PutPassWithEntryPoints", ReplyAction="*")]
        Task<PutPassWithEntryPointsResponse> PutPassWithEntryPointsAsync(PutPassWithEntryPointsRequest request);
        /// <summary>
        /// BlockPass replies with a TOperationResultString, and BlockPerson with a
        /// TOperationResultStrings holding a string array. Code that handles both must read
        /// OperationResult as a single string in the first case and as an array in the second.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#BlockPass", ReplyAction="*")]
        Task<BlockPassResponse> BlockPassAsync(BlockPassRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#BlockPerson", ReplyAction="*")]
        Task<BlockPersonResponse> BlockPersonAsync(BlockPersonRequest request);
        /// <summary>
        /// DeletePass and DeletePerson mirror the block pair in their results: DeletePass returns
        /// one string and DeletePerson a string array.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeletePass", ReplyAction="*")]
        Task<DeletePassResponse> DeletePassAsync(DeletePassRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeletePerson", ReplyAction="*")]
        Task<DeletePersonResponse> DeletePersonAsync(DeletePersonRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#StopPerson", ReplyAction="*")]
        Task<StopPersonResponse> StopPersonAsync(StopPersonRequest request);
        /// <summary>
        /// Companies, departments, positions, exit groups and rooms each follow the same set of
        /// operations: list, by Id, search by Name, then create, update and delete with the whole
        /// entity object.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCompanies", ReplyAction="*")]
        Task<GetCompaniesResponse> GetCompaniesAsync(GetCompaniesRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCompanyById", ReplyAction="*")]
        Task<GetCompanyByIdResponse> GetCompanyByIdAsync(GetCompanyByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#SearchCompany", ReplyAction="*")]
        Task<SearchCompanyResponse> SearchCompanyAsync(SearchCompanyRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreateCompany", ReplyAction="*")]
        Task<CreateCompanyResponse> CreateCompanyAsync(CreateCompanyRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateCompany", ReplyAction="*")]
        Task<UpdateCompanyResponse> UpdateCompanyAsync(UpdateCompanyRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteCompany", ReplyAction="*")]
        Task<DeleteCompanyResponse> DeleteCompanyAsync(DeleteCompanyRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDepartments", ReplyAction="*")]
        Task<GetDepartmentsResponse> GetDepartmentsAsync(GetDepartmentsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDepartmentById", ReplyAction="*")]
        Task<GetDepartmentByIdResponse> GetDepartmentByIdAsync(GetDepartmentByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#SearchDepartment", ReplyAction="*")]
        Task<SearchDepartmentResponse> SearchDepartmentAsync(SearchDepartmentRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreateDepartment", ReplyAction="*")]
        Task<CreateDepartmentResponse> CreateDepartmentAsync(CreateDepartmentRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateDepartment", ReplyAction="*")]
        Task<UpdateDepartmentResponse> UpdateDepartmentAsync(UpdateDepartmentRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteDepartment", ReplyAction="*")]
        Task<DeleteDepartmentResponse> DeleteDepartmentAsync(DeleteDepartmentRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCompanyDepartments", ReplyAction="*")]
        Task<GetCompanyDepartmentsResponse> GetCompanyDepartmentsAsync(GetCompanyDepartmentsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPositions", ReplyAction="*")]
        Task<GetPositionsResponse> GetPositionsAsync(GetPositionsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPositionById", ReplyAction="*")]
        Task<GetPositionByIdResponse> GetPositionByIdAsync(GetPositionByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#SearchPosition", ReplyAction="*")]
        Task<SearchPositionResponse> SearchPositionAsync(SearchPositionRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreatePosition", ReplyAction="*")]
        Task<CreatePositionResponse> CreatePositionAsync(CreatePositionRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdatePosition", ReplyAction="*")]
        Task<UpdatePositionResponse> UpdatePositionAsync(UpdatePositionRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeletePosition", ReplyAction="*")]
        Task<DeletePositionResponse> DeletePositionAsync(DeletePositionRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#SearchExitGroup", ReplyAction="*")]
        Task<SearchExitGroupResponse> SearchExitGroupAsync(SearchExitGroupRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreateExitGroup", ReplyAction="*")]
        Task<CreateExitGroupResponse> CreateExitGroupAsync(CreateExitGroupRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateExitGroup", ReplyAction="*")]
        Task<UpdateExitGroupResponse> UpdateExitGroupAsync(UpdateExitGroupRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteExitGroup", ReplyAction="*")]
        Task<DeleteExitGroupResponse> DeleteExitGroupAsync(DeleteExitGroupRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetExitGroups", ReplyAction="*")]
        Task<GetExitGroupsResponse> GetExitGroupsAsync(GetExitGroupsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetExitGroupById", ReplyAction="*")]
        Task<GetExitGroupByIdResponse> GetExitGroupByIdAsync(GetExitGroupByIdRequest request);
        /// <summary>
        /// The ByPass variants of delete, stop and block act on a person found by CardNo and
        /// CodeType, not by a TPersonData object. They give a caller a way to act when only the
        /// card number is known.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeletePersonByPass", ReplyAction="*")]
        Task<DeletePersonByPassResponse> DeletePersonByPassAsync(DeletePersonByPassRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#StopPersonByPass", ReplyAction="*")]
        Task<StopPersonByPassResponse> StopPersonByPassAsync(StopPersonByPassRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#BlockPersonByPass", ReplyAction="*")]
        Task<BlockPersonByPassResponse> BlockPersonByPassAsync(BlockPersonByPassRequest request);
        /// <summary>
        /// A time window holds intervals. Windows are created, deleted, listed, read and edited as
        /// TTimeWindow objects, while intervals are added under a window and then edited or deleted
        /// on their own.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreateTimeWindow", ReplyAction="*")]
        Task<CreateTimeWindowResponse> CreateTimeWindowAsync(CreateTimeWindowRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteTimeWindow", ReplyAction="*")]
        Task<DeleteTimeWindowResponse> DeleteTimeWindowAsync(DeleteTimeWindowRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetTimeWindows", ReplyAction="*")]
        Task<GetTimeWindowsResponse> GetTimeWindowsAsync(GetTimeWindowsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetTimeWindowById", ReplyAction="*")]
        Task<GetTimeWindowByIdResponse> GetTimeWindowByIdAsync(GetTimeWindowByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#EditTimeWindow", ReplyAction="*")]
        Task<EditTimeWindowResponse> EditTimeWindowAsync(EditTimeWindowRequest request);
        /// <summary>
        /// AddTimeInterval is the only interval call that also names the window. Edit and delete
        /// send only the TTimeInterval, which carries its own TimeWindowId.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddTimeInterval", ReplyAction="*")]
        Task<AddTimeIntervalResponse> AddTimeIntervalAsync(AddTimeIntervalRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#EditTimeInterval", ReplyAction="*")]
        Task<EditTimeIntervalResponse> EditTimeIntervalAsync(EditTimeIntervalRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteTimeInterval", ReplyAction="*")]
        Task<DeleteTimeIntervalResponse> DeleteTimeIntervalAsync(DeleteTimeIntervalRequest request);
        /// <summary>
        /// Access levels are edited the same way as time windows: the level is created, edited and
        /// deleted whole, and its TAccessLevelItem entries are added with the level, then edited or
        /// deleted on their own.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreateAccessLevel", ReplyAction="*")]
        Task<CreateAccessLevelResponse> CreateAccessLevelAsync(CreateAccessLevelRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteAccessLevel", ReplyAction="*")]
        Task<DeleteAccessLevelResponse> DeleteAccessLevelAsync(DeleteAccessLevelRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddAccessLevelItem", ReplyAction="*")]
        Task<AddAccessLevelItemResponse> AddAccessLevelItemAsync(AddAccessLevelItemRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#EditAccessLevelItem", ReplyAction="*")]
        Task<EditAccessLevelItemResponse> EditAccessLevelItemAsync(EditAccessLevelItemRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteAccessLevelItem", ReplyAction="*")]
        Task<DeleteAccessLevelItemResponse> DeleteAccessLevelItemAsync(DeleteAccessLevelItemRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#EditAccessLevel", ReplyAction="*")]
        Task<EditAccessLevelResponse> EditAccessLevelAsync(EditAccessLevelRequest request);
        /// <summary>
        /// Key data is looked up by card number and CodeType or by Id, counted, listed, added,
        /// deleted and updated. TKeyData below is the record the by-card reply carries inside a
        /// TOperationResultKeyData.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetKeyData", ReplyAction="*")]
        Task<GetKeyDataResponse> GetKeyDataAsync(GetKeyDataRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetKeyDataById", ReplyAction="*")]
        Task<GetKeyDataByIdResponse> GetKeyDataByIdAsync(GetKeyDataByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetKeysCount", ReplyAction="*")]
        Task<GetKeysCountResponse> GetKeysCountAsync(GetKeysCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetKeys", ReplyAction="*")]
        Task<GetKeysResponse> GetKeysAsync(GetKeysRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddKey", ReplyAction="*")]
        Task<AddKeyResponse> AddKeyAsync(AddKeyRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteKey", ReplyAction="*")]
        Task<DeleteKeyResponse> DeleteKeyAsync(DeleteKeyRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateKeyData", ReplyAction="*")]
        Task<UpdateKeyDataResponse> UpdateKeyDataAsync(UpdateKeyDataRequest request);
        /// <summary>
        /// GetComPorts, GetComputers and GetDevices list the objects modelled below by TComPort,
        /// TComputer and TDevice. Those types link to each other through their ComputerId and
        /// ComPortId ints.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetComPorts", ReplyAction="*")]
        Task<GetComPortsResponse> GetComPortsAsync(GetComPortsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetComputers", ReplyAction="*")]
        Task<GetComputersResponse> GetComputersAsync(GetComputersRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAbdParameters", ReplyAction="*")]
        Task<GetAbdParametersResponse> GetAbdParametersAsync(GetAbdParametersRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateAbdParameter", ReplyAction="*")]
        Task<UpdateAbdParameterResponse> UpdateAbdParameterAsync(UpdateAbdParameterRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDevices", ReplyAction="*")]
        Task<GetDevicesResponse> GetDevicesAsync(GetDevicesRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDeviceById", ReplyAction="*")]
        Task<GetDeviceByIdResponse> GetDeviceByIdAsync(GetDeviceByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDevicesItems", ReplyAction="*")]
        Task<GetDevicesItemsResponse> GetDevicesItemsAsync(GetDevicesItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDeviceItems", ReplyAction="*")]
        Task<GetDeviceItemsResponse> GetDeviceItemsAsync(GetDeviceItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDeviceItemById", ReplyAction="*")]
        Task<GetDeviceItemByIdResponse> GetDeviceItemByIdAsync(GetDeviceItemByIdRequest request);
        /// <summary>
        /// Sections and section groups each offer a list, a count and a by-Id lookup. The group
        /// requests add an IsIncludeItems flag that decides whether the member sections come back
        /// with each group.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSections", ReplyAction="*")]
        Task<GetSectionsResponse> GetSectionsAsync(GetSectionsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionsCount", ReplyAction="*")]
        Task<GetSectionsCountResponse> GetSectionsCountAsync(GetSectionsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionById", ReplyAction="*")]
        Task<GetSectionByIdResponse> GetSectionByIdAsync(GetSectionByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionsGroups", ReplyAction="*")]
        Task<GetSectionsGroupsResponse> GetSectionsGroupsAsync(GetSectionsGroupsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionsGroupsCount", ReplyAction="*")]
        Task<GetSectionsGroupsCountResponse> GetSectionsGroupsCountAsync(GetSectionsGroupsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionsGroupById", ReplyAction="*")]
        Task<GetSectionsGroupByIdResponse> GetSectionsGroupByIdAsync(GetSectionsGroupByIdRequest request);
        /// <summary>
        /// GetItems pages over items by Offset and Count. GetItemById needs both the Id and an
        /// ItemType string, so an Id alone does not pick out an item.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetItems", ReplyAction="*")]
        Task<GetItemsResponse> GetItemsAsync(GetItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetItemsCount", ReplyAction="*")]
        Task<GetItemsCountResponse> GetItemsCountAsync(GetItemsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetItemById", ReplyAction="*")]
        Task<GetItemByIdResponse> GetItemByIdAsync(GetItemByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetItemsByTimeOfChange", ReplyAction="*")]
        Task<GetItemsByTimeOfChangeResponse> GetItemsByTimeOfChangeAsync(GetItemsByTimeOfChangeRequest request);
        /// <summary>
        /// The three conversion operations and ConvertImageToBioTemplate carry no Token part,
        /// unlike nearly every other request. They are built and sent without a session.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#ConvertWiegandToTouchMemory", ReplyAction="*")]
        Task<ConvertWiegandToTouchMemoryResponse> ConvertWiegandToTouchMemoryAsync(ConvertWiegandToTouchMemoryRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#ConvertPinToTouchMemory", ReplyAction="*")]
        Task<ConvertPinToTouchMemoryResponse> ConvertPinToTouchMemoryAsync(ConvertPinToTouchMemoryRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPinFromTouchMemory", ReplyAction="*")]
        Task<GetPinFromTouchMemoryResponse> GetPinFromTouchMemoryAsync(GetPinFromTouchMemoryRequest request);
        /// <summary>
        /// Items can be listed per section group or per section, each with a matching count call.
        /// Both list requests page by Offset and Count.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionsGroupsItems", ReplyAction="*")]
        Task<GetSectionsGroupsItemsResponse> GetSectionsGroupsItemsAsync(GetSectionsGroupsItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionsGroupsItemsCount", ReplyAction="*")]
        Task<GetSectionsGroupsItemsCountResponse> GetSectionsGroupsItemsCountAsync(GetSectionsGroupsItemsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionItems", ReplyAction="*")]
        Task<GetSectionItemsResponse> GetSectionItemsAsync(GetSectionItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetSectionItemsCount", ReplyAction="*")]
        Task<GetSectionItemsCountResponse> GetSectionItemsCountAsync(GetSectionItemsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonsWithEmptyPassList", ReplyAction="*")]
        Task<GetPersonsWithEmptyPassListResponse> GetPersonsWithEmptyPassListAsync(GetPersonsWithEmptyPassListRequest request);
        /// <summary>
        /// SendPasswordToEmail sends a Login and an Email and no Token. Like GetLoginToken, it can
        /// be called before any session exists.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#SendPasswordToEmail", ReplyAction="*")]
        Task<SendPasswordToEmailResponse> SendPasswordToEmailAsync(SendPasswordToEmailRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventsGroups", ReplyAction="*")]
        Task<GetEventsGroupsResponse> GetEventsGroupsAsync(GetEventsGroupsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventsGroupById", ReplyAction="*")]
        Task<GetEventsGroupByIdResponse> GetEventsGroupByIdAsync(GetEventsGroupByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetEventsGroupsByEventTypeId", ReplyAction="*")]
        Task<GetEventsGroupsByEventTypeIdResponse> GetEventsGroupsByEventTypeIdAsync(GetEventsGroupsByEventTypeIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonCustomFields", ReplyAction="*")]
        Task<GetPersonCustomFieldsResponse> GetPersonCustomFieldsAsync(GetPersonCustomFieldsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#SetPersonCustomFieldValue", ReplyAction="*")]
        Task<SetPersonCustomFieldValueResponse> SetPersonCustomFieldValueAsync(SetPersonCustomFieldValueRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#ConvertImageToBioTemplate", ReplyAction="*")]
        Task<ConvertImageToBioTemplateResponse> ConvertImageToBioTemplateAsync(ConvertImageToBioTemplateRequest request);
        /// <summary>
        /// Visits are read by Id, by person Id or by impersonal person Id. All three requests have
        /// the same Id and Token shape, so only the operation name tells the server which kind of
        /// Id was sent.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetVisits", ReplyAction="*")]
        Task<GetVisitsResponse> GetVisitsAsync(GetVisitsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetVisitById", ReplyAction="*")]
        Task<GetVisitByIdResponse> GetVisitByIdAsync(GetVisitByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetVisitByImpersonalPersonId", ReplyAction="*")]
        Task<GetVisitByImpersonalPersonIdResponse> GetVisitByImpersonalPersonIdAsync(GetVisitByImpersonalPersonIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetVisitByPersonId", ReplyAction="*")]
        Task<GetVisitByPersonIdResponse> GetVisitByPersonIdAsync(GetVisitByPersonIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddVisit", ReplyAction="*")]
        Task<AddVisitResponse> AddVisitAsync(AddVisitRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteVisit", ReplyAction="*")]
        Task<DeleteVisitResponse> DeleteVisitAsync(DeleteVisitRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateVisit", ReplyAction="*")]
        Task<UpdateVisitResponse> UpdateVisitAsync(UpdateVisitRequest request);
        /// <summary>
        /// The change-log pair reads the log by count and then by BeginNumber with paging. Each
        /// GetChanged operation after it asks for one entity kind changed between BeginTime and
        /// EndTime.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDbChangeLogItemsCount", ReplyAction="*")]
        Task<GetDbChangeLogItemsCountResponse> GetDbChangeLogItemsCountAsync(GetDbChangeLogItemsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetDbChangeLogItems", ReplyAction="*")]
        Task<GetDbChangeLogItemsResponse> GetDbChangeLogItemsAsync(GetDbChangeLogItemsRequest request);
        /// <summary>
        /// The seven GetChanged requests share one exact shape: BeginTime, EndTime and Token at
        /// Orders 0 to 2. One window can be reused across all of them when changes are synced.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedPersons", ReplyAction="*")]
        Task<GetChangedPersonsResponse> GetChangedPersonsAsync(GetChangedPersonsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedKeys", ReplyAction="*")]
        Task<GetChangedKeysResponse> GetChangedKeysAsync(GetChangedKeysRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedEntryPoints", ReplyAction="*")]
        Task<GetChangedEntryPointsResponse> GetChangedEntryPointsAsync(GetChangedEntryPointsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedAccessLevels", ReplyAction="*")]
        Task<GetChangedAccessLevelsResponse> GetChangedAccessLevelsAsync(GetChangedAccessLevelsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedAccessLevelItems", ReplyAction="*")]
        Task<GetChangedAccessLevelItemsResponse> GetChangedAccessLevelItemsAsync(GetChangedAccessLevelItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedTimeWindows", ReplyAction="*")]
        Task<GetChangedTimeWindowsResponse> GetChangedTimeWindowsAsync(GetChangedTimeWindowsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetChangedTimeIntervals", ReplyAction="*")]
        Task<GetChangedTimeIntervalsResponse> GetChangedTimeIntervalsAsync(GetChangedTimeIntervalsRequest request);
        /// <summary>
        /// Cars and things follow the same pattern: list, by Id, add, delete and update, plus a
        /// person link that is added, deleted and listed. Cars also have a reverse lookup through
        /// GetCarPersons.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCameras", ReplyAction="*")]
        Task<GetCamerasResponse> GetCamerasAsync(GetCamerasRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCars", ReplyAction="*")]
        Task<GetCarsResponse> GetCarsAsync(GetCarsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCarById", ReplyAction="*")]
        Task<GetCarByIdResponse> GetCarByIdAsync(GetCarByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddCar", ReplyAction="*")]
        Task<AddCarResponse> AddCarAsync(AddCarRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteCar", ReplyAction="*")]
        Task<DeleteCarResponse> DeleteCarAsync(DeleteCarRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateCar", ReplyAction="*")]
        Task<UpdateCarResponse> UpdateCarAsync(UpdateCarRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddPersonCar", ReplyAction="*")]
        Task<AddPersonCarResponse> AddPersonCarAsync(AddPersonCarRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeletePersonCar", ReplyAction="*")]
        Task<DeletePersonCarResponse> DeletePersonCarAsync(DeletePersonCarRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonCars", ReplyAction="*")]
        Task<GetPersonCarsResponse> GetPersonCarsAsync(GetPersonCarsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetCarPersons", ReplyAction="*")]
        Task<GetCarPersonsResponse> GetCarPersonsAsync(GetCarPersonsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetThings", ReplyAction="*")]
        Task<GetThingsResponse> GetThingsAsync(GetThingsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetThingById", ReplyAction="*")]
        Task<GetThingByIdResponse> GetThingByIdAsync(GetThingByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddThing", ReplyAction="*")]
        Task<AddThingResponse> AddThingAsync(AddThingRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteThing", ReplyAction="*")]
        Task<DeleteThingResponse> DeleteThingAsync(DeleteThingRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateThing", ReplyAction="*")]
        Task<UpdateThingResponse> UpdateThingAsync(UpdateThingRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddPersonThing", ReplyAction="*")]
        Task<AddPersonThingResponse> AddPersonThingAsync(AddPersonThingRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeletePersonThing", ReplyAction="*")]
        Task<DeletePersonThingResponse> DeletePersonThingAsync(DeletePersonThingRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetPersonThings", ReplyAction="*")]
        Task<GetPersonThingsResponse> GetPersonThingsAsync(GetPersonThingsRequest request);
        /// <summary>
        /// GetLoginToken sends Login and Md5Passw without a Token and replies with a
        /// TOperationResultString. ExtendTokenExpiration sends only the Token and gets back the
        /// same result type.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetLoginToken", ReplyAction="*")]
        Task<GetLoginTokenResponse> GetLoginTokenAsync(GetLoginTokenRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#ExtendTokenExpiration", ReplyAction="*")]
        Task<ExtendTokenExpirationResponse> ExtendTokenExpirationAsync(ExtendTokenExpirationRequest request);
        /// <summary>
        /// GetItemsForLogin sends Token first, then Login and a TItem array. This puts Token at
        /// Order 0, the reverse of the Token-last layout most requests use.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetItemsForLogin", ReplyAction="*")]
        Task<GetItemsForLoginResponse> GetItemsForLoginAsync(GetItemsForLoginRequest request);
        /// <summary>
        /// GetItemsStates and ControlItems both put Token first and both reply with a
        /// TOperationResultItems. The same TItem array can be used to query states and then to send
        /// commands.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetItemsStates", ReplyAction="*")]
        Task<GetItemsStatesResponse> GetItemsStatesAsync(GetItemsStatesRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#ControlItems", ReplyAction="*")]
        Task<ControlItemsResponse> ControlItemsAsync(ControlItemsRequest request);
        /// <summary>
        /// GetADCValues asks for values over a BeginTime to EndTime window for a TItem array. Its
        /// Token comes last, unlike GetItemsStates and ControlItems.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetADCValues", ReplyAction="*")]
        Task<GetADCValuesResponse> GetADCValuesAsync(GetADCValuesRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetScripts", ReplyAction="*")]
        Task<GetScriptsResponse> GetScriptsAsync(GetScriptsRequest request);
        /// <summary>
        /// Reader items are listed and counted by ReaderId, then added or deleted as TReaderItem
        /// records. Add returns the record in a TOperationResultReaderItem, and delete returns a
        /// plain TOperationResult.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetReaderItems", ReplyAction="*")]
        Task<GetReaderItemsResponse> GetReaderItemsAsync(GetReaderItemsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetReaderItemsCount", ReplyAction="*")]
        Task<GetReaderItemsCountResponse> GetReaderItemsCountAsync(GetReaderItemsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddReaderItem", ReplyAction="*")]
        Task<AddReaderItemResponse> AddReaderItemAsync(AddReaderItemRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteReaderItem", ReplyAction="*")]
        Task<DeleteReaderItemResponse> DeleteReaderItemAsync(DeleteReaderItemRequest request);
        /// <summary>
        /// Recognition channels offer the usual paged list, count and by-Id lookup. Only the list
        /// request carries Offset and Count.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetRecognitionChannels", ReplyAction="*")]
        Task<GetRecognitionChannelsResponse> GetRecognitionChannelsAsync(GetRecognitionChannelsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetRecognitionChannelsCount", ReplyAction="*")]
        Task<GetRecognitionChannelsCountResponse> GetRecognitionChannelsCountAsync(GetRecognitionChannelsCountRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetRecognitionChannelById", ReplyAction="*")]
        Task<GetRecognitionChannelByIdResponse> GetRecognitionChannelByIdAsync(GetRecognitionChannelByIdRequest request);
        /// <summary>
        /// Absence reason types are listed, read by Id, added and deleted. Absence reasons
        /// themselves are listed per person and added or deleted as TAbsenceReason objects.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAbsenceReasonTypes", ReplyAction="*")]
        Task<GetAbsenceReasonTypesResponse> GetAbsenceReasonTypesAsync(GetAbsenceReasonTypesRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAbsenceReasonTypeById", ReplyAction="*")]
        Task<GetAbsenceReasonTypeByIdResponse> GetAbsenceReasonTypeByIdAsync(GetAbsenceReasonTypeByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddAbsenceReasonType", ReplyAction="*")]
        Task<AddAbsenceReasonTypeResponse> AddAbsenceReasonTypeAsync(AddAbsenceReasonTypeRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteAbsenceReasonType", ReplyAction="*")]
        Task<DeleteAbsenceReasonTypeResponse> DeleteAbsenceReasonTypeAsync(DeleteAbsenceReasonTypeRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetAbsenceReasons", ReplyAction="*")]
        Task<GetAbsenceReasonsResponse> GetAbsenceReasonsAsync(GetAbsenceReasonsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddAbsenceReason", ReplyAction="*")]
        Task<AddAbsenceReasonResponse> AddAbsenceReasonAsync(AddAbsenceReasonRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteAbsenceReason", ReplyAction="*")]
        Task<DeleteAbsenceReasonResponse> DeleteAbsenceReasonAsync(DeleteAbsenceReasonRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#AddExternalEvent", ReplyAction="*")]
        Task<AddExternalEventResponse> AddExternalEventAsync(AddExternalEventRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetRemoteControlCategories", ReplyAction="*")]
        Task<GetRemoteControlCategoriesResponse> GetRemoteControlCategoriesAsync(GetRemoteControlCategoriesRequest request);
        /// <summary>
        /// GetBioPrintFromReader and CancelBioPrintReading send the same DeviceId, PrintType and
        /// Token parts. A cancel needs the same device and print type as the read it is meant to
        /// stop.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetBioPrintFromReader", ReplyAction="*")]
        Task<GetBioPrintFromReaderResponse> GetBioPrintFromReaderAsync(GetBioPrintFromReaderRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CancelBioPrintReading", ReplyAction="*")]
        Task<CancelBioPrintReadingResponse> CancelBioPrintReadingAsync(CancelBioPrintReadingRequest request);
        /// <summary>
        /// Rooms repeat the company and department pattern: list, by Id, search by Name, and
        /// create, update and delete with a whole TRoom.
        /// </summary>
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetRooms", ReplyAction="*")]
        Task<GetRoomsResponse> GetRoomsAsync(GetRoomsRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#GetRoomById", ReplyAction="*")]
        Task<GetRoomByIdResponse> GetRoomByIdAsync(GetRoomByIdRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#SearchRoom", ReplyAction="*")]
        Task<SearchRoomResponse> SearchRoomAsync(SearchRoomRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#CreateRoom", ReplyAction="*")]
        Task<CreateRoomResponse> CreateRoomAsync(CreateRoomRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#UpdateRoom", ReplyAction="*")]
        Task<UpdateRoomResponse> UpdateRoomAsync(UpdateRoomRequest request);
        [Operation(Action="urn:OrionProIntf-IOrionPro#DeleteRoom", ReplyAction="*")]
        Task<DeleteRoomResponse> DeleteRoomAsync(DeleteRoomRequest request);
    }

    [Wrapper(WrapperName="GetReplService", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetReplServiceRequest {
    }

    [Wrapper(WrapperName="GetReplServiceResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetReplServiceResponse {
        [Body(Namespace="", Order=0)] public bool @return;
    }

    [Wrapper(WrapperName="GetEventTypes", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventTypesRequest {
        /// <summary>
        /// In every request, Order fixes the sequence of child elements inside the wrapper. In RPC
        /// style that sequence is the parameter order, so Order values must follow the server's
        /// parameter list even where Token is not last. The Token string goes out as given, with no
        /// check here for null, empty or expired values.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetEventTypesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventTypesResponse { }

    [Wrapper(WrapperName="GetEventTypesForItemType", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventTypesForItemTypeRequest {
        /// <summary>
        /// ItemType is a free string, and nothing in this contract limits it to a set of values.
        /// </summary>
        [Body(Namespace="", Order=0)] public string ItemType;
        /// <summary>
        /// AdditionalType is a non-nullable int: leaving it unset sends 0, not an absent part.
        /// </summary>
        [Body(Namespace="", Order=1)] public int AdditionalType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetEventTypesForItemTypeResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventTypesForItemTypeResponse { }

    [Wrapper(WrapperName="GetEvents", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsRequest {
        /// <summary>
        /// BeginTime and EndTime are non-nullable DateTime parts, so an unset one goes out as
        /// default(DateTime), 0001-01-01T00:00:00, instead of being left out. Nothing here checks
        /// that BeginTime precedes EndTime.
        /// </summary>
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        /// <summary>
        /// EventTypes and the four arrays after it filter the query with whole objects, not Id
        /// lists. Each element is serialized with all its members, even when only an Id would
        /// identify it.
        /// </summary>
        [Body(Namespace="", Order=2)] public TEventType[] EventTypes;
        /// <summary>
        /// Offset and Count are sent as plain ints with no range check on this side. Negative
        /// values or a Count of 0 reach the server unchanged.
        /// </summary>
        [Body(Namespace="", Order=3)] public int Offset;
        [Body(Namespace="", Order=4)] public int Count;
        /// <summary>
        /// Persons sends full TPersonData objects as a filter. Callers should build this array with
        /// the photo left out where possible, because every member of each element is serialized.
        /// </summary>
        [Body(Namespace="", Order=5)] public TPersonData[] Persons;
        [Body(Namespace="", Order=6)] public TEntryPoint[] EntryPoints;
        [Body(Namespace="", Order=7)] public TSection[] Sections;
        [Body(Namespace="", Order=8)] public TSectionsGroup[] SectionsGroups;
        /// <summary>
        /// Token sits at Order 9, after all nine filter and paging parts. Adding a new part before
        /// it would shift it, so a new part must follow the server's actual parameter position.
        /// </summary>
        [Body(Namespace="", Order=9)] public string Token;
    }

    [Wrapper(WrapperName="GetEventsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsResponse {
        [Body(Namespace="", Order=0)] public TOperationResultEvents @return;
    }

    [Wrapper(WrapperName="GetEventsFromId", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsFromIdRequest {
        /// <summary>
        /// Id replaces the BeginTime, EndTime, Offset and Count parts of GetEvents. The remaining
        /// filters keep their relative order, from EventTypes at 1 to Token at 6.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public TEventType[] EventTypes;
        [Body(Namespace="", Order=2)] public TPersonData[] Persons;
        [Body(Namespace="", Order=3)] public TEntryPoint[] EntryPoints;
        [Body(Namespace="", Order=4)] public TSection[] Sections;
        [Body(Namespace="", Order=5)] public TSectionsGroup[] SectionsGroups;
        [Body(Namespace="", Order=6)] public string Token;
    }

    [Wrapper(WrapperName="GetEventsFromIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsFromIdResponse { }

    [Wrapper(WrapperName="GetEventsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsCountRequest {
        /// <summary>
        /// Compared with GetEventsRequest, Offset and Count are gone. EventTypes stays at 2 while
        /// Persons drops from 5 to 3, so copying one request's Order values into the other would
        /// misplace the parts.
        /// </summary>
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public TEventType[] EventTypes;
        [Body(Namespace="", Order=3)] public TPersonData[] Persons;
        [Body(Namespace="", Order=4)] public TEntryPoint[] EntryPoints;
        [Body(Namespace="", Order=5)] public TSection[] Sections;
        [Body(Namespace="", Order=6)] public TSectionsGroup[] SectionsGroups;
        [Body(Namespace="", Order=7)] public string Token;
    }

    [Wrapper(WrapperName="GetEventsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsCountResponse {
        /// <summary>
        /// TOperationResultInt carries the count. An OperationResult read without checking Success
        /// may not reflect a real count, because the wrapper's fields keep their defaults when the
        /// reply leaves them out.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultInt @return;
    }

    [Wrapper(WrapperName="SubscribeEvents", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SubscribeEventsRequest {
        /// <summary>
        /// CallBackUrl is a plain string and is not validated as a URL here. A bad value is only
        /// found by the server.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CallBackUrl;
        /// <summary>
        /// JSONRPCMethodName is sent next to CallBackUrl. The two together tell the server where
        /// and under which method name to deliver the subscription's data.
        /// </summary>
        [Body(Namespace="", Order=1)] public string JSONRPCMethodName;
        [Body(Namespace="", Order=2)] public TEventType[] EventTypes;
        [Body(Namespace="", Order=3)] public TPersonData[] Persons;
        [Body(Namespace="", Order=4)] public TEntryPoint[] EntryPoints;
        [Body(Namespace="", Order=5)] public TSection[] Sections;
        [Body(Namespace="", Order=6)] public TSectionsGroup[] SectionsGroups;
        /// <summary>
        /// Token comes last here, after the five filter arrays. This matches GetEventsCount's
        /// layout shifted by the two callback parts at Orders 0 and 1.
        /// </summary>
        [Body(Namespace="", Order=7)] public string Token;
    }

    [Wrapper(WrapperName="SubscribeEventsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SubscribeEventsResponse { }

    [Wrapper(WrapperName="CheckEventSubscription", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CheckEventSubscriptionRequest {
        /// <summary>
        /// SubscriberToken names the subscription being checked. Token is the caller's session, so
        /// two different strings must be supplied.
        /// </summary>
        [Body(Namespace="", Order=0)] public string SubscriberToken;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CheckEventSubscriptionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CheckEventSubscriptionResponse { }

    [Wrapper(WrapperName="UnsubscribeEvents", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UnsubscribeEventsRequest {
        /// <summary>
        /// Unsubscribe uses the same two-token shape as the check, so a stored SubscriberToken
        /// serves for both calls.
        /// </summary>
        [Body(Namespace="", Order=0)] public string SubscriberToken;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UnsubscribeEventsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UnsubscribeEventsResponse { }

    [Wrapper(WrapperName="SubscribeStates", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SubscribeStatesRequest {
        /// <summary>
        /// The state subscription registers a callback the same way as SubscribeEvents, with a
        /// TItem array taking the place of the event filter arrays.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CallBackUrl;
        [Body(Namespace="", Order=1)] public string JSONRPCMethodName;
        /// <summary>
        /// Items is the set of TItem records to follow. Each carries ItemId, ItemType, State and
        /// Timestamp, and all four are serialized even when only ItemId and ItemType identify the
        /// item.
        /// </summary>
        [Body(Namespace="", Order=2)] public TItem[] Items;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="SubscribeStatesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SubscribeStatesResponse { }

    [Wrapper(WrapperName="CheckStatesSubscription", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CheckStatesSubscriptionRequest {
        /// <summary>
        /// Check and unsubscribe for states use the same SubscriberToken-then-Token layout as the
        /// event pair above.
        /// </summary>
        [Body(Namespace="", Order=0)] public string SubscriberToken;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CheckStatesSubscriptionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CheckStatesSubscriptionResponse { }

    [Wrapper(WrapperName="UnsubscribeStates", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UnsubscribeStatesRequest {
        [Body(Namespace="", Order=0)] public string SubscriberToken;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UnsubscribeStatesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UnsubscribeStatesResponse { }

    [Wrapper(WrapperName="GetAccessLevels", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessLevelsRequest {
        /// <summary>
        /// Offset and Count page the access level list. GetAccessLevelsCount can give the total
        /// that a caller walks through: with a count of 250 and Count 100, offsets 0, 100 and 200
        /// cover the list.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Offset;
        [Body(Namespace="", Order=1)] public int Count;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetAccessLevelsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessLevelsResponse {
        [Body(Namespace="", Order=0)] public TOperationResultAccessLevels @return;
    }

    [Wrapper(WrapperName="GetAccessLevelById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessLevelByIdRequest {
        /// <summary>
        /// The Id is a bare int. An Id of 0, the default, is sent as 0 if the field is never set.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetAccessLevelByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessLevelByIdResponse {
        /// <summary>
        /// TOperationResultAccessLevel carries a single level. The same result type is returned by
        /// CreateAccessLevel and DeleteAccessLevel below.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultAccessLevel @return;
    }

    [Wrapper(WrapperName="GetAccessLevelsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessLevelsCountRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetAccessLevelsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessLevelsCountResponse {
        [Body(Namespace="", Order=0)] public TOperationResultInt @return;
    }

    [Wrapper(WrapperName="GetAccessZones", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessZonesRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetAccessZonesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAccessZonesResponse {
        [Body(Namespace="", Order=0)] public TOperationResultAccessZones @return;
    }

    [Wrapper(WrapperName="GetEntryPoints", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEntryPointsRequest {
        /// <summary>
        /// GetEntryPoints pages with Offset and Count exactly like GetAccessLevels, so the same
        /// paging loop fits both.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Offset;
        [Body(Namespace="", Order=1)] public int Count;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetEntryPointsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEntryPointsResponse {
        [Body(Namespace="", Order=0)] public TOperationResultEntryPoints @return;
    }

    [Wrapper(WrapperName="GetEntryPointsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEntryPointsCountRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetEntryPointsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEntryPointsCountResponse {
        [Body(Namespace="", Order=0)] public TOperationResultInt @return;
    }

    [Wrapper(WrapperName="GetEntryPointById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEntryPointByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetEntryPointByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEntryPointByIdResponse { }

    [Wrapper(WrapperName="GetPersons", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsRequest {
        /// <summary>
        /// WithoutPhoto comes first here, while in the single-person lookups it follows the
        /// identifier. The flag's position is not shared across requests.
        /// </summary>
        [Body(Namespace="", Order=0)] public bool WithoutPhoto;
        [Body(Namespace="", Order=1)] public int Offset;
        [Body(Namespace="", Order=2)] public int Count;
        /// <summary>
        /// Filter is a flat string array. How each entry is matched is decided by the server, so
        /// nothing here gives order or case any meaning.
        /// </summary>
        [Body(Namespace="", Order=3)] public string[] Filter;
        /// <summary>
        /// IsEmployees and IsVisitors are two separate bools, both sent even when false. Leaving
        /// both unset sends false for each.
        /// </summary>
        [Body(Namespace="", Order=4)] public bool IsEmployees;
        [Body(Namespace="", Order=5)] public bool IsVisitors;
        [Body(Namespace="", Order=6)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsResponse {
        [Body(Namespace="", Order=0)] public TOperationResultPersons @return;
    }

    [Wrapper(WrapperName="SearchPersons", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchPersonsRequest {
        /// <summary>
        /// Filters is a jagged array, string[][], so each inner array is a separate filter group. A
        /// flat Filter from GetPersons has to be wrapped, as new[] { filter }, to fit this part.
        /// </summary>
        [Body(Namespace="", Order=0)] public string[][] Filters;
        [Body(Namespace="", Order=1)] public bool WithoutPhoto;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="SearchPersonsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchPersonsResponse { }

    [Wrapper(WrapperName="GetPersonsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsCountRequest {
        /// <summary>
        /// The count request repeats GetPersons' Filter, IsEmployees and IsVisitors without
        /// WithoutPhoto and paging, so the same three values give a total that matches the paged
        /// list.
        /// </summary>
        [Body(Namespace="", Order=0)] public string[] Filter;
        [Body(Namespace="", Order=1)] public bool IsEmployees;
        [Body(Namespace="", Order=2)] public bool IsVisitors;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsCountResponse {
        [Body(Namespace="", Order=0)] public TOperationResultInt @return;
    }

    [Wrapper(WrapperName="GetPersonsForEntryPoint", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsForEntryPointRequest {
        /// <summary>
        /// GetPersonsForEntryPoint takes one TEntryPoint object, not an array like the event
        /// filters, so only a single entry point can be asked about per call.
        /// </summary>
        [Body(Namespace="", Order=0)] public TEntryPoint EntryPoint;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonsForEntryPointResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsForEntryPointResponse { }

    [Wrapper(WrapperName="GetPersonById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByIdRequest {
        /// <summary>
        /// Id and WithoutPhoto come before Token. This layout of identifier, then photo flag, then
        /// Token repeats in every single-person lookup.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public bool WithoutPhoto;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByIdResponse {
        [Body(Namespace="", Order=0)] public TOperationResultPersonData @return;
    }

    [Wrapper(WrapperName="GetPersonByExternalId", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByExternalIdRequest {
        /// <summary>
        /// ExternalId is a string, not an int like Id, so an empty string is a value that is sent,
        /// not a missing one.
        /// </summary>
        [Body(Namespace="", Order=0)] public string ExternalId;
        [Body(Namespace="", Order=1)] public bool WithoutPhoto;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonByExternalIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByExternalIdResponse { }

    [Wrapper(WrapperName="GetPersonByAdditionalExternalId", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByAdditionalExternalIdRequest {
        [Body(Namespace="", Order=0)] public string AdditionalExternalId;
        [Body(Namespace="", Order=1)] public bool WithoutPhoto;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonByAdditionalExternalIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByAdditionalExternalIdResponse { }

    [Wrapper(WrapperName="GetPersonByTabNumber", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByTabNumberRequest {
        /// <summary>
        /// TabNum is a string as well. A numeric value must be formatted by the caller before it is
        /// sent.
        /// </summary>
        [Body(Namespace="", Order=0)] public string TabNum;
        [Body(Namespace="", Order=1)] public bool WithoutPhoto;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonByTabNumberResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByTabNumberResponse {
        [Body(Namespace="", Order=0)] public TOperationResultPersonData @return;
    }

    [Wrapper(WrapperName="AddPerson", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddPersonRequest {
        /// <summary>
        /// PersonData carries the whole person to add. The reply's TOperationResultPersonData
        /// returns a person, which the caller can read for values the server fills in.
        /// </summary>
        [Body(Namespace="", Order=0)] public TPersonData PersonData;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddPersonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddPersonResponse {
        [Body(Namespace="", Order=0)] public TOperationResultPersonData @return;
    }

    [Wrapper(WrapperName="UpdatePerson", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdatePersonRequest {
        [Body(Namespace="", Order=0)] public TPersonData PersonData;
        /// <summary>
        /// AllowClearPhoto sits between PersonData and Token. With the default false, this request
        /// carries no permission from the caller to clear the stored photo.
        /// </summary>
        [Body(Namespace="", Order=1)] public bool AllowClearPhoto;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="UpdatePersonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdatePersonResponse {
        [Body(Namespace="", Order=0)] public TOperationResultPersonData @return;
    }

    [Wrapper(WrapperName="GetPersonPassList", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonPassListRequest {
        /// <summary>
        /// GetPersonPassList identifies the person by a whole TPersonData object and has no
        /// WithoutPhoto part, unlike the other single-person requests.
        /// </summary>
        [Body(Namespace="", Order=0)] public TPersonData PersonData;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonPassListResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonPassListResponse { }

    [Wrapper(WrapperName="GetPersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByPassRequest {
        /// <summary>
        /// CardNo is a string and CodeType an int that qualifies how it is read. CodeType is placed
        /// after WithoutPhoto, at Order 2, and before Token.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public bool WithoutPhoto;
        [Body(Namespace="", Order=2)] public int CodeType;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonByPassResponse { }

    [Wrapper(WrapperName="GetPersonPassListByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonPassListByPassRequest {
        /// <summary>
        /// Without a photo flag, CodeType moves up to Order 1 here, so the same card lookup fields
        /// do not share Order values with GetPersonByPass.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public int CodeType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonPassListByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonPassListByPassResponse { }

    [Wrapper(WrapperName="PutPassWithAccLevels", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class PutPassWithAccLevelsRequest {
        /// <summary>
        /// PutPassWithAccLevels pairs the card with a person, access levels and a DateBegin to
        /// DateEnd range.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public TPersonData PersonData;
        [Body(Namespace="", Order=2)] public TAccessLevel[] AccessLevels;
        [Body(Namespace="", Order=3)] public System.DateTime DateBegin;
        [Body(Namespace="", Order=4)] public System.DateTime DateEnd;
        /// <summary>
        /// Token sits at Order 5 and CodeType at Order 6, after it. This is the only card request
        /// here where CodeType follows Token, so it must not be moved to match the others.
        /// </summary>
        [Body(Namespace="", Order=5)] public string Token;
        [Body(Namespace="", Order=6)] public int CodeType;
    }

    [Wrapper(WrapperName="PutPassWithAccLevelsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class PutPassWithAccLevelsResponse { }

    [Wrapper(WrapperName="PutPassWithEntryPoints", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class PutPassWithEntryPointsRequest {
        /// <summary>
        /// PutPassWithEntryPoints has no CodeType part at all. Issuing a pass this way cannot pick
        /// a code type from this side.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public TPersonData PersonData;
        [Body(Namespace="", Order=2)] public TEntryPoint[] EntryPoints;
        [Body(Namespace="", Order=3)] public TAccessZone[] AccessZones;
        [Body(Namespace="", Order=4)] public System.DateTime DateBegin;
        [Body(Namespace="", Order=5)] public System.DateTime DateEnd;
        /// <summary>
        /// TimeBegin and TimeEnd are full DateTime values like DateBegin and DateEnd. Which part of
        /// each value the server reads is not set by this contract, and unset ones go out as
        /// default(DateTime).
        /// </summary>
        [Body(Namespace="", Order=6)] public System.DateTime TimeBegin;
        [Body(Namespace="", Order=7)] public System.DateTime TimeEnd;
        /// <summary>
        /// AccessSaturday, AccessSunday and AccessHoliday are ints here, while TTimeInterval's
        /// matching fields are bools. Values cannot be copied between the two types without
        /// conversion.
        /// </summary>
        [Body(Namespace="", Order=8)] public int AccessSaturday;
        [Body(Namespace="", Order=9)] public int AccessSunday;
        [Body(Namespace="", Order=10)] public int AccessHoliday;
        [Body(Namespace="", Order=11)] public string Token;
    }

    [Wrapper(WrapperName="PutPassWithEntryPointsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class PutPassWithEntryPointsResponse { }

    [Wrapper(WrapperName="BlockPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class BlockPassRequest {
        [Body(Namespace="", Order=0)] public string CardNo;
        /// <summary>
        /// Blocked is sent as the desired state: true and false go through the same operation, so
        /// unblocking is this call with Blocked false.
        /// </summary>
        [Body(Namespace="", Order=1)] public bool Blocked;
        [Body(Namespace="", Order=2)] public int CodeType;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="BlockPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class BlockPassResponse {
        /// <summary>
        /// The single-string result differs from BlockPerson's string array. Callers must not share
        /// one reader between the two replies.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="BlockPerson", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class BlockPersonRequest {
        /// <summary>
        /// BlockPerson takes a whole TPersonData and a Blocked flag. BlockPersonByPass gives the
        /// card-number route to the same kind of action.
        /// </summary>
        [Body(Namespace="", Order=0)] public TPersonData PersonData;
        [Body(Namespace="", Order=1)] public bool Blocked;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="BlockPersonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class BlockPersonResponse {
        [Body(Namespace="", Order=0)] public TOperationResultStrings @return;
    }

    [Wrapper(WrapperName="DeletePass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePassRequest {
        /// <summary>
        /// DeletePass identifies the pass by CardNo and CodeType, the same pair used by BlockPass
        /// and GetKeyData.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public int CodeType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="DeletePassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePassResponse {
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="DeletePerson", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonRequest {
        /// <summary>
        /// DeletePerson sends the whole TPersonData. DeletePersonByPass below is the alternative
        /// when only the card is known.
        /// </summary>
        [Body(Namespace="", Order=0)] public TPersonData PersonData;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeletePersonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonResponse {
        [Body(Namespace="", Order=0)] public TOperationResultStrings @return;
    }

    [Wrapper(WrapperName="StopPerson", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class StopPersonRequest {
        [Body(Namespace="", Order=0)] public TPersonData PersonData;
        /// <summary>
        /// Stop works like Blocked: one operation sets the flag both ways, according to the value
        /// sent.
        /// </summary>
        [Body(Namespace="", Order=1)] public bool Stop;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="StopPersonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class StopPersonResponse { }

    [Wrapper(WrapperName="GetCompanies", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCompaniesRequest {
        /// <summary>
        /// GetCompanies repeats the IsEmployees and IsVisitors pair from GetPersons, with no Filter
        /// and no paging.
        /// </summary>
        [Body(Namespace="", Order=0)] public bool IsEmployees;
        [Body(Namespace="", Order=1)] public bool IsVisitors;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetCompaniesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCompaniesResponse { }

    [Wrapper(WrapperName="GetCompanyById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCompanyByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetCompanyByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCompanyByIdResponse { }

    [Wrapper(WrapperName="SearchCompany", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchCompanyRequest {
        /// <summary>
        /// The search sends only a Name string. Empty, null and partial names go to the server as
        /// given, and nothing here trims or checks them.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Name;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="SearchCompanyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchCompanyResponse { }

    [Wrapper(WrapperName="CreateCompany", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateCompanyRequest {
        /// <summary>
        /// Create, update and delete for companies all send a whole TCompany. Which of its members
        /// identify the record is not set on this side.
        /// </summary>
        [Body(Namespace="", Order=0)] public TCompany Company;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreateCompanyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateCompanyResponse { }

    [Wrapper(WrapperName="UpdateCompany", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateCompanyRequest {
        [Body(Namespace="", Order=0)] public TCompany Company;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateCompanyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateCompanyResponse { }

    [Wrapper(WrapperName="DeleteCompany", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteCompanyRequest {
        [Body(Namespace="", Order=0)] public TCompany Company;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteCompanyResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteCompanyResponse { }

    [Wrapper(WrapperName="GetDepartments", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDepartmentsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetDepartmentsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDepartmentsResponse { }

    [Wrapper(WrapperName="GetDepartmentById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDepartmentByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetDepartmentByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDepartmentByIdResponse { }

    [Wrapper(WrapperName="SearchDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchDepartmentRequest {
        [Body(Namespace="", Order=0)] public string Name;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="SearchDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchDepartmentResponse { }

    [Wrapper(WrapperName="CreateDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateDepartmentRequest {
        [Body(Namespace="", Order=0)] public TDepartment Department;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreateDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateDepartmentResponse { }

    [Wrapper(WrapperName="UpdateDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateDepartmentRequest {
        [Body(Namespace="", Order=0)] public TDepartment Department;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateDepartmentResponse { }

    [Wrapper(WrapperName="DeleteDepartment", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteDepartmentRequest {
        [Body(Namespace="", Order=0)] public TDepartment Department;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteDepartmentResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteDepartmentResponse { }

    [Wrapper(WrapperName="GetCompanyDepartments", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCompanyDepartmentsRequest {
        /// <summary>
        /// GetCompanyDepartments names the company by a whole TCompany object, the same type the
        /// company CRUD requests carry.
        /// </summary>
        [Body(Namespace="", Order=0)] public TCompany Company;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetCompanyDepartmentsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCompanyDepartmentsResponse { }

    [Wrapper(WrapperName="GetPositions", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPositionsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetPositionsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPositionsResponse { }

    [Wrapper(WrapperName="GetPositionById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPositionByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetPositionByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPositionByIdResponse { }

    [Wrapper(WrapperName="SearchPosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchPositionRequest {
        [Body(Namespace="", Order=0)] public string Name;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="SearchPositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchPositionResponse { }

    [Wrapper(WrapperName="CreatePosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreatePositionRequest {
        [Body(Namespace="", Order=0)] public TPosition Position;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreatePositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreatePositionResponse { }

    [Wrapper(WrapperName="UpdatePosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdatePositionRequest {
        [Body(Namespace="", Order=0)] public TPosition Position;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdatePositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdatePositionResponse { }

    [Wrapper(WrapperName="DeletePosition", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePositionRequest {
        [Body(Namespace="", Order=0)] public TPosition Position;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeletePositionResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePositionResponse { }

    [Wrapper(WrapperName="SearchExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchExitGroupRequest {
        [Body(Namespace="", Order=0)] public string Name;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="SearchExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchExitGroupResponse { }

    [Wrapper(WrapperName="CreateExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateExitGroupRequest {
        [Body(Namespace="", Order=0)] public TExitGroup ExitGroup;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreateExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateExitGroupResponse { }

    [Wrapper(WrapperName="UpdateExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateExitGroupRequest {
        [Body(Namespace="", Order=0)] public TExitGroup ExitGroup;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateExitGroupResponse { }

    [Wrapper(WrapperName="DeleteExitGroup", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteExitGroupRequest {
        [Body(Namespace="", Order=0)] public TExitGroup ExitGroup;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteExitGroupResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteExitGroupResponse { }

    [Wrapper(WrapperName="GetExitGroups", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetExitGroupsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetExitGroupsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetExitGroupsResponse { }

    [Wrapper(WrapperName="GetExitGroupById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetExitGroupByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetExitGroupByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetExitGroupByIdResponse { }

    [Wrapper(WrapperName="DeletePersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonByPassRequest {
        /// <summary>
        /// The ByPass requests use CardNo plus CodeType like DeletePass. The Stop and Blocked flags
        /// in the next two requests sit between CardNo and CodeType.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public int CodeType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="DeletePersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonByPassResponse { }

    [Wrapper(WrapperName="StopPersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class StopPersonByPassRequest {
        [Body(Namespace="", Order=0)] public string CardNo;
        /// <summary>
        /// Stop is at Order 1, pushing CodeType to 2 and Token to 3. The block variant below has
        /// the same layout with Blocked in that slot.
        /// </summary>
        [Body(Namespace="", Order=1)] public bool Stop;
        [Body(Namespace="", Order=2)] public int CodeType;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="StopPersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class StopPersonByPassResponse { }

    [Wrapper(WrapperName="BlockPersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class BlockPersonByPassRequest {
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public bool Blocked;
        [Body(Namespace="", Order=2)] public int CodeType;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="BlockPersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class BlockPersonByPassResponse { }

    [Wrapper(WrapperName="CreateTimeWindow", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateTimeWindowRequest {
        /// <summary>
        /// CreateTimeWindow sends the whole TTimeWindow, including its Calendar bytes and
        /// TimeIntervals array, so intervals can go out in the same request as the window.
        /// </summary>
        [Body(Namespace="", Order=0)] public TTimeWindow TimeWindow;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreateTimeWindowResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateTimeWindowResponse {
        /// <summary>
        /// TOperationResultTimeWindow returns one window. Create, delete and GetTimeWindowById all
        /// reply with this type, so one reader serves all three.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultTimeWindow @return;
    }

    [Wrapper(WrapperName="DeleteTimeWindow", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteTimeWindowRequest {
        [Body(Namespace="", Order=0)] public TTimeWindow TimeWindow;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteTimeWindowResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteTimeWindowResponse {
        [Body(Namespace="", Order=0)] public TOperationResultTimeWindow @return;
    }

    [Wrapper(WrapperName="GetTimeWindows", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetTimeWindowsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetTimeWindowsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetTimeWindowsResponse {
        /// <summary>
        /// GetTimeWindows has no paging: every window arrives in one TOperationResultTimeWindows
        /// array.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultTimeWindows @return;
    }

    [Wrapper(WrapperName="GetTimeWindowById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetTimeWindowByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetTimeWindowByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetTimeWindowByIdResponse {
        [Body(Namespace="", Order=0)] public TOperationResultTimeWindow @return;
    }

    [Wrapper(WrapperName="EditTimeWindow", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditTimeWindowRequest {
        [Body(Namespace="", Order=0)] public TTimeWindow TimeWindow;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="EditTimeWindowResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditTimeWindowResponse { }

    [Wrapper(WrapperName="AddTimeInterval", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddTimeIntervalRequest {
        /// <summary>
        /// AddTimeInterval names both the owning window and the new interval. The interval's own
        /// TimeWindowId is sent too, so the two can disagree if the caller sets them differently.
        /// </summary>
        [Body(Namespace="", Order=0)] public TTimeWindow TimeWindow;
        [Body(Namespace="", Order=1)] public TTimeInterval TimeInterval;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="AddTimeIntervalResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddTimeIntervalResponse { }

    [Wrapper(WrapperName="EditTimeInterval", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditTimeIntervalRequest {
        /// <summary>
        /// Edit and delete identify the interval by the TTimeInterval object alone, with no
        /// separate window part.
        /// </summary>
        [Body(Namespace="", Order=0)] public TTimeInterval TimeInterval;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="EditTimeIntervalResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditTimeIntervalResponse { }

    [Wrapper(WrapperName="DeleteTimeInterval", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteTimeIntervalRequest {
        [Body(Namespace="", Order=0)] public TTimeInterval TimeInterval;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteTimeIntervalResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteTimeIntervalResponse {
        /// <summary>
        /// DeleteTimeInterval replies with a bare TOperationResult, unlike DeleteTimeWindow's typed
        /// result.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResult @return;
    }

    [Wrapper(WrapperName="CreateAccessLevel", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateAccessLevelRequest {
        /// <summary>
        /// CreateAccessLevel and DeleteAccessLevel both reply with a TOperationResultAccessLevel,
        /// so a caller can read the affected level from either reply.
        /// </summary>
        [Body(Namespace="", Order=0)] public TAccessLevel AccessLevel;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreateAccessLevelResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateAccessLevelResponse {
        [Body(Namespace="", Order=0)] public TOperationResultAccessLevel @return;
    }

    [Wrapper(WrapperName="DeleteAccessLevel", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAccessLevelRequest {
        [Body(Namespace="", Order=0)] public TAccessLevel AccessLevel;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteAccessLevelResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAccessLevelResponse {
        [Body(Namespace="", Order=0)] public TOperationResultAccessLevel @return;
    }

    [Wrapper(WrapperName="AddAccessLevelItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddAccessLevelItemRequest {
        /// <summary>
        /// AddAccessLevelItem sends the level and the new TAccessLevelItem together. Edit and
        /// delete send only the item.
        /// </summary>
        [Body(Namespace="", Order=0)] public TAccessLevel AccessLevel;
        [Body(Namespace="", Order=1)] public TAccessLevelItem Item;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="AddAccessLevelItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddAccessLevelItemResponse { }

    [Wrapper(WrapperName="EditAccessLevelItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditAccessLevelItemRequest {
        [Body(Namespace="", Order=0)] public TAccessLevelItem Item;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="EditAccessLevelItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditAccessLevelItemResponse { }

    [Wrapper(WrapperName="DeleteAccessLevelItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAccessLevelItemRequest {
        [Body(Namespace="", Order=0)] public TAccessLevelItem Item;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteAccessLevelItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAccessLevelItemResponse { }

    [Wrapper(WrapperName="EditAccessLevel", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditAccessLevelRequest {
        [Body(Namespace="", Order=0)] public TAccessLevel AccessLevel;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="EditAccessLevelResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class EditAccessLevelResponse { }

    [Wrapper(WrapperName="GetKeyData", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeyDataRequest {
        /// <summary>
        /// GetKeyData finds a key by CardNo and CodeType. GetKeyDataById does the same lookup by an
        /// int Id.
        /// </summary>
        [Body(Namespace="", Order=0)] public string CardNo;
        [Body(Namespace="", Order=1)] public int CodeType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetKeyDataResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeyDataResponse {
        /// <summary>
        /// TOperationResultKeyData wraps one TKeyData, and the reply's Success must be checked
        /// before that record is used.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultKeyData @return;
    }

    [Wrapper(WrapperName="GetKeyDataById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeyDataByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetKeyDataByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetKeyDataByIdResponse { }

    [Wrapper(WrapperName="GetSectionsGroups", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsRequest {
        /// <summary>
        /// IsIncludeItems decides whether each TSectionsGroup comes back with its Items array of
        /// sections. It is sent as false when left unset.
        /// </summary>
        [Body(Namespace="", Order=0)] public bool IsIncludeItems;
        [Body(Namespace="", Order=1)] public int Offset;
        [Body(Namespace="", Order=2)] public int Count;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionsGroupsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsResponse {
        /// <summary>
        /// TOperationResultSectionsGroups carries the groups. With IsIncludeItems true, each
        /// group's Items holds TSection records, each of which carries its own TDeviceItem array.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultSectionsGroups @return;
    }

    [Wrapper(WrapperName="GetSectionsGroupsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsCountRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionsGroupsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsCountResponse {
        [Body(Namespace="", Order=0)] public TOperationResultInt @return;
    }

    [Wrapper(WrapperName="GetSectionsGroupById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        /// <summary>
        /// The by-Id lookup repeats the IsIncludeItems flag, between Id and Token, so one group can
        /// be fetched with or without its sections.
        /// </summary>
        [Body(Namespace="", Order=1)] public bool IsIncludeItems;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionsGroupByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupByIdResponse { }

    [Wrapper(WrapperName="GetItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsRequest {
        /// <summary>
        /// GetItems pages by Offset and Count like the access level and entry point lists, with no
        /// filter parts.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Offset;
        [Body(Namespace="", Order=1)] public int Count;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsResponse { }

    [Wrapper(WrapperName="GetItemsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsCountRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetItemsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsCountResponse { }

    [Wrapper(WrapperName="GetItemById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemByIdRequest {
        /// <summary>
        /// GetItemById needs both Id and ItemType. The same Id with a different ItemType string is
        /// a different request.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string ItemType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetItemByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemByIdResponse { }

    [Wrapper(WrapperName="GetItemsByTimeOfChange", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsByTimeOfChangeRequest {
        /// <summary>
        /// GetItemsByTimeOfChange uses the same BeginTime, EndTime and Token layout as the
        /// GetChanged requests further down.
        /// </summary>
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetItemsByTimeOfChangeResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsByTimeOfChangeResponse { }

    [Wrapper(WrapperName="ConvertWiegandToTouchMemory", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ConvertWiegandToTouchMemoryRequest {
        /// <summary>
        /// Code is a long, not an int, so values wider than 32 bits can be sent. CodeSize is a
        /// separate int that travels with it.
        /// </summary>
        [Body(Namespace="", Order=0)] public long Code;
        [Body(Namespace="", Order=1)] public int CodeSize;
    }

    [Wrapper(WrapperName="ConvertWiegandToTouchMemoryResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ConvertWiegandToTouchMemoryResponse {
        /// <summary>
        /// All three conversion operations reply with a TOperationResultString, so the converted
        /// code comes back as text.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="ConvertPinToTouchMemory", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ConvertPinToTouchMemoryRequest {
        /// <summary>
        /// Pin is sent as a string, so leading zeros survive, and nothing here checks its length or
        /// characters.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Pin;
    }

    [Wrapper(WrapperName="ConvertPinToTouchMemoryResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ConvertPinToTouchMemoryResponse {
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="GetPinFromTouchMemory", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPinFromTouchMemoryRequest {
        /// <summary>
        /// GetPinFromTouchMemory takes the code as a string, the same type the two conversions
        /// above return.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Code;
    }

    [Wrapper(WrapperName="GetPinFromTouchMemoryResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPinFromTouchMemoryResponse {
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="GetSectionsGroupsItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsItemsRequest {
        /// <summary>
        /// The section group's items are read by a whole TSectionsGroup plus Offset and Count. The
        /// count request below drops the paging.
        /// </summary>
        [Body(Namespace="", Order=0)] public TSectionsGroup SectionsGroup;
        [Body(Namespace="", Order=1)] public int Offset;
        [Body(Namespace="", Order=2)] public int Count;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionsGroupsItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsItemsResponse { }

    [Wrapper(WrapperName="GetSectionsGroupsItemsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsItemsCountRequest {
        [Body(Namespace="", Order=0)] public TSectionsGroup SectionsGroup;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionsGroupsItemsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionsGroupsItemsCountResponse { }

    [Wrapper(WrapperName="GetSectionItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionItemsRequest {
        /// <summary>
        /// GetSectionItems pages one TSection's items the same way. Its count call sends only the
        /// section and Token.
        /// </summary>
        [Body(Namespace="", Order=0)] public TSection Section;
        [Body(Namespace="", Order=1)] public int Offset;
        [Body(Namespace="", Order=2)] public int Count;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionItemsResponse { }

    [Wrapper(WrapperName="GetSectionItemsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionItemsCountRequest {
        [Body(Namespace="", Order=0)] public TSection Section;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetSectionItemsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetSectionItemsCountResponse { }

    [Wrapper(WrapperName="GetPersonsWithEmptyPassList", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsWithEmptyPassListRequest {
        /// <summary>
        /// GetPersonsWithEmptyPassList takes no filter or paging: the request is only the Token.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonsWithEmptyPassListResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonsWithEmptyPassListResponse { }

    [Wrapper(WrapperName="SendPasswordToEmail", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SendPasswordToEmailRequest {
        /// <summary>
        /// Login and Email are the only parts. With no Token, this request identifies no session.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Login;
        [Body(Namespace="", Order=1)] public string Email;
    }

    [Wrapper(WrapperName="SendPasswordToEmailResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SendPasswordToEmailResponse { }

    [Wrapper(WrapperName="GetEventsGroups", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsGroupsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetEventsGroupsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsGroupsResponse { }

    [Wrapper(WrapperName="GetEventsGroupById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsGroupByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetEventsGroupByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsGroupByIdResponse { }

    [Wrapper(WrapperName="GetEventsGroupsByEventTypeId", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsGroupsByEventTypeIdRequest {
        /// <summary>
        /// EventTypeId is a plain int, so the caller passes an event type Id, not a TEventType
        /// object as in the event queries.
        /// </summary>
        [Body(Namespace="", Order=0)] public int EventTypeId;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetEventsGroupsByEventTypeIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetEventsGroupsByEventTypeIdResponse { }

    [Wrapper(WrapperName="GetPersonCustomFields", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonCustomFieldsRequest {
        /// <summary>
        /// Custom fields are read by a bare PersonId int, not by a TPersonData object.
        /// </summary>
        [Body(Namespace="", Order=0)] public int PersonId;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonCustomFieldsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonCustomFieldsResponse { }

    [Wrapper(WrapperName="SetPersonCustomFieldValue", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SetPersonCustomFieldValueRequest {
        [Body(Namespace="", Order=0)] public int PersonId;
        /// <summary>
        /// SetPersonCustomFieldValue sends one TPersonCustomField per call, so setting several
        /// fields takes several calls.
        /// </summary>
        [Body(Namespace="", Order=1)] public TPersonCustomField Field;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="SetPersonCustomFieldValueResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SetPersonCustomFieldValueResponse { }

    [Wrapper(WrapperName="ConvertImageToBioTemplate", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ConvertImageToBioTemplateRequest {
        /// <summary>
        /// Image is a byte array, which XmlSerializer writes as base64 text. The request carries no
        /// Token.
        /// </summary>
        [Body(Namespace="", Order=0)] public byte[] Image;
    }

    [Wrapper(WrapperName="ConvertImageToBioTemplateResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ConvertImageToBioTemplateResponse { }

    [Wrapper(WrapperName="GetVisits", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetVisitsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitsResponse { }

    [Wrapper(WrapperName="GetVisitById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetVisitByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitByIdResponse { }

    [Wrapper(WrapperName="GetVisitByImpersonalPersonId", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitByImpersonalPersonIdRequest {
        /// <summary>
        /// GetVisitByImpersonalPersonId and GetVisitByPersonId have the same Id and Token layout as
        /// GetVisitById, so a wrong choice of operation is not caught by the types.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetVisitByImpersonalPersonIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitByImpersonalPersonIdResponse { }

    [Wrapper(WrapperName="GetVisitByPersonId", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitByPersonIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetVisitByPersonIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetVisitByPersonIdResponse { }

    [Wrapper(WrapperName="AddVisit", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddVisitRequest {
        /// <summary>
        /// Visits are added, deleted and updated by sending the whole TVisitData.
        /// </summary>
        [Body(Namespace="", Order=0)] public TVisitData Visit;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddVisitResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddVisitResponse { }

    [Wrapper(WrapperName="DeleteVisit", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteVisitRequest {
        [Body(Namespace="", Order=0)] public TVisitData Visit;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteVisitResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteVisitResponse { }

    [Wrapper(WrapperName="UpdateVisit", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateVisitRequest {
        [Body(Namespace="", Order=0)] public TVisitData Visit;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateVisitResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateVisitResponse { }

    [Wrapper(WrapperName="GetDbChangeLogItemsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDbChangeLogItemsCountRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetDbChangeLogItemsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDbChangeLogItemsCountResponse { }

    [Wrapper(WrapperName="GetDbChangeLogItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDbChangeLogItemsRequest {
        /// <summary>
        /// BeginNumber comes before Offset and Count. It is a separate starting point from the
        /// paging offset.
        /// </summary>
        [Body(Namespace="", Order=0)] public int BeginNumber;
        [Body(Namespace="", Order=1)] public int Offset;
        [Body(Namespace="", Order=2)] public int Count;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetDbChangeLogItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetDbChangeLogItemsResponse { }

    [Wrapper(WrapperName="GetChangedPersons", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedPersonsRequest {
        /// <summary>
        /// BeginTime and EndTime bound the change window. An unset EndTime goes out as
        /// default(DateTime), which lies before any BeginTime a caller would set.
        /// </summary>
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedPersonsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedPersonsResponse { }

    [Wrapper(WrapperName="GetChangedKeys", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedKeysRequest {
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedKeysResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedKeysResponse { }

    [Wrapper(WrapperName="GetChangedEntryPoints", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedEntryPointsRequest {
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedEntryPointsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedEntryPointsResponse { }

    [Wrapper(WrapperName="GetChangedAccessLevels", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedAccessLevelsRequest {
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedAccessLevelsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedAccessLevelsResponse { }

    [Wrapper(WrapperName="GetChangedAccessLevelItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedAccessLevelItemsRequest {
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedAccessLevelItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedAccessLevelItemsResponse { }

    [Wrapper(WrapperName="GetChangedTimeWindows", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedTimeWindowsRequest {
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedTimeWindowsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedTimeWindowsResponse { }

    [Wrapper(WrapperName="GetChangedTimeIntervals", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedTimeIntervalsRequest {
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetChangedTimeIntervalsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetChangedTimeIntervalsResponse { }

    [Wrapper(WrapperName="GetCameras", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCamerasRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetCamerasResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCamerasResponse { }

    [Wrapper(WrapperName="GetCars", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCarsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetCarsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCarsResponse { }

    [Wrapper(WrapperName="GetCarById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCarByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetCarByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCarByIdResponse { }

    [Wrapper(WrapperName="AddCar", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddCarRequest {
        /// <summary>
        /// Add, delete and update for cars all send a whole TCarData.
        /// </summary>
        [Body(Namespace="", Order=0)] public TCarData Car;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddCarResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddCarResponse { }

    [Wrapper(WrapperName="DeleteCar", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteCarRequest {
        [Body(Namespace="", Order=0)] public TCarData Car;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteCarResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteCarResponse { }

    [Wrapper(WrapperName="UpdateCar", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateCarRequest {
        [Body(Namespace="", Order=0)] public TCarData Car;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateCarResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateCarResponse { }

    [Wrapper(WrapperName="AddPersonCar", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddPersonCarRequest {
        /// <summary>
        /// Linking a car to a person sends both whole objects, the car at Order 0 and the person at
        /// Order 1. DeletePersonCar uses the same layout.
        /// </summary>
        [Body(Namespace="", Order=0)] public TCarData Car;
        [Body(Namespace="", Order=1)] public TPersonData Person;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="AddPersonCarResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddPersonCarResponse { }

    [Wrapper(WrapperName="DeletePersonCar", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonCarRequest {
        [Body(Namespace="", Order=0)] public TCarData Car;
        [Body(Namespace="", Order=1)] public TPersonData Person;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="DeletePersonCarResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonCarResponse { }

    [Wrapper(WrapperName="GetPersonCars", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonCarsRequest {
        [Body(Namespace="", Order=0)] public TPersonData Person;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonCarsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonCarsResponse { }

    [Wrapper(WrapperName="GetCarPersons", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCarPersonsRequest {
        /// <summary>
        /// GetCarPersons is the reverse of GetPersonCars: it sends a TCarData instead of a
        /// TPersonData.
        /// </summary>
        [Body(Namespace="", Order=0)] public TCarData Car;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetCarPersonsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetCarPersonsResponse { }

    [Wrapper(WrapperName="GetThings", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetThingsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetThingsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetThingsResponse { }

    [Wrapper(WrapperName="GetThingById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetThingByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetThingByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetThingByIdResponse { }

    [Wrapper(WrapperName="AddThing", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddThingRequest {
        [Body(Namespace="", Order=0)] public TThingData Thing;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddThingResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddThingResponse { }

    [Wrapper(WrapperName="DeleteThing", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteThingRequest {
        [Body(Namespace="", Order=0)] public TThingData Thing;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteThingResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteThingResponse { }

    [Wrapper(WrapperName="UpdateThing", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateThingRequest {
        [Body(Namespace="", Order=0)] public TThingData Thing;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateThingResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateThingResponse { }

    [Wrapper(WrapperName="AddPersonThing", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddPersonThingRequest {
        /// <summary>
        /// Person–thing links repeat the person–car layout, with TThingData in the car's place.
        /// </summary>
        [Body(Namespace="", Order=0)] public TThingData Thing;
        [Body(Namespace="", Order=1)] public TPersonData Person;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="AddPersonThingResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddPersonThingResponse { }

    [Wrapper(WrapperName="DeletePersonThing", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonThingRequest {
        [Body(Namespace="", Order=0)] public TThingData Thing;
        [Body(Namespace="", Order=1)] public TPersonData Person;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="DeletePersonThingResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeletePersonThingResponse { }

    [Wrapper(WrapperName="GetPersonThings", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonThingsRequest {
        [Body(Namespace="", Order=0)] public TPersonData Person;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetPersonThingsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetPersonThingsResponse { }

    [Wrapper(WrapperName="GetLoginToken", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetLoginTokenRequest {
        /// <summary>
        /// GetLoginToken sends Login and Md5Passw, with no Token part, since its reply is what
        /// supplies a token string.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Login;
        [Body(Namespace="", Order=1)] public string Md5Passw;
    }

    [Wrapper(WrapperName="GetLoginTokenResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetLoginTokenResponse {
        /// <summary>
        /// The reply's OperationResult is a single string. The caller must check Success before
        /// using it as a Token in later requests.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="ExtendTokenExpiration", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ExtendTokenExpirationRequest {
        /// <summary>
        /// ExtendTokenExpiration sends only the current Token and returns a TOperationResultString,
        /// the same result type as GetLoginToken.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="ExtendTokenExpirationResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ExtendTokenExpirationResponse {
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="GetItemsForLogin", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsForLoginRequest {
        /// <summary>
        /// Token is at Order 0 here, then Login, then Items. This layout differs from the
        /// Token-last requests and must be kept as it is.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Token;
        [Body(Namespace="", Order=1)] public string Login;
        [Body(Namespace="", Order=2)] public TItem[] Items;
    }

    [Wrapper(WrapperName="GetItemsForLoginResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsForLoginResponse { }

    [Wrapper(WrapperName="GetItemsStates", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsStatesRequest {
        /// <summary>
        /// Token first, then Items. ControlItems keeps this start and adds its command parts after
        /// the array.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Token;
        [Body(Namespace="", Order=1)] public TItem[] Items;
    }

    [Wrapper(WrapperName="GetItemsStatesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetItemsStatesResponse {
        /// <summary>
        /// TOperationResultItems returns TItem records. Each record carries the State and Timestamp
        /// that the request's items do not need to fill.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultItems @return;
    }

    [Wrapper(WrapperName="ControlItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ControlItemsRequest {
        [Body(Namespace="", Order=0)] public string Token;
        [Body(Namespace="", Order=1)] public TItem[] Items;
        /// <summary>
        /// Command and Action are separate ints, both always sent, and 0 goes out when unset.
        /// PersonId and PasswordId follow as ints too, so omitting them is not possible and 0 is
        /// sent instead.
        /// </summary>
        [Body(Namespace="", Order=2)] public int Command;
        [Body(Namespace="", Order=3)] public int Action;
        [Body(Namespace="", Order=4)] public int PersonId;
        [Body(Namespace="", Order=5)] public int PasswordId;
    }

    [Wrapper(WrapperName="ControlItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class ControlItemsResponse {
        /// <summary>
        /// ControlItems replies with the same TOperationResultItems type as GetItemsStates, so one
        /// reader handles both replies.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultItems @return;
    }

    [Wrapper(WrapperName="GetADCValues", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetADCValuesRequest {
        /// <summary>
        /// The time window comes before the item array here, and Token comes last, unlike
        /// GetItemsStates.
        /// </summary>
        [Body(Namespace="", Order=0)] public System.DateTime BeginTime;
        [Body(Namespace="", Order=1)] public System.DateTime EndTime;
        [Body(Namespace="", Order=2)] public TItem[] Items;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetADCValuesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetADCValuesResponse { }

    [Wrapper(WrapperName="GetScripts", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetScriptsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetScriptsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetScriptsResponse { }

    [Wrapper(WrapperName="GetReaderItems", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetReaderItemsRequest {
        /// <summary>
        /// ReaderId scopes the listing to one reader, followed by Offset and Count for paging.
        /// </summary>
        [Body(Namespace="", Order=0)] public int ReaderId;
        [Body(Namespace="", Order=1)] public int Offset;
        [Body(Namespace="", Order=2)] public int Count;
        [Body(Namespace="", Order=3)] public string Token;
    }

    [Wrapper(WrapperName="GetReaderItemsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetReaderItemsResponse {
        /// <summary>
        /// TOperationResultReaderItems carries a TReaderItem array for the requested page.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultReaderItems @return;
    }

    [Wrapper(WrapperName="GetReaderItemsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetReaderItemsCountRequest {
        [Body(Namespace="", Order=0)] public int ReaderId;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetReaderItemsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetReaderItemsCountResponse {
        [Body(Namespace="", Order=0)] public TOperationResultInt @return;
    }

    [Wrapper(WrapperName="AddReaderItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddReaderItemRequest {
        /// <summary>
        /// AddReaderItem and DeleteReaderItem send a whole TReaderItem, whose ReaderId and ItemId
        /// name the link.
        /// </summary>
        [Body(Namespace="", Order=0)] public TReaderItem ReaderItem;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddReaderItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddReaderItemResponse {
        [Body(Namespace="", Order=0)] public TOperationResultReaderItem @return;
    }

    [Wrapper(WrapperName="DeleteReaderItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteReaderItemRequest {
        [Body(Namespace="", Order=0)] public TReaderItem ReaderItem;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteReaderItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteReaderItemResponse {
        /// <summary>
        /// Delete returns a bare TOperationResult, while add returns the item in a
        /// TOperationResultReaderItem.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResult @return;
    }

    [Wrapper(WrapperName="GetRecognitionChannels", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRecognitionChannelsRequest {
        /// <summary>
        /// Recognition channels page by Offset and Count, with no filter parts.
        /// </summary>
        [Body(Namespace="", Order=0)] public int Offset;
        [Body(Namespace="", Order=1)] public int Count;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetRecognitionChannelsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRecognitionChannelsResponse { }

    [Wrapper(WrapperName="GetRecognitionChannelsCount", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRecognitionChannelsCountRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetRecognitionChannelsCountResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRecognitionChannelsCountResponse { }

    [Wrapper(WrapperName="GetRecognitionChannelById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRecognitionChannelByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetRecognitionChannelByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRecognitionChannelByIdResponse { }

    [Wrapper(WrapperName="GetAbsenceReasonTypes", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbsenceReasonTypesRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetAbsenceReasonTypesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbsenceReasonTypesResponse { }

    [Wrapper(WrapperName="GetAbsenceReasonTypeById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbsenceReasonTypeByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetAbsenceReasonTypeByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbsenceReasonTypeByIdResponse { }

    [Wrapper(WrapperName="AddAbsenceReasonType", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddAbsenceReasonTypeRequest {
        /// <summary>
        /// Add and delete for absence reason types send the whole TAbsenceReasonType object.
        /// </summary>
        [Body(Namespace="", Order=0)] public TAbsenceReasonType AbsenceReasonType;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddAbsenceReasonTypeResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddAbsenceReasonTypeResponse { }

    [Wrapper(WrapperName="DeleteAbsenceReasonType", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAbsenceReasonTypeRequest {
        [Body(Namespace="", Order=0)] public TAbsenceReasonType AbsenceReasonType;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteAbsenceReasonTypeResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAbsenceReasonTypeResponse { }

    [Wrapper(WrapperName="GetAbsenceReasons", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbsenceReasonsRequest {
        /// <summary>
        /// GetAbsenceReasons lists reasons for one person, sent as a whole TPersonData.
        /// </summary>
        [Body(Namespace="", Order=0)] public TPersonData Person;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetAbsenceReasonsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetAbsenceReasonsResponse { }

    [Wrapper(WrapperName="AddAbsenceReason", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddAbsenceReasonRequest {
        [Body(Namespace="", Order=0)] public TAbsenceReason AbsenceReason;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddAbsenceReasonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddAbsenceReasonResponse { }

    [Wrapper(WrapperName="DeleteAbsenceReason", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAbsenceReasonRequest {
        [Body(Namespace="", Order=0)] public TAbsenceReason AbsenceReason;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteAbsenceReasonResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteAbsenceReasonResponse { }

    [Wrapper(WrapperName="AddExternalEvent", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddExternalEventRequest {
        /// <summary>
        /// AddExternalEvent sends one TExternalEvent per call.
        /// </summary>
        [Body(Namespace="", Order=0)] public TExternalEvent ExternalEvent;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="AddExternalEventResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class AddExternalEventResponse { }

    [Wrapper(WrapperName="GetRemoteControlCategories", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRemoteControlCategoriesRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetRemoteControlCategoriesResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRemoteControlCategoriesResponse { }

    [Wrapper(WrapperName="GetBioPrintFromReader", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetBioPrintFromReaderRequest {
        /// <summary>
        /// DeviceId and PrintType pick the reader and the kind of print. PrintType is a free
        /// string, not limited to a set of values here.
        /// </summary>
        [Body(Namespace="", Order=0)] public int DeviceId;
        [Body(Namespace="", Order=1)] public string PrintType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="GetBioPrintFromReaderResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetBioPrintFromReaderResponse {
        /// <summary>
        /// The print comes back as a string inside a TOperationResultString, not as a byte array.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResultString @return;
    }

    [Wrapper(WrapperName="CancelBioPrintReading", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CancelBioPrintReadingRequest {
        /// <summary>
        /// The cancel request repeats DeviceId, PrintType and Token, so a cancel must name the same
        /// pair as the read it targets.
        /// </summary>
        [Body(Namespace="", Order=0)] public int DeviceId;
        [Body(Namespace="", Order=1)] public string PrintType;
        [Body(Namespace="", Order=2)] public string Token;
    }

    [Wrapper(WrapperName="CancelBioPrintReadingResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CancelBioPrintReadingResponse {
        /// <summary>
        /// CancelBioPrintReading returns only a TOperationResult, with no payload beyond its status
        /// fields.
        /// </summary>
        [Body(Namespace="", Order=0)] public TOperationResult @return;
    }

    [Wrapper(WrapperName="GetRooms", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRoomsRequest {
        [Body(Namespace="", Order=0)] public string Token;
    }

    [Wrapper(WrapperName="GetRoomsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRoomsResponse { }

    [Wrapper(WrapperName="GetRoomById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRoomByIdRequest {
        [Body(Namespace="", Order=0)] public int Id;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="GetRoomByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class GetRoomByIdResponse { }

    [Wrapper(WrapperName="SearchRoom", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchRoomRequest {
        /// <summary>
        /// SearchRoom sends only a Name, the same shape as the company, department, position and
        /// exit group searches.
        /// </summary>
        [Body(Namespace="", Order=0)] public string Name;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="SearchRoomResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class SearchRoomResponse { }

    [Wrapper(WrapperName="CreateRoom", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateRoomRequest {
        /// <summary>
        /// Create, update and delete for rooms each send a whole TRoom with the Token.
        /// </summary>
        [Body(Namespace="", Order=0)] public TRoom Room;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="CreateRoomResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class CreateRoomResponse { }

    [Wrapper(WrapperName="UpdateRoom", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateRoomRequest {
        [Body(Namespace="", Order=0)] public TRoom Room;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="UpdateRoomResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class UpdateRoomResponse { }

    [Wrapper(WrapperName="DeleteRoom", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteRoomRequest {
        [Body(Namespace="", Order=0)] public TRoom Room;
        [Body(Namespace="", Order=1)] public string Token;
    }

    [Wrapper(WrapperName="DeleteRoomResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
    public partial class DeleteRoomResponse { }

    /// <summary>
    /// SoapType puts the encoded type name into urn:OrionProIntf. That namespace differs from the
    /// operation namespace urn:OrionProIntf-IOrionPro, and mixing the two up changes the xsi:type
    /// on the wire. With no TypeName set, the class name is the wire type name, so renaming a class
    /// here changes the messages.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TServiceError {
        /// <summary>
        /// ErrorCode, Description and InnerExceptionMessage are all strings. Each TOperationResult
        /// type below carries this record as its ServiceError.
        /// </summary>
        public string ErrorCode { get; set; }
        public string Description { get; set; }
        public string InnerExceptionMessage { get; set; }
    }

    /// <summary>
    /// TServiceInfo holds the server's clock and several version strings. Every version is kept as
    /// text, so comparing versions means parsing them.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TServiceInfo {
        public System.DateTime ServerTime { get; set; }
        public string ServiceVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public string SoftwareName { get; set; }
        public string DatabaseVersion { get; set; }
    }

    /// <summary>
    /// TItem is both the request element for states, control and subscriptions and the result
    /// element of TOperationResultItems. State and Timestamp are value types, so they are sent as 0
    /// and default(DateTime) when a caller only sets ItemId and ItemType.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TItem {
        public int ItemId { get; set; }
        public string ItemType { get; set; }
        public int State { get; set; }
        public System.DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// TDeviceItem pairs an Id with an ItemType string and a Name. It is the element type of
    /// TSection.Items.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TDeviceItem {
        public int Id { get; set; }
        public string ItemType { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A time window owns its intervals through TimeIntervals. Each TTimeInterval also points back
    /// through TimeWindowId, so the two links should agree when a window is sent.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TTimeWindow {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Calendar is a byte array, which XmlSerializer writes as base64. Its layout is not
        /// described by this contract.
        /// </summary>
        public byte[] Calendar { get; set; }
        public TTimeInterval[] TimeIntervals { get; set; }
    }

    /// <summary>
    /// TTimeInterval holds a StartTime and EndTime, a per-day bool array and five activity and
    /// access flags.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TTimeInterval {
        public int Id { get; set; }
        public int TimeWindowId { get; set; }
        /// <summary>
        /// StartTime and EndTime are full DateTime values, and unset ones go out as
        /// default(DateTime).
        /// </summary>
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        /// <summary>
        /// Days is a bool array whose length is not fixed by this type. Nothing here checks how
        /// many entries it holds.
        /// </summary>
        public bool[] Days { get; set; }
        public bool IsEnterActivity { get; set; }
        public bool IsExitActivity { get; set; }
        /// <summary>
        /// The weekend and holiday flags are bools here but ints in PutPassWithEntryPointsRequest,
        /// so the two need converting when values pass between them.
        /// </summary>
        public bool IsAccessSaturday { get; set; }
        public bool IsAccessSunday { get; set; }
        public bool IsAccessHoliday { get; set; }
    }

    /// <summary>
    /// TComputer is the record other types point to through their ComputerId ints: TSection,
    /// TSectionsGroup, TComPort and TDevice.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TComputer {
        public int Id { get; set; }
        public string Ip { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A section holds its own device items and a list of remote control category ids.
    /// SectionTypeId and SectionTypeName travel side by side.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TSection {
        public int Id { get; set; }
        public int Number { get; set; }
        public int ComputerId { get; set; }
        public int SectionTypeId { get; set; }
        public string Name { get; set; }
        public string SectionTypeName { get; set; }
        /// <summary>
        /// Items is the nested TDeviceItem array. Group, then section, then device item is the
        /// nesting GetSectionsGroups can return when IsIncludeItems is set.
        /// </summary>
        public TDeviceItem[] Items { get; set; }
        public int[] RemoteControlCategoriesIds { get; set; }
    }

    /// <summary>
    /// A section group mirrors a section one level up. Its Items array holds whole TSection
    /// records, each with its own Items array.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TSectionsGroup {
        public int Id { get; set; }
        public int Number { get; set; }
        public int ComputerId { get; set; }
        public string Name { get; set; }
        public TSection[] Items { get; set; }
        public int[] RemoteControlCategoriesIds { get; set; }
    }

    /// <summary>
    /// TComPort ties a port Number to a computer by ComputerId, and TDevice points to it by
    /// ComPortId.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TComPort {
        public int Id { get; set; }
        public int Number { get; set; }
        public int ComputerId { get; set; }
    }

    /// <summary>
    /// TDevice links to a port through ComPortId and to a computer through ComputerId. Address,
    /// DevType, PKUId and HwId are ints whose meaning this contract does not set.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TDevice {
        public int Id { get; set; }
        public int Address { get; set; }
        public string Name { get; set; }
        public int DevType { get; set; }
        public int ComPortId { get; set; }
        public int PKUId { get; set; }
        public int HwId { get; set; }
        public string IpAddress { get; set; }
        public int ComputerId { get; set; }
    }

    /// <summary>
    /// TKeyData is one stored key: a Code string with its CodeType, an optional additional code and
    /// type, links to a person and an access level, a validity range, and four state flags.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TKeyData {
        public int Id { get; set; }
        /// <summary>
        /// Code is text, so it keeps leading zeros and any formatting. CodeType qualifies it the
        /// same way the CardNo and CodeType pair does in the pass requests.
        /// </summary>
        public string Code { get; set; }
        public int CodeType { get; set; }
        public int AdditionalCodeType { get; set; }
        public string AdditionalCode { get; set; }
        public string Comment { get; set; }
        public string Login { get; set; }
        public int PersonId { get; set; }
        public int AccessLevelId { get; set; }
        /// <summary>
        /// StartDate and EndDate bound the key's validity. As value types they are always present
        /// and default to 0001-01-01 when unset.
        /// </summary>
        public System.DateTime StartDate { get; set; }
        public System.DateTime EndDate { get; set; }
        /// <summary>
        /// IsBlocked, IsStoreInDevice, IsStoreInS2000 and IsInStopList are independent bools, and
        /// nothing here stops them being set in any combination.
        /// </summary>
        public bool IsBlocked { get; set; }
        public bool IsStoreInDevice { get; set; }
        public bool IsStoreInS2000 { get; set; }
        public bool IsInStopList { get; set; }
    }

    /// <summary>
    /// An access level item ties one item, given by ItemId and ItemType, to a time window by
    /// TimeWindowId, with Rights, antipassback, lock time and confirmation settings.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TAccessLevelItem {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string ItemType { get; set; }
        public int TimeWindowId { get; set; }
        /// <summary>
        /// Rights, Antipassback and LockTime are ints sent as given, with no range checks on this
        /// side.
        /// </summary>
        public int Rights { get; set; }
        public int Antipassback { get; set; }
        public int LockTime { get; set; }
        public bool IsZonalAntipassback { get; set; }
        /// <summary>
        /// DoubleConfirmationId and TripleConfirmationId are ints, so "none" can only be sent as
        /// whatever int the caller chooses, 0 by default.
        /// </summary>
        public int DoubleConfirmationId { get; set; }
        public int TripleConfirmationId { get; set; }
        public bool IsConfirming { get; set; }
        public bool IsConfirmationButton { get; set; }
        public bool IsAddCode { get; set; }
    }

    /// <summary>
    /// TReaderItem links a reader by ReaderId to an item by ItemId and ItemType with a Rights int.
    /// It is the unit AddReaderItem and DeleteReaderItem send.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TReaderItem {
        public int Id { get; set; }
        public int ReaderId { get; set; }
        public int ItemId { get; set; }
        public int Rights { get; set; }
        public string ItemType { get; set; }
    }

    /// <summary>
    /// Every TOperationResult type here has the same three members: a Success flag, a TServiceError
    /// and a typed OperationResult. One handling pattern can serve all of them, differing only in
    /// the payload type.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultServiceInfo {
        /// <summary>
        /// Success is a bool, so a reply that leaves it out reads as false.
        /// </summary>
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TServiceInfo OperationResult { get; set; }
    }

    /// <summary>
    /// The single-person result is returned by GetPersonById, GetPersonByTabNumber, AddPerson and
    /// UpdatePerson.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultPersonData {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TPersonData OperationResult { get; set; }
    }

    /// <summary>
    /// OperationResult here is a string array, the shape BlockPerson and DeletePerson reply with.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultStrings {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public string[] OperationResult { get; set; }
    }

    /// <summary>
    /// One window per result; TOperationResultTimeWindows below is the list form used by
    /// GetTimeWindows.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultTimeWindow {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TTimeWindow OperationResult { get; set; }
    }

    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultTimeWindows {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TTimeWindow[] OperationResult { get; set; }
    }

    /// <summary>
    /// A single key record per result, returned by GetKeyData.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultKeyData {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TKeyData OperationResult { get; set; }
    }

    /// <summary>
    /// The list form of the key result carries a TKeyData array, against TOperationResultKeyData's
    /// single record.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultKeyDataList {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TKeyData[] OperationResult { get; set; }
    }

    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultComPorts {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TComPort[] OperationResult { get; set; }
    }

    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultComputers {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TComputer[] OperationResult { get; set; }
    }

    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultDevices {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TDevice[] OperationResult { get; set; }
    }

    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultDeviceItems {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TDeviceItem[] OperationResult { get; set; }
    }

    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultSections {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TSection[] OperationResult { get; set; }
    }

    /// <summary>
    /// GetSectionsGroups replies with this type. Whether each group's Items is filled depends on
    /// the request's IsIncludeItems flag.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultSectionsGroups {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TSectionsGroup[] OperationResult { get; set; }
    }

    /// <summary>
    /// GetItemsStates and ControlItems both reply with this type, whose OperationResult is a TItem
    /// array.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultItems {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TItem[] OperationResult { get; set; }
    }

    /// <summary>
    /// The list form returned by GetReaderItems for one reader's page.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultReaderItems {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TReaderItem[] OperationResult { get; set; }
    }

    /// <summary>
    /// The single form returned by AddReaderItem.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")]
    public class TOperationResultReaderItem {
        public bool Success { get; set; }
        public TServiceError ServiceError { get; set; }
        public TReaderItem OperationResult { get; set; }
    }

    // Types that only the operations no job calls carry.
    [Soap(Namespace="urn:OrionProIntf")] public class TAbdParameter { }
    /// <summary>
    /// TAbsenceReason is carried as the AbsenceReason part of AddAbsenceReasonRequest and
    /// DeleteAbsenceReasonRequest.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TAbsenceReason { }
    /// <summary>
    /// TAbsenceReasonType is the AbsenceReasonType part of AddAbsenceReasonTypeRequest and
    /// DeleteAbsenceReasonTypeRequest.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TAbsenceReasonType { }
    /// <summary>
    /// TCarData is carried by the car add, delete and update requests, both person–car link
    /// requests, and GetCarPersonsRequest.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TCarData { }
    /// <summary>
    /// TCompany is the Company part of the company create, update and delete requests and of
    /// GetCompanyDepartmentsRequest.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TCompany { }
    /// <summary>
    /// TDepartment is the Department part of the department create, update and delete requests.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TDepartment { }
    /// <summary>
    /// TExitGroup is the ExitGroup part of the exit group create, update and delete requests.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TExitGroup { }
    /// <summary>
    /// TExternalEvent is the ExternalEvent part of AddExternalEventRequest.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TExternalEvent { }
    /// <summary>
    /// TPersonCustomField is the Field part of SetPersonCustomFieldValueRequest.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TPersonCustomField { }
    /// <summary>
    /// TPosition is the Position part of the position create, update and delete requests.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TPosition { }
    /// <summary>
    /// TRoom is the Room part of the room create, update and delete requests.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TRoom { }
    /// <summary>
    /// TThingData is carried by the thing add, delete and update requests and both person–thing
    /// link requests.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TThingData { }
    /// <summary>
    /// TVisitData is the Visit part of the AddVisit, DeleteVisit and UpdateVisit requests.
    /// </summary>
    [Soap(Namespace="urn:OrionProIntf")] public class TVisitData { }
    [Soap(Namespace="urn:OrionProIntf")] public class TOperationResultAbdParameters { }
    [Soap(Namespace="urn:OrionProIntf")] public class TOperationResultAbdParameter { }
    [Soap(Namespace="urn:OrionProIntf")] public class TOperationResultDevice { }
    [Soap(Namespace="urn:OrionProIntf")] public class TOperationResultDeviceItem { }
    [Soap(Namespace="urn:OrionProIntf")] public class TOperationResultSection { }
}
