/*
 * Defines the low-level contract for the Orion service, which the domain interfaces in this module
 * build on. Each operation takes its own request object plus a CancellationToken and returns a
 * Task of IApiResult. The generic form is used when a payload comes back, and the plain form when
 * only a status does. The interface extends IDisposable, so whoever holds an instance is
 * responsible for releasing it.
 */
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;

public interface IOrionApi : IDisposable
{
    /// <summary>
    /// A read-only version string; no operation in this interface takes it as input.
    /// </summary>
    string Version { get; }
    /// <summary>
    /// One of several operations that return the non-generic IApiResult. Callers get only Success,
    /// Error and ErrorCode back, with no payload.
    /// </summary>
    Task<IApiResult> GetReplServiceAsync(CancellationToken token);
    Task<IApiResult<TServiceInfo>> GetServiceInfoAsync(CancellationToken token);
    /// <summary>
    /// The three touch-memory operations each have their own request type and return their value as
    /// a string payload.
    /// </summary>
    Task<IApiResult<string>> ConvertPinToTouchMemoryAsync(ConvertPinToTouchMemoryRequest request, CancellationToken token);
    Task<IApiResult<string>> ConvertCardToTouchMemoryAsync(ConvertCardToTouchMemoryRequest request, CancellationToken token);
    Task<IApiResult<string>> GetPinFromTouchMemoryAsync(GetPinFromTouchMemoryRequest request, CancellationToken token);
    /// <summary>
    /// GetLoginTokenAsync yields the token as a string. ExtendTokenExpirationAsync takes its own
    /// request type rather than that string, so the caller builds the request.
    /// </summary>
    Task<IApiResult<string>> GetLoginTokenAsync(GetLoginTokenRequest request, CancellationToken token);
    Task<IApiResult<string>> ExtendTokenExpirationAsync(ExtendTokenExpirationRequest request, CancellationToken token);
    /// <summary>
    /// Returns TItem[], the same element type GetItemsStatesAsync returns, so sending a command and
    /// reading states both produce item arrays.
    /// </summary>
    Task<IApiResult<TItem[]>> ControlItemsAsync(ControlItemsRequest request, CancellationToken token);
    /// <summary>
    /// Create, delete and get-by-id for time windows all return a single TTimeWindow, so a delete
    /// hands back an entity rather than a bare status. Access levels follow the same shape.
    /// </summary>
    Task<IApiResult<TTimeWindow>> CreateTimeWindowAsync(CreateTimeWindowRequest request, CancellationToken token);
    Task<IApiResult<TTimeWindow>> DeleteTimeWindowAsync(DeleteTimeWindowRequest request, CancellationToken token);
    Task<IApiResult<TTimeWindow>> GetTimeWindowByIdAsync(GetTimeWindowByIdRequest request, CancellationToken token);
    Task<IApiResult<TTimeWindow[]>> GetTimeWindowsAsync(GetTimeWindowsRequest request, CancellationToken token);
    /// <summary>
    /// Deleting a time interval returns only a status, unlike deleting a time window.
    /// </summary>
    Task<IApiResult> DeleteTimeIntervalAsync(DeleteTimeIntervalRequest request, CancellationToken token);
    Task<IApiResult<TAccessZone[]>> GetAccessZonesAsync(GetAccessZonesRequest request, CancellationToken token);
    /// <summary>
    /// Entry points, sections, section groups, events, persons, access levels, keys and reader
    /// items each have an int count query alongside an array query.
    /// </summary>
    Task<IApiResult<int>> GetEntryPointsCountAsync(GetEntryPointsCountRequest request, CancellationToken token);
    Task<IApiResult<TEntryPoint[]>> GetEntryPointsAsync(GetEntryPointsRequest request, CancellationToken token);
    Task<IApiResult<TComputer[]>> GetComputersAsync(GetComputersRequest request, CancellationToken token);
    Task<IApiResult<int>> GetSectionsCountAsync(GetSectionsCountRequest request, CancellationToken token);
    Task<IApiResult<int>> GetSectionsGroupsCountAsync(GetSectionsGroupsCountRequest request, CancellationToken token);
    Task<IApiResult<TSection[]>> GetSectionsAsync(GetSectionsRequest request, CancellationToken token);
    Task<IApiResult<TSectionsGroup[]>> GetSectionsGroupsAsync(GetSectionsGroupsRequest request, CancellationToken token);
    Task<IApiResult<TComPort[]>> GetComPortsAsync(GetComPortsRequest request, CancellationToken token);
    Task<IApiResult<TDevice[]>> GetDevicesAsync(GetDevicesRequest request, CancellationToken token);
    Task<IApiResult<TDeviceItem[]>> GetDeviceItemsAsync(GetDeviceItemsRequest request, CancellationToken token);
    Task<IApiResult<TItem[]>> GetItemsStatesAsync(GetItemsStatesRequest request, CancellationToken token);
    Task<IApiResult<int>> GetEventsCountAsync(GetEventsCountRequest request, CancellationToken token);
    Task<IApiResult<TEvent[]>> GetEventsAsync(GetEventsRequest request, CancellationToken token);
    /// <summary>
    /// Blocking or deleting a person returns a string array, while blocking or deleting a pass
    /// returns a single string.
    /// </summary>
    Task<IApiResult<string[]>> BlockPersonAsync(BlockPersonRequest request, CancellationToken token);
    Task<IApiResult<string>> BlockPassAsync(BlockPassRequest request, CancellationToken token);
    Task<IApiResult<TPersonData>> UpdatePersonAsync(UpdatePersonRequest request, CancellationToken token);
    Task<IApiResult<TPersonData>> AddPersonAsync(AddPersonRequest request, CancellationToken token);
    Task<IApiResult<string[]>> DeletePersonAsync(DeletePersonRequest request, CancellationToken token);
    /// <summary>
    /// Returns a bare status, whereas GetBioPrintFromReaderAsync below returns the print as a
    /// string.
    /// </summary>
    Task<IApiResult> CancelBioPrintReadingAsync(CancelBioPrintReadingRequest request, CancellationToken token);
    Task<IApiResult<string>> GetBioPrintFromReaderAsync(GetBioPrintFromReaderRequest request, CancellationToken token);
    /// <summary>
    /// A person can be looked up by id or by tab number, and both return one TPersonData.
    /// </summary>
    Task<IApiResult<TPersonData>> GetPersonByIdAsync(GetPersonByIdRequest request, CancellationToken token);
    Task<IApiResult<TPersonData>> GetPersonByTabNumberAsync(GetPersonByTabNumberRequest request, CancellationToken token);
    Task<IApiResult<int>> GetPersonsCountAsync(GetPersonsCountRequest request, CancellationToken token);
    Task<IApiResult<TPersonData[]>> GetPersonsAsync(GetPersonsRequest request, CancellationToken token);
    Task<IApiResult<TAccessLevel>> CreateAccessLevelAsync(CreateAccessLevelRequest request, CancellationToken token);
    Task<IApiResult<TAccessLevel>> DeleteAccessLevelAsync(DeleteAccessLevelRequest request, CancellationToken token);
    Task<IApiResult<TAccessLevel>> GetAccessLevelByIdAsync(GetAccessLevelByIdRequest request, CancellationToken token);
    Task<IApiResult<int>> GetAccessLevelsCountAsync(GetAccessLevelsCountRequest request, CancellationToken token);
    Task<IApiResult<TAccessLevel[]>> GetAccessLevelsAsync(GetAccessLevelsRequest request, CancellationToken token);
    /// <summary>
    /// Adding and updating a key both return the resulting TKeyData. DeletePassAsync returns a
    /// string instead.
    /// </summary>
    Task<IApiResult<TKeyData>> AddKeyAsync(AddKeyRequest request, CancellationToken token);
    Task<IApiResult<TKeyData>> UpdateKeyDataAsync(UpdateKeyDataRequest request, CancellationToken token);
    Task<IApiResult<string>> DeletePassAsync(DeletePassRequest request, CancellationToken token);
    Task<IApiResult<int>> GetKeysCountAsync(GetKeysCountRequest request, CancellationToken token);
    Task<IApiResult<TKeyData>> GetKeyDataAsync(GetKeyDataRequest request, CancellationToken token);
    Task<IApiResult<TKeyData[]>> GetKeysAsync(GetKeysRequest request, CancellationToken token);
    /// <summary>
    /// Adding a reader item returns the created TReaderItem, while deleting one returns only a
    /// status.
    /// </summary>
    Task<IApiResult<TReaderItem>> AddReaderItemAsync(AddReaderItemRequest request, CancellationToken token);
    Task<IApiResult> DeleteReaderItemAsync(DeleteReaderItemRequest request, CancellationToken token);
    Task<IApiResult<int>> GetReaderItemsCountAsync(GetReaderItemsCountRequest request, CancellationToken token);
    Task<IApiResult<TReaderItem[]>> GetReaderItemsAsync(GetReaderItemsRequest request, CancellationToken token);
}
