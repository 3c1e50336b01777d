using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using dralaria.driver.peridect_plus.exceptions;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.utils;
using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SimpleBase;

namespace dralaria.driver.peridect_plus.module.api.impl;

sealed class RestApi : IRestApi
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IStringLocalizer _localizer;


    /// <summary>
    /// Password fed to PBKDF2. It is read only inside ChangeConnection, so it must be assigned
    /// before that call; changing it later has no effect until ChangeConnection runs again.
    /// </summary>
    public string BRAND_PASSWORD { get; set; } = "<BRAND_PASSWORD>";


    private HttpClient _httpClient;
    private Uri _uri;
    /// <summary>
    /// Authentication key derived in ChangeConnection; it stays an empty array until then.
    /// </summary>
    private byte[]? _pbkdf2Key;

    public RestApi(HttpClient httpClient, IMapper mapper, IStringLocalizer localizer, ILogger logger)
    {
        _httpClient = httpClient;
        _mapper = mapper;
        _logger = logger;
        _localizer = localizer;
        _pbkdf2Key = Array.Empty<byte>();
        _uri = new Uri($"http://127.0.0.1:80");
    }

    /// <summary>
    /// Both inputs are validated before any field is written, so a bad IP address or RTU throws
    /// InvalidValueException and leaves the previous URI and key in place. The third element of the
    /// settings tuple is ignored.
    /// </summary>
    public void ChangeConnection(RootSettings rootSettings)
    {
        (string ipAddress, string rtu, var _) = rootSettings;

        if (!IPAddress.TryParse(ipAddress, out _))
        {
            throw new InvalidValueException(_localizer[LocalizationKeys.INVALID_IP_ADDRESS]);
        }

        // Requires eight groups of four digits or uppercase letters joined by single hyphens;
        // lowercase input or any other separator is rejected.
        if (!System.Text.RegularExpressions.Regex.IsMatch(rtu, @"^[0-9A-Z]{4}(-[0-9A-Z]{4}){7}$"))
        {
            throw new InvalidValueException(_localizer[LocalizationKeys.INVALID_RTU]);
        }

        // Removing the seven hyphens leaves 32 Crockford Base32 characters. At 5 bits each that is
        // 160 bits, so the salt is 20 bytes.
        var salt = Base32.Crockford.Decode(rtu.Replace("-", "")).ToArray();

        // HMAC-SHA1 with 8192 iterations yields a 20-byte key, one SHA-1 output block. The key is
        // set before the URI, so if derivation throws, neither field changes.
        _pbkdf2Key = KeyDerivation.Pbkdf2(
            BRAND_PASSWORD,
            salt,
            KeyDerivationPrf.HMACSHA1,
            8192,
            20
        );

        // Port 80 is fixed; only the host changes.
        _uri = new Uri($"http://{ipAddress}:80");
    }


    public async Task<ApiResult<string>> GetVersion(CancellationToken token)
    {
        var data = await sendAsync("sup/getVersion", token);
        if (data != null)
        {
            // Successful results carry an empty message and code 0. The failure branch below is
            // reached only on a 304 reply, because sendAsync throws for every other non-2xx
            // status.
            return new ApiResult<string>(true, "", 0, data.StringDecode());
        }

        return new ApiResult<string>(false, "Failed to get version", -1);
    }


    public async Task<ApiResult<PhysicalAddress>> GetMac(CancellationToken token)
    {
        var data = await sendAsync("sup/getMac", token);
        if (data != null)
        {
            // The reply body is used as the MAC address bytes as they are.
            return new ApiResult<PhysicalAddress>(true, "", 0, new PhysicalAddress(data));
        }

        return new ApiResult<PhysicalAddress>(false, "Failed to get MAC", -1);
    }


    public async Task<ApiResult<DateTime>> GetTime(CancellationToken token)
    {
        var data = await sendAsync("sup/getTime", token);
        if (data != null)
        {
            // Reads the first four reply bytes as a uint in the platform's byte order and converts
            // it with UnixTimeToDateTime; a reply shorter than four bytes throws.
            return new ApiResult<DateTime>(true, "", 0, BitConverter.ToUInt32(data, 0).UnixTimeToDateTime());
        }

        return new ApiResult<DateTime>(false, "Failed to get time", -1);
    }

    public async Task<ApiResult<PeridectState>> GetState(CancellationToken token)
    {
        var data = await sendAsync("sup/getState", token);
        if (data != null)
        {
            return new ApiResult<PeridectState>(
                true,
                "",
                0,
                _mapper.Map<PeridectState>(data)
            );
        }

        // On a 304 reply, the state is requested instead as the latest one before the current
        // local time, so a failure here carries GetStateBefore's message.
        return await GetStateBefore(DateTime.Now, token);
    }

    public async Task<ApiResult<PeridectState>> GetStateAfter(DateTime date, CancellationToken token)
    {
        // The date goes out as a Unix timestamp from DateTimeToUnixTime, and the reply is mapped
        // to PeridectState the same way as in GetState.
        var data = await sendAsync("sup/getStateAfter", date.DateTimeToUnixTime(), token);
        if (data != null)
        {
            return new ApiResult<PeridectState>(
                true,
                "",
                0,
                _mapper.Map<PeridectState>(data)
            );
        }

        return new ApiResult<PeridectState>(false, "Failed to get state", -1);
    }


    public async Task<ApiResult<PeridectState>> GetStateBefore(DateTime date, CancellationToken token)
    {
        var data = await sendAsync("sup/getStateBefore", date.DateTimeToUnixTime(), token);
        if (data != null)
        {
            return new ApiResult<PeridectState>(
                true,
                "",
                0,
                _mapper.Map<PeridectState>(data)
            );
        }

        return new ApiResult<PeridectState>(false, "Failed to get state", -1);
    }


    public async Task<ApiResult> SetOutput(BitArray mask, CancellationToken token)
    {
        // The mask is packed by ToByteArray and sent as the query; any 2xx reply counts as
        // success, whatever its body.
        var data = await sendAsync("sup/setOutput", mask, token);
        if (data != null)
        {
            return new ApiResult(true, "", 0);
        }

        return new ApiResult(false, "Failed to set output", -1);
    }

    public async Task<ApiResult> ClearOutput(BitArray mask, CancellationToken token)
    {
        var data = await sendAsync("sup/clearOutput", mask, token);
        if (data != null)
        {
            return new ApiResult(true, "", 0);
        }

        return new ApiResult(false, "Failed to clear output", -1);
    }

    public async Task<ApiResult<DeviceMode>> SetMode(DeviceMode mode, CancellationToken token)
    {
        // The mode travels as one byte, and the first reply byte is read back as the returned
        // mode; an empty 2xx body throws IndexOutOfRangeException.
        var data = await sendAsync("sup/setMode", (byte)mode, token);
        if (data != null)
        {
            return new ApiResult<DeviceMode>(true, "", 0, (DeviceMode)data[0]);
        }

        // On a 304 reply, the result carries DeviceMode.UNDEFINED rather than the enum's default
        // value.
        return new ApiResult<DeviceMode>(false, "Failed to set mode", -1, DeviceMode.UNDEFINED);
    }

    public async Task<ApiResult<DeviceMode>> GetMode(CancellationToken token)
    {
        var data = await sendAsync("sup/getMode", token);
        if (data != null)
        {
            return new ApiResult<DeviceMode>(true, "", 0, (DeviceMode)data[0]);
        }

        return new ApiResult<DeviceMode>(false, "Failed to get mode", -1, DeviceMode.UNDEFINED);
    }

    public async Task<ApiResult> SetTime(DateTime date, CancellationToken token)
    {
        var data = await sendAsync("sup/setTime", date.DateTimeToUnixTime(), token);
        if (data != null)
        {
            return new ApiResult(true, "", 0);
        }

        return new ApiResult(false, "Failed to set time", -1);
    }

    public async Task<ApiResult> Reboot(CancellationToken token)
    {
        // Reboot is requested on the sup/setReset path.
        var data = await sendAsync("sup/setReset", token);
        if (data != null)
        {
            return new ApiResult(true, "", 0);
        }

        return new ApiResult(false, "Reboot failed", -1);
    }

    public async Task<ApiResult<Limits>> GetLimits(CancellationToken token)
    {
        var data = await sendAsync("sup/getLimits", token);
        if (data != null)
        {
            // This needs a byte[]-to-Limits mapping configured in the injected IMapper;
            // PeridectState and TimeSync need the same.
            return new ApiResult<Limits>(true, "", 0, _mapper.Map<Limits>(data));
        }

        return new ApiResult<Limits>(false, "Failed to get limits", -1);
    }

    public async Task<ApiResult<TimeSync>> TimeSync(CancellationToken token)
    {
        // Only reads sup/getTimeSync; nothing is written to the device.
        var data = await sendAsync("sup/getTimeSync", token);
        if (data != null)
        {
            return new ApiResult<TimeSync>(true, "", 0, _mapper.Map<TimeSync>(data));
        }

        return new ApiResult<TimeSync>(false, "Failed to get time sync", -1);
    }

    #region Methods ----------------------------------------------------------------------------------------------------

    /// <summary>
    /// Sends the value as four bytes in the platform's byte order; on a little-endian machine, 1
    /// becomes 01 00 00 00 and the query ?AQAAAA==.
    /// </summary>
    private async Task<byte[]?> sendAsync(string path, uint data, CancellationToken token)
    {
        return await sendAsync(path, token, BitConverter.GetBytes(data));
    }

    /// <summary>
    /// Sends a single byte; for example, 2 becomes the query ?Ag==.
    /// </summary>
    private async Task<byte[]?> sendAsync(string path, byte data, CancellationToken token)
    {
        return await sendAsync(path, token, new byte[] { data });
    }

    /// <summary>
    /// Packs the mask with the ToByteArray extension before encoding.
    /// </summary>
    private async Task<byte[]?> sendAsync(string path, BitArray data, CancellationToken token)
    {
        return await sendAsync(path, token, data.ToByteArray());
    }

    /// <summary>
    /// The token comes before the optional payload so this overload does not clash with the typed
    /// ones above. With no payload, the URI gets no query string.
    /// </summary>
    private async Task<byte[]?> sendAsync(string path, CancellationToken token, byte[]? queryData = null)
    {
        string q = string.Empty;
        if (queryData != null)
        {
            // The Base64 text is the entire query, with no parameter name.
            q = "?" + Convert.ToBase64String(queryData);
        }

        // The base URI has no path, so resolving the relative path puts it directly under the
        // host, as /sup/getMode.
        var httpRequestMessage = new HttpRequestMessage
        {
            RequestUri = new Uri(_uri, path + q),
            Method = HttpMethod.Get
        };
        // Authentication is added per request from the key current at this moment. The
        // null-forgiving operator is needed because the field is declared nullable, though the
        // shown code only ever assigns arrays to it.
        httpRequestMessage.AddRtuAuth(_pbkdf2Key!);

        var result = await _httpClient.SendAsync(httpRequestMessage, token);

        // Any 2xx status returns the body, which may be empty; callers that index data[0] rely on
        // it holding at least one byte.
        if (result.IsSuccessStatusCode)
        {
            return await result.Content.ReadAsByteArrayAsync();
        }
        // 304 Not Modified is the only status turned into null, which callers report as a failed
        // ApiResult.
        if (result.StatusCode == HttpStatusCode.NotModified)
        {
            return null;
        }

        // The message is the status code's enum name, for example Unauthorized for 401.
        throw new HttpRequestException(result.StatusCode.ToString(), null, result.StatusCode);
    }

    #endregion

    /// <summary>
    /// The HttpClient passed to the constructor is disposed here, so RestApi owns it and it must
    /// not be used elsewhere afterwards.
    /// </summary>
    public void Dispose()
    {
        _httpClient.Dispose();
    }
}
