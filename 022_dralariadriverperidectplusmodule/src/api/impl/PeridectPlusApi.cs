/*
 * Talks to a device over plain HTTP at the configured IP address and turns its binary and XML
 * replies into typed results. The constructor derives one PBKDF2 key from a brand password and the
 * device's RTU key, and every request carries authentication built from that key. All public calls
 * go through the private sendAsync overloads, which encode any argument as a Base64 query string
 * on a GET request. A null body, which comes from a 304 reply, becomes a failed ApiResult, while
 * other error statuses throw out of the public method.
 */
using AutoMapper;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.utils;
using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SimpleBase;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace dralaria.driver.peridect_plus.module.api.impl;

internal sealed class PeridectPlusApi : IPeridectPlusApi, IDisposable
{
    /// <summary>
    /// The constructor picks one of these two constants as the PBKDF2 password, based on the
    /// localized unit name.
    /// </summary>
    private const string PERIDECT_BRAND_PASSWORD = "<PERIDECT_BRAND_PASSWORD>";
    private const string PUNKTIR_BRAND_PASSWORD = "<PUNKTIR_BRAND_PASSWORD>";

    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly PeridectPlusOptions _options;
    private readonly IPeridectDiscovery _peridectDiscovery;
    private readonly RootSettings _rootSettings;

    /// <summary>
    /// Owned by this instance and released in Dispose. It is built over a handler that
    /// transparently decompresses gzip and deflate responses.
    /// </summary>
    private HttpClient _httpClient;
    private Uri _uri;
    /// <summary>
    /// Derived once in the constructor and passed to AddRtuAuth on every request, so a changed
    /// RtuKey needs a new instance.
    /// </summary>
    private byte[] _pbkdf2Key;
   
    public PeridectPlusApi(
        RootSettings rootSettings,
        IPeridectDiscovery peridectDiscovery,
        PeridectPlusOptions options,
        IMapper mapper,
        ILogger logger,
        IStringLocalizer localizer)
    {
        // Dashes are stripped before Crockford Base32 decoding, so a grouped key such as "AB-CD"
        // is decoded as "ABCD". The decoded bytes become the PBKDF2 salt.
        var key = Base32.Crockford.Decode(rootSettings.RtuKey.Replace("-","")).ToArray();
        var handler = new HttpClientHandler
        { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };

        // Case-insensitive substring test: any localized name containing "peridect" in any casing
        // selects PERIDECT_BRAND_PASSWORD, and every other name selects PUNKTIR_BRAND_PASSWORD.
        var brandPassword = localizer.GetUnitLocalization("DRALARIA_PERIDECT_PLUS").Contains("Peridect", StringComparison.InvariantCultureIgnoreCase) ? PERIDECT_BRAND_PASSWORD : PUNKTIR_BRAND_PASSWORD;

        _httpClient = new HttpClient(handler);
        _peridectDiscovery = peridectDiscovery;
        _rootSettings = rootSettings;
        _mapper = mapper;
        _logger = logger;
        _options = options;
       
        // HMAC-SHA1 with 8192 iterations and a 20-byte output, which is exactly one SHA-1 block.
        _pbkdf2Key = KeyDerivation.Pbkdf2(brandPassword,
            key, 
            KeyDerivationPrf.HMACSHA1, 
            8192, 
            20);
        _uri = new Uri($"http://{rootSettings.IpAddress}:80");
    }

    public async Task<bool> CheckConnection(CancellationToken token)
    {
        // A null discovery result means the device did not answer at this address, so no HTTP
        // request is attempted.
        var result = await _peridectDiscovery.Discovery(_rootSettings.IpAddress, token);

        if (result != null)
        {
            // The state result is not inspected. True is returned once the call completes, so only
            // an exception thrown by sendAsync prevents a true result.
            await GetState(token);
            return true;
        }

        return false;
    }

    public async Task<ApiResult<Config>> GetConfig(CancellationToken token)
    {
        var data = await sendAsync("config.xml", token);
        if (data != null)
        {
            using var stringReader = new StringReader(data.StringDecode());
            using var xmlReader = XmlReader.Create(stringReader);
            // Deserialize throws InvalidOperationException on malformed XML, and that exception
            // propagates to the caller instead of becoming a failed result.
            var serializer = new XmlSerializer(typeof(Config));
            var result = (Config)serializer.Deserialize(xmlReader);

            return result switch
            {
                null => new ApiResult<Config>(false, null, Error: "Failed to convert configuration data"),
                not null => new ApiResult<Config>(true, result, Error: "")
            };
        }

        return new ApiResult<Config>(false, null, Error: "Failed to get configuration");
    }
    public async Task<ApiResult<string>> GetVersion(CancellationToken token)
    {
        var data = await sendAsync("sup/getVersion", token);
        if (data != null)
        {
            return new ApiResult<string>(true, data.StringDecode(), Error: "");
        }
        return new ApiResult<string>(false, string.Empty, Error: "Failed to get version");
    }

    public async Task<ApiResult<PhysicalAddress>> GetMac(CancellationToken token)
    {
        var data = await sendAsync("sup/getMac", token);
        if (data != null)
        {
            // The raw response bytes are used directly as the MAC address bytes, with no parsing
            // step.
            return new ApiResult<PhysicalAddress>(true, new PhysicalAddress(data), Error: "");
        }
        return  new ApiResult<PhysicalAddress>(false, PhysicalAddress.None, Error: "Failed to get MAC");
    }
    public async Task<ApiResult<DateTime>> GetTime(CancellationToken token)
    {
        var data = await sendAsync("sup/getTime", token);
        if (data != null)
        {
          
            // The first four bytes are read as a UInt32 in host byte order. A body shorter than
            // four bytes throws ArgumentException.
            return new ApiResult<DateTime>(true, BitConverter.ToUInt32(data,0).UnixTimeToDateTime(), Error: "");
        }
        return new ApiResult<DateTime>(false, default, Error: "Failed to get time");
    }
   
    
    public async Task<ApiResult<PeridectState>> GetState(CancellationToken token)
    {
        var data = await sendAsync("sup/getState", token);
        if (data != null)
        {
            // Relies on the mapper having a byte-array-to-PeridectState mapping. GetStateAfter and
            // GetStateBefore use the same mapping.
            return new ApiResult<PeridectState>(true, _mapper.Map<PeridectState>(data), Error: "");
        }
        return new ApiResult<PeridectState>(false, null, Error: "Failed to get state");
    }
    
    public async Task<ApiResult<PeridectState>> GetStateAfter(DateTime date, CancellationToken token)
    {
        // The date is sent as its Unix-time uint, which becomes four query bytes.
        var data = await sendAsync("sup/getStateAfter", date.DateTimeToUnixTime(), token);
        if (data != null)
        {
            return new ApiResult<PeridectState>(true, _mapper.Map<PeridectState>(data), Error: "");
        }
        return new ApiResult<PeridectState>(false, null, Error: "Failed to get state");
    }
    
    public async Task<ApiResult<PeridectState>> GetStateBefore(DateTime date, CancellationToken token)
    {
        var data = await sendAsync("sup/getStateBefore", date.DateTimeToUnixTime(), token);
        if (data != null)
        {
            return new ApiResult<PeridectState>(true, _mapper.Map<PeridectState>(data), Error: "");
        }
        return new ApiResult<PeridectState>(false, null, Error: "Failed to get state");
    }
    
    public async Task<ApiResult> SetOutput(BitArray mask, CancellationToken token)
    {
        // The mask goes through the BitArray overload, so each byte is bit-reversed before
        // sending. Only null versus non-null matters here; the response body is ignored.
        var data = await sendAsync("sup/setOutput", mask, token);
        return null != data ? new ApiResult(true,  Error: "") : new ApiResult(false, Error:"Failed to set output");
    }
    public async Task<ApiResult> ClearOutput(BitArray mask, CancellationToken token)
    {
        var data = await sendAsync("sup/clearOutput", mask, token);
        return null != data ? new ApiResult(true,  Error: "") : new ApiResult(false, Error: "Failed to clear output");
    }
    
    public async Task<ApiResult<DeviceMode>> SetMode(DeviceMode mode, CancellationToken token)
    {
        var data = await sendAsync("sup/setMode", (byte)mode, token);
        // The mode is read from the first response byte. An empty body would throw
        // IndexOutOfRangeException.
        return data != null ? new ApiResult<DeviceMode>(true, (DeviceMode)data[0],  Error: "") 
            : new ApiResult<DeviceMode>(false, DeviceMode.UNDEFINED, Error: "Failed to set mode");
    }
    public async Task<ApiResult<DeviceMode>> GetMode(CancellationToken token)
    {
        var data = await sendAsync("sup/getMode", token);
        return data != null ? new ApiResult<DeviceMode>(true, (DeviceMode)data[0],  Error: "") 
            : new ApiResult<DeviceMode>(false, DeviceMode.UNDEFINED, Error: "Failed to get mode");
    }
    
    public async Task<ApiResult> SetTime(DateTime date, CancellationToken token)
    {
        var data = await sendAsync("sup/setTime", date.DateTimeToUnixTime(), token);
        return null != data ? new ApiResult(true,  Error: "") : new ApiResult(false, Error: "Failed to set time");
    }
    
    public async Task<ApiResult> Reboot(CancellationToken token)
    {
        var data = await sendAsync("sup/setReset", token);
        return null != data ? new ApiResult(true, Error: "") : new ApiResult(false, Error: "Reboot failed");
    }
    
    public async Task<ApiResult<Limits>> GetLimits(CancellationToken token)
    {
        var data = await sendAsync("sup/getLimits", token);
        return null != data ? new ApiResult<Limits>(true, _mapper.Map<Limits>(data), Error: "") :
            new ApiResult<Limits>(false, null, Error: "Failed to get limits");
    }

    public async Task<ApiResult<TimeSync>> TimeSync(CancellationToken token)
    {
        var data = await sendAsync("sup/getTimeSync", token);
        return null != data ? new ApiResult<TimeSync>(true, _mapper.Map<TimeSync>(data), Error: "") :
            new ApiResult<TimeSync>(false, default, Error: "Failed to get time sync");
    }
    
    /// <summary>
    /// BitConverter.GetBytes uses host byte order. For example, 1 becomes 01 00 00 00 on a
    /// little-endian machine.
    /// </summary>
    private async Task<byte[]> sendAsync(string path, uint data, CancellationToken token) =>
        await sendAsync(path, token, BitConverter.GetBytes(data));

    private async Task <byte[]> sendAsync(string path, byte data, CancellationToken token) =>
        await sendAsync(path, token, [data]);

    /// <summary>
    /// Each byte from ToByteArray is mirrored with reverseBitsInByte before encoding.
    /// </summary>
    private async Task<byte[]> sendAsync(string path, BitArray data, CancellationToken token) =>
        await sendAsync(path, token, data.ToByteArray().Select(x =>reverseBitsInByte(x)).ToArray());

   
    /// <summary>
    /// Mirrors the bit order of a byte. Each pass shifts the result left and appends the low bit of
    /// b, then drops that bit from b. Examples: 0b00000001 becomes 0b10000000, and 0b00000110
    /// becomes 0b01100000.
    /// </summary>
    private static byte reverseBitsInByte ( byte b )
    {
        byte result = 0;
        for ( int i = 0; (i < 8); i++ )
        {
            result <<= 1;
            if ( ( b & 0b1 ) == 1 )
            { 
                result |= 1;
            }
            b >>= 1;
        }
        return result;
    }
    
    /// <summary>
    /// This is the shared request path for every public method. It returns the body on success and
    /// null on 304, and throws on any other non-success status.
    /// </summary>
    private async Task<byte[]> sendAsync(string path, CancellationToken token, byte[] queryData = null)
    {
        string query = String.Empty;
        if (queryData != null)
        {
            // Bytes 01 00 00 00 produce "?AQAAAA==". The Base64 text is appended as-is, with no
            // separate parameter name.
            query = "?" + Convert.ToBase64String(queryData);
        }
            
        var request = new HttpRequestMessage
        {
            RequestUri = new Uri(_uri, path + query),
            Method = HttpMethod.Get
        };
        
        // Only the URI is logged, and only at trace level when ExtendedLog is enabled.
        if (_options.ExtendedLog)
        {
            _logger.LogTrace(consts.Driver.LogId, "Request: {0}", request.RequestUri);
        }
        
        // Must run before SendAsync because the device expects the derived-key authentication on
        // each request.
        request.AddRtuAuth(_pbkdf2Key);
        var response = await _httpClient.SendAsync(request, token);
        
        // A 304 maps to null, which every public method reports as a failed ApiResult. Any other
        // failure status throws HttpRequestException carrying the status code. Network errors and
        // cancellation from SendAsync also propagate.
        return response.IsSuccessStatusCode switch
        {
            true => await response.Content.ReadAsByteArrayAsync(token),
            false when response.StatusCode is HttpStatusCode.NotModified => null,
            _ => throw new HttpRequestException(response.StatusCode.ToString(), null, response.StatusCode)
        };
    }

    public void Dispose()
    {
        // The client was created over its own handler, so disposing it also releases that handler.
        // The instance must not be used afterwards.
        _httpClient.Dispose();
    }
}
