using dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.api.interfaces;

public interface IOrionApi: IDisposable
{
    /// <summary>
    /// Returns a bare result with no payload, so callers can only read success or failure from it.
    /// </summary>
    Task<IApiResult> GetReplServiceAsync(CancellationToken token);
    // Convert a PIN code from the keypad to a touch memory key number
    Task<IApiResult<string>> ConvertPinToTouchMemoryAsync(string pin, CancellationToken token);
    // Convert a key code from the touch sensor to a PIN code
    Task<IApiResult<string>> ConvertTouchMemoryToPinAsync(string tm, CancellationToken token);
    // Get an authentication token
    Task<IApiResult<string>> GetLoginTokenAsync(string login, string md5Passw, CancellationToken token);
    // Extends the validity period of the authentication token
    Task<IApiResult<string>> ExtendTokenExpirationAsync(CancellationToken token);
    // Control (blocking, unblocking, reset, etc.) control objects
    Task<IApiResult<TItem[]>> ControlItemsAsync(TItem[] items, int command, int action, int personId, CancellationToken token);
    // Create a time set
    Task<IApiResult<TTimeWindow>> CreateTimeWindowAsync(TTimeWindow timeWindow, CancellationToken token);
    // Delete a time set
    Task<IApiResult<TTimeWindow>> DeleteTimeWindowAsync(TTimeWindow timeWindow, CancellationToken token);
    // Get a time set by ID
    Task<IApiResult<TTimeWindow>> GetTimeWindowByIdAsync(int id, CancellationToken token);
    // Get a list of time sets
    Task<IApiResult<TTimeWindow[]>> GetTimeWindowsAsync(CancellationToken token);
    // Delete a time interval
    Task<IApiResult> DeleteTimeIntervalAsync(TTimeInterval timeInterval, CancellationToken token);
    // Get a list of access zones
    Task<IApiResult<TAccessZone[]>> GetAccessZonesAsync(CancellationToken token);
    // Get the number of input points
    Task<IApiResult<int>> GetEntryPointsCountAsync(CancellationToken token);
    // Get a list of input points
    Task<IApiResult<TEntryPoint[]>> GetEntryPointsAsync(int offset, int count, CancellationToken token);
    // Get the list of computers
    Task<IApiResult<TComputer[]>> GetComputersAsync(CancellationToken token);
    // Get the number of sections
    Task<IApiResult<int>> GetSectionsCountAsync(bool isIncludeItems, CancellationToken token);
    // Get the number of section groups
    Task<IApiResult<int>> GetSectionsGroupsCountAsync(bool isIncludeItems, CancellationToken token);
    // Get sections
    Task<IApiResult<TSection[]>> GetSectionsAsync(bool isIncludeItems, int offset, int count, CancellationToken token);
    // Get section groups
    Task<IApiResult<TSectionsGroup[]>> GetSectionsGroupsAsync(bool isIncludeItems, int offset, int count, CancellationToken token);
    // Get a list of COM ports
    Task<IApiResult<TComPort[]>> GetComPortsAsync(CancellationToken token);
    // Receive devices
    Task<IApiResult<TDevice[]>> GetDevicesAsync(CancellationToken token);
    // Get a device's objects
    Task<IApiResult<TDeviceItem []>> GetDeviceItemsAsync(int deviceId, CancellationToken token);
    // Get the state of objects
    Task<IApiResult<TItem[]>> GetItemsStatesAsync(TItem[] items, CancellationToken token);
    // Get the number of events
    Task<IApiResult<int>> GetEventsCountAsync(TEventType[] eventTypes, TPersonData[] persons, TEntryPoint[] entryPoints, TSection[] sections, TSectionsGroup[] sectionsGroups, CancellationToken token);
    // Getting Events
    Task<IApiResult<TEvent[]>> GetEventsAsync(
        TEventType[] eventTypes,
        int offset,
        int count,
        TPersonData[] persons,
        TEntryPoint[] entryPoints,
        TSection[] sections,
        TSectionsGroup[] sectionsGroups,
        CancellationToken token);
    // Add a person to the blacklist
    Task<IApiResult<string[]>> BlockPersonAsync(TPersonData personData, bool blocked, CancellationToken token);
    // Add/remove a code to/from the blacklist
    Task<IApiResult<string>> BlockPassAsync(string cardNo, bool blocked, int codeType, CancellationToken token);
    // Edit person data
    Task<IApiResult<TPersonData>> UpdatePersonAsync(TPersonData personData, CancellationToken token);
    // Add a person
    Task<IApiResult<TPersonData>> AddPersonAsync(TPersonData personData, CancellationToken token);
    // Delete a person
    Task<IApiResult<string[]>> DeletePersonAsync(TPersonData personData, CancellationToken token);
    
    /// <summary>
    /// Stops a fingerprint or other print capture started on the given device; printType must match
    /// the one passed when reading began.
    /// </summary>
    Task<IApiResult> CancelBioPrintReadingAsync(int deviceId, string printType, CancellationToken token);
    /// <summary>
    /// Reads a biometric print from the reader on the device and returns it as a string;
    /// CancelBioPrintReadingAsync can end the wait.
    /// </summary>
    Task<IApiResult<string>> GetBioPrintFromReaderAsync(int deviceId, string printType, CancellationToken token);
    // Receive a person by ID
    Task<IApiResult<TPersonData>> GetPersonByIdAsync(int id, bool withoutPhoto, CancellationToken token);
    // Obtaining person data by personnel number
    Task<IApiResult<TPersonData>> GetPersonByTabNumberAsync(string tabNum, bool withoutPhoto, CancellationToken token);
    // Get the number of people in the database
    Task<IApiResult<int>> GetPersonsCountAsync(string[] filter, bool isEmployees, bool isVisitors, CancellationToken token);
    // Obtaining person data
    Task<IApiResult<TPersonData[]>> GetPersonsAsync(bool withoutPhoto, int offset, int count, string[] filter, bool isEmployees, bool isVisitors, CancellationToken token);
    // Add an access level
    Task<IApiResult<TAccessLevel>> CreateAccessLevelAsync(TAccessLevel accessLevel, CancellationToken token);
    // Delete an access level
    Task<IApiResult<TAccessLevel>> DeleteAccessLevelAsync(TAccessLevel accessLevel, CancellationToken token);
    // Obtain an access level by ID
    Task<IApiResult<TAccessLevel>> GetAccessLevelByIdAsync(int id, CancellationToken token);
    // Get the number of access levels
    Task<IApiResult<int>> GetAccessLevelsCountAsync(CancellationToken token);
    // Get a list of access levels
    Task<IApiResult<TAccessLevel[]>> GetAccessLevelsAsync(int offset, int count, CancellationToken token);
    
    
    // Add a key
    Task<IApiResult<TKeyData>> AddKeyAsync(TKeyData keyData, CancellationToken token);
    // Edit key data
    Task<IApiResult<TKeyData>> UpdateKeyDataAsync(TKeyData keyData, CancellationToken token);
    // Delete a key
    Task<IApiResult<string>> DeletePassAsync(string cardNo, int codeType, CancellationToken token);
    // Get the number of keys for a person
    Task<IApiResult<int>> GetKeysCountAsync(int codeType, int personId, CancellationToken token);
    // Get key data (by key code)
    Task<IApiResult<TKeyData>> GetKeyDataAsync(string cardNo, int codeType, CancellationToken token);
    // Getting the keys of a person
    Task<IApiResult<TKeyData[]>> GetKeysAsync(int codeType, int personId, int offset, int count, CancellationToken token);
    // Add a reader
    Task<IApiResult<TReaderItem>> AddReaderItemAsync(TReaderItem readerItem, CancellationToken token);
    // Remove a reader
    Task<IApiResult> DeleteReaderItemAsync(TReaderItem readerItem, CancellationToken token);
    // Get the number of readers
    Task<IApiResult<int>> GetReaderItemsCountAsync(int readerId, CancellationToken token);
    // Get readers
    Task<IApiResult<TReaderItem[]>> GetReaderItemsAsync(int readerId, int offset, int count, CancellationToken token);
}
