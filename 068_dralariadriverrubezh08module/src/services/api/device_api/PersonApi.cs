/*
 * Wraps person operations on a Rubezh device, along with reading their states. Each method builds
 * a packet with one of two request builders tied to the device serial number. It sends the packet
 * through the shared RubezhApi and turns the response into an ApiResult. Batch methods send one
 * request per item in order and return at the first response whose Success is false. Paged reads
 * start from 0xFFFF, send back the index found in the last two bytes of each reply, and stop on
 * ENDOFOBJECTLIST. State reads decode values from fixed byte offsets into UserState.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.request_builders;
using dralaria.driver.rubezh_08.module.transport.models;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.helpers;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace dralaria.driver.rubezh_08.module.services.api.device_api;

internal class PersonApi
{
    /// <summary>
    /// Shared transport; every request in this class goes through its SendRequest.
    /// </summary>
    private readonly RubezhApi _rubezhApi;
    private readonly ILogger _logger;
    
    /// <summary>
    /// Both builders get the serial number once in the constructor, so all packets from one
    /// instance target the same device.
    /// </summary>
    private PersonRequestBuilder _requestBuilder;
    private PersonStateRequestBuilder _stateRequestBuilder;
    
    public PersonApi(ushort serialNumber, RubezhApi rubezhApi, ILogger logger)
    {
        _rubezhApi = rubezhApi;
        _logger = logger;
        _requestBuilder = new PersonRequestBuilder(serialNumber);
        _stateRequestBuilder = new PersonStateRequestBuilder(serialNumber);
    }
    
    internal async Task<ApiResult<RubezhPerson>> Get(ushort number, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting person", nameof(PersonApi));
        
        var packet = _requestBuilder.BuildGetRequest(number);
        var response = await _rubezhApi.SendRequest(packet, token);

        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Error: {1}", nameof(PersonApi), response.Error);
            // Passes the transport error through with a default person instead of parsing
            // anything.
            return ApiResult<RubezhPerson>.CreateFrom(default, response);
        }
        
        // The person payload is Data without its first two and last two bytes; for a 20-byte Data
        // that is bytes 2 to 17, sixteen bytes.
        if (!RubezhPerson.TryParse(response.Result.Data[2..^2].ToArray(), out var person))
        {
            _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse person", nameof(PersonApi));
            return new (false, default, "Failed to parse person");
        }
        
        return new (true, person, "");
    }

    /// <summary>
    /// Yields one result per person, and a failure is yielded once as a failed result before the
    /// stream ends. The EnumeratorCancellation attribute lets a token passed through
    /// WithCancellation reach this method.
    /// </summary>
    internal async IAsyncEnumerable<ApiResult<RubezhPerson>> GetAll([EnumeratorCancellation]CancellationToken token)
    {
       _logger.LogDebug(Driver.LogId, "[{0}] Getting people", nameof(PersonApi));
       // The first request carries ushort.MaxValue, and each later request carries the index read
       // from the previous reply.
       ushort index = ushort.MaxValue;
       
       while (true)
       {
           // Checked on every page, so cancellation also takes effect between requests, not only
           // inside SendRequest.
           token.ThrowIfCancellationRequested();
           
           var packet = _requestBuilder.BuildListRequest(index);
           _logger.LogTrace(Driver.LogId, "[{0}] Getting person. Index: {1}", nameof(PersonApi), index);
           
           var response = await _rubezhApi.SendRequest(packet, token);
           if (!response.Success)
           {
               _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Error: {1}", nameof(PersonApi), response.Error);
               yield return ApiResult<RubezhPerson>.CreateFrom(default, response);
               yield break;
           }
           
           // End of list ends the stream quietly, with no failed result yielded.
           if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
           {
               _logger.LogDebug(Driver.LogId, "[{0}] People has been got", nameof(PersonApi));
               yield break;
           }
           
           // Any return code other than OK and end of list ends the stream with one failed result.
           if (response.Result.ReturnCode != ReturnCodes.OK)
           {
               _logger.LogError(Driver.LogId, "[{0}] Failed to get person. Code: {1}", nameof(PersonApi), response.Result.ReturnCode);
               yield return new (false, default, "Failed to get person");
               yield break;
           }
           
           var bytes = response.Result.Data[2..^2];
           // The next index comes from the last two bytes, read with BitConverter in host byte
           // order; on a little-endian host, trailing bytes 0x05 0x00 give index 5.
           index = BitConverter.ToUInt16(response.Result.Data[^2..].ToArray());
           
           if (!RubezhPerson.TryParse(bytes.ToArray(), out var person))
           {
               _logger.LogWarning(Driver.LogId, "[{0}] Failed to parse person", nameof(PersonApi));
               yield return new (false, default, "Failed to parse person");
               yield break;
           }
                
           yield return new (true, person, "");
       }
    }
    
    /// <summary>
    /// Sends one create request per person in array order. If a send fails, people already sent
    /// stay created and the rest are skipped. An empty array returns success without sending
    /// anything.
    /// </summary>
    internal async Task<ApiResult> Create(CancellationToken token, params RubezhPerson[] people)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Creating people", nameof(PersonApi));

        foreach (var person in people)
        { 
            // The serialized person from GetRaw goes into the packet as it is.
            var raw = person.GetRaw();
            var packet = _requestBuilder.BuildCreateRequest(raw);
            
            _logger.LogTrace(Driver.LogId, "[{0}] Creating person. Person: {1}", nameof(PersonApi), person);
            var response = await _rubezhApi.SendRequest(packet, token);
            
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to create person. Error: {1}", nameof(PersonApi), response.Error);
                return ApiResult.CreateFrom(response);
            }
        }
        
        return new (true, "");
    }

    /// <summary>
    /// Same flow as Create with change requests: the updates stop at the first failed send, and an
    /// empty array succeeds.
    /// </summary>
    internal async Task<ApiResult> Update(CancellationToken token, params RubezhPerson[] people)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Updating people", nameof(PersonApi));

        foreach (var person in people)
        {
            var raw = person.GetRaw();
            var packet = _requestBuilder.BuildChangeRequest(raw);
            
            _logger.LogTrace(Driver.LogId, "[{0}] Updating person. Person: {1}", nameof(PersonApi), person);
            var response = await _rubezhApi.SendRequest(packet, token);
            
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to update person. Error: {1}", nameof(PersonApi), response.Error);
                return ApiResult.CreateFrom(response);
            }
        }
        
        return new (true, "");
    }

    /// <summary>
    /// Deletes by number, one request each in order. It stops at the first failed send, so earlier
    /// numbers are already deleted.
    /// </summary>
    internal async Task<ApiResult> Delete(CancellationToken token, params ushort[] numbers)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting people", nameof(PersonApi));

        foreach (var number in numbers)
        {
            _logger.LogTrace(Driver.LogId, "[{0}] Deleting person. Number: {1}", nameof(PersonApi), number);
            var packet = _requestBuilder.BuildDeleteRequest(number);
            var response = await _rubezhApi.SendRequest(packet, token);
            
            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to delete person. Error: {1}", nameof(PersonApi), response.Error);
                return ApiResult.CreateFrom(response);
            }
        }
        
        return new (true, "");
    }

    /// <summary>
    /// A single request; no number list is involved.
    /// </summary>
    internal async Task<ApiResult> DeleteAll(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Deleting all people", nameof(PersonApi));
        
        var packet = _requestBuilder.BuildDeleteAllRequest();
        var response = await _rubezhApi.SendRequest(packet, token);
          
        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to delete all people. Error: {1}", nameof(PersonApi), response.Error);
            return ApiResult.CreateFrom(response);
        }
        
        return new (true, "");
    }
    
    /// <summary>
    /// Decodes one state reply: the index from offset 2 with RubezhBitConverter, the RObjectNumber
    /// from offset 5 and the status from offset 9.
    /// </summary>
    public async Task<ApiResult<UserState>> GetState(ushort id, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting user state", nameof(PersonApi));
        
        var packet = _stateRequestBuilder.BuildStateRequest(id);
        var response = await _rubezhApi.SendRequest(packet, token);

        if (!response.Success)
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to get user state. Error: {1}", nameof(PersonApi), response.Error);
            return ApiResult<UserState>.CreateFrom(default, response);
        }
        
        var data = response.Result.Data;
        
        // Only the Success flag has been checked, not the return code, before these bytes are
        // decoded.
        if (!RObjectNumber.TryParse(data.ToArray(), 5, out var robjnr))
        {
            _logger.LogError(Driver.LogId, "[{0}] Failed to parse RObjectNumber", nameof(PersonApi));
            return new (false, default, "Failed to parse user state");
        }
       
        var index = RubezhBitConverter.ToUInt16(data, 2);
        // Indexing byte 9 needs Data to be at least 10 bytes long, or it throws.
        var status = data[9];
        
        var state = new UserState(index, robjnr, status);
        return new (true, state, "");
    }
    
    /// <summary>
    /// Asks for states in groups of at most 16 ids, one request per group. An empty collection
    /// sends nothing and returns an empty success. A failure in any group drops every state already
    /// collected.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<UserState>>> GetStates(IReadOnlyCollection<ushort> ids, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting user states", nameof(PersonApi));
        
        // 16 only sets the starting capacity; the list grows when there are more ids.
        var states = new List<UserState>(16);
        // Chunk keeps the order of the ids; with 40 ids it gives groups of 16, 16 and 8.
        var chunks = ids.Chunk(16);
        
        foreach (var chunk in chunks)
        {
            var packet = _stateRequestBuilder.BuildStateListRequest(chunk);
            var response = await _rubezhApi.SendRequest(packet, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get user states. Error: {1}", nameof(PersonApi), response.Error);
                return ApiResult<IReadOnlyCollection<UserState>>.CreateFrom(default, response);
            }
            
            var data = response.Result.Data;
            // The count at offset 2 says how many 10-byte cells follow, starting at offset 4.
            var count = RubezhBitConverter.ToUInt16(data, 2);
            
            foreach (var i in Enumerable.Range(0, count))
            {
                // Cell i starts at 4 + 10·i; for i = 2 that is bytes 24 to 33.
                var index = 4 + (i * 10);
                var cell = data[index..(index + 10)];
                
                // A cell whose last two bytes read 0xFFFF is skipped and adds no state.
                var idTest = RubezhBitConverter.ToUInt16(cell, cell.Length - 2);
                if (idTest == 0xFFFF) continue;
                
                // Inside a cell the offsets are shifted from the single-state reply: the
                // RObjectNumber is at 3, the index at 0 and the status at 7.
                if (!RObjectNumber.TryParse(cell.ToArray(), 3, out var robjnr))
                {
                    _logger.LogError(Driver.LogId, "[{0}] Failed to parse RObjectNumber", nameof(PersonApi));
                    return new(false, default, "Failed to parse user state");
                }
       
                var index2 = RubezhBitConverter.ToUInt16(cell, 0);
                var status = cell[7];

                var state = new UserState(index2, robjnr, status);
                states.Add(state);
            }
        }

        return new(true, states, "");
    }

    /// <summary>
    /// Pages through changed states the way GetAll pages through people, but collects them into one
    /// list. Any error throws away what was gathered, and end of list returns the whole list.
    /// </summary>
    public async Task<ApiResult<IReadOnlyCollection<UserState>>> GetChangedStates(CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{0}] Getting changed user states", nameof(PersonApi));
        var values = new List<UserState>(16);

        // The first request uses 0xFFFF, and later requests reuse the id from the previous reply's
        // last two bytes.
        ushort id = 0xFFFF;
        while (true)
        {
            // Lets a long page loop stop between requests.
            token.ThrowIfCancellationRequested();
            
            var packet = _stateRequestBuilder.BuildChangedStateRequest(id);
            var response = await _rubezhApi.SendRequest(packet, token);

            if (!response.Success)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed user states. Error: {1}", nameof(PersonApi), response.Error);
                return ApiResult<IReadOnlyCollection<UserState>>.CreateFrom(default, response);
            }

            if (response.Result.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
            {
                _logger.LogDebug(Driver.LogId, "[{0}] Changed user states has been got", nameof(PersonApi));
                break;
            }

            if (response.Result.ReturnCode != ReturnCodes.OK)
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to get changed user states. Code: {1}", nameof(PersonApi), response.Result.ReturnCode);
                return new(false, default, "Failed to get changed user states");
            }
            
            var data = response.Result.Data;
            // The next id is read in host byte order before the reply is parsed, from the same
            // trailing bytes GetAll uses.
            id = BitConverter.ToUInt16(data[^2..].ToArray());
            
            if (!RObjectNumber.TryParse(data.ToArray(), 5, out var robjnr))
            {
                _logger.LogError(Driver.LogId, "[{0}] Failed to parse RObjectNumber", nameof(PersonApi));
                return new (false, default, "Failed to parse user state");
            }

            // Same offsets as GetState: the index at 2, the RObjectNumber at 5 and the status at
            // 9.
            var index = RubezhBitConverter.ToUInt16(data, 2);
            var status = data[9];
            
            var state = new UserState(index, robjnr, status);
            values.Add(state);
        }

        return new(true, values, "");
    }
}
