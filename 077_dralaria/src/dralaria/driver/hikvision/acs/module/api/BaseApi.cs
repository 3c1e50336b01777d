/*
 * Wraps the Hikvision SDK's ISAPI passthrough call for API classes that derive from this one. Each
 * request copies its URL and optional body into unmanaged memory. It then calls
 * NET_DVR_STDXMLConfig with the session's user id and copies the reply out as bytes. Callers
 * either deserialize those bytes as JSON or parse them as multipart content. Failures are logged
 * and returned as failed ApiResult values rather than thrown; the one exception is cancellation,
 * which is checked before the SDK call. The class also starts raw and ISAPI long connections for
 * callers that need a streaming session.
 */
using System.Runtime.InteropServices;
using System.Text.Json;
using dralaria.driver.hikvision.acs.module.api.extensions;
using dralaria.driver.hikvision.acs.module.api.interfaces;
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.driver.hikvision.acs.module.consts;
using dralaria.lib.driver.utility;
using HikSDKWrapper;
using HikSDKWrapper.isapi.models;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.acs.module.api;

internal abstract class BaseApi
{
    /// <summary>
    /// Every ISAPI reply must fit in this unmanaged output buffer of 1,048,576 bytes (1024 * 1024),
    /// which is allocated anew for each request.
    /// </summary>
    private const int OUT_BUFFER_SIZE = 1024 * 1024;
    /// <summary>
    /// The status buffer is read only when the SDK call fails, and then as an ANSI string.
    /// </summary>
    private const int STATUS_BUFFER_SIZE = 1024;

    protected readonly IConnectionContext  _context;
    protected readonly IStringLocalizer    _localizer;
    protected readonly ILogger             _logger;

    public BaseApi(IConnectionContext context, IStringLocalizer localizer, ILogger logger)
    {
        _context = context;
        _localizer = localizer;
        _logger = logger;
    }


    /// <summary>
    /// Returns null when Start fails, after logging the SDK's last error, so every caller must
    /// check for null before using the connection.
    /// </summary>
    protected ILongConnection setupConnection(uint command, nint inBuffer, uint inBufferLen)
    {
        var connection = new LongConnection(_context.UserId, command, inBuffer, inBufferLen);
        if (connection.Start())
        {
            return connection;
        }

        var error = HikSDK.NET_DVR_GetLastError().ToString();
        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to start long action. SDK error: {error}", nameof(BaseApi), error);
        return null;
    }


    /// <summary>
    /// The command argument is passed to the connection unchanged, so callers that omit it all
    /// share the same default value.
    /// </summary>
    protected IISAPILongConnection<TIn> setupISAPIConnection<TIn>(string url, uint command = 2550)
    {
        var connection = new ISAPILongConnection<TIn>(_context.UserId, command, url);
        if (connection.Start())
        {
            return connection;
        }

        var error = HikSDK.NET_DVR_GetLastError().ToString();
        _logger.LogError(DriverConsts.LogId, "[{0}] Failed to start long action. SDK error: {error}", nameof(BaseApi), error);
        return null;
    }


    /// <summary>
    /// Sends no body: a zero pointer with length 0.
    /// </summary>
    protected ApiResult<TOut> ISAPIGet<TOut>(string url, CancellationToken token)
    {
        return sendISAPIRequest<TOut>(url, nint.Zero, 0, token);
    }


    protected ApiResult<ResponseStatus> ISAPIPutOrPost<TIn>(string url, TIn content, CancellationToken token)
    {
        return ISAPIPutOrPost<TIn, ResponseStatus>(url, content, token);
    }


    /// <summary>
    /// Null content serializes to a null string, which StringToHGlobalAnsi turns into a zero
    /// pointer, so the request goes out with no body and length 0.
    /// </summary>
    protected ApiResult<TOut> ISAPIPutOrPost<TIn, TOut>(string url, TIn content, CancellationToken token)
    {
        var serialized = content != null ? JsonSerializer.Serialize(content) : null;
        var contentPtr = Marshal.StringToHGlobalAnsi(serialized);
        // The deferred free runs when this method returns, which is after sendISAPIRequest has
        // finished with the buffer.
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(contentPtr));

        var contentLength = (uint)(serialized?.Length ?? 0);
        return sendISAPIRequest<TOut>(url, contentPtr, contentLength, token);
    }


    /// <summary>
    /// This method takes ownership of the buffer that GetPtr returns and frees it whether the
    /// request succeeds or throws.
    /// </summary>
    protected ApiResult<TOut> ISAPISendMultipartContent<TOut>(string url, ISAPIMultipartContent multiContent, CancellationToken token)
    {
        var contentPtr = multiContent.GetPtr();
        try
        {
            return sendISAPIRequest<TOut>(url, contentPtr, (uint) multiContent.GetLength(), token);
        }
        finally
        {
            Marshal.FreeHGlobal(contentPtr);
        }
    }

    /// <summary>
    /// The reply is kept as raw bytes and parsed as multipart instead of JSON, so only the request
    /// body is serialized here.
    /// </summary>
    protected ApiResult<ISAPIMultipartContent> ISAPIGetMultipartContent<TIn>(string url, TIn content, CancellationToken token)
    {
        var serialized = content != null ? JsonSerializer.Serialize(content) : null;
        var contentPtr = Marshal.StringToHGlobalAnsi(serialized);
        using var _ = Defer.Make(() => Marshal.FreeHGlobal(contentPtr));

        var contentLength = (uint)(serialized?.Length ?? 0);

        var result = sendISAPIRequest(url, contentPtr, contentLength, token);
        if (!result.IsSuccess)
        {
            return ApiResult<ISAPIMultipartContent>.Failure();
        }

        // A null result from Parse means the bytes were not valid multipart content; that becomes
        // a logged failure.
        var multiContent = ISAPIMultipartContent.Parse(result.Data, token);
        if (multiContent == null)
        {
            _logger.LogError(DriverConsts.LogId, "[{0}] Failed to parse multipart content. Url: {url}", nameof(BaseApi), url);
            return ApiResult<ISAPIMultipartContent>.Failure();
        }

        return ApiResult.Success(multiContent);
    }

    /// <summary>
    /// Works in two stages: raw bytes first, then JSON. A malformed reply and a reply that
    /// deserializes to null (such as the literal null) both become Failure, never an exception.
    /// </summary>
    private ApiResult<TOut> sendISAPIRequest<TOut>(string url, nint contentPtr, uint contentLength, CancellationToken token)
    {
        var response = sendISAPIRequest(url, contentPtr, contentLength, token);
        if (!response.IsSuccess)
        {
            return ApiResult<TOut>.Failure();
        }

        TOut obj;
        try
        {
            obj = JsonSerializer.Deserialize<TOut>(response.Data.ByteArrayToString());
        }
        catch (JsonException ex)
        {
            _logger.LogError(DriverConsts.LogId, ex, "[{0}] Failed to parse ISAPI response. Url: {url}", nameof(BaseApi), url);
            return ApiResult<TOut>.Failure();
        }
        if (obj == null)
        {
            return ApiResult<TOut>.Failure();
        }

        return ApiResult.Success(obj);
    }


    /// <summary>
    /// Performs the single blocking SDK round trip that every ISAPI helper above funnels into; the
    /// url carries both the HTTP method and the path, such as "PUT /ISAPI/...".
    /// </summary>
    private ApiResult<byte[]> sendISAPIRequest(string url, nint contentPtr, uint contentLength, CancellationToken token)
    {
        // Cancellation is honoured only here, because once NET_DVR_STDXMLConfig starts it cannot
        // be interrupted.
        token.ThrowIfCancellationRequested();

        NET_DVR_XML_CONFIG_INPUT inputParam;
        MarshalUtils.GetSizedStruct(out inputParam);
        inputParam.lpRequestUrl    = Marshal.StringToHGlobalAnsi(url);
        inputParam.dwRequestUrlLen = (uint) url.Length;
        inputParam.lpInBuffer      = contentPtr;
        inputParam.dwInBufferSize  = contentLength;

        NET_DVR_XML_CONFIG_OUTPUT outputParam;
        MarshalUtils.GetSizedStruct(out outputParam);
        outputParam.dwOutBufferSize = OUT_BUFFER_SIZE;
        outputParam.lpOutBuffer     = Marshal.AllocHGlobal(OUT_BUFFER_SIZE);
        outputParam.dwStatusSize    = STATUS_BUFFER_SIZE;
        outputParam.lpStatusBuffer  = Marshal.AllocHGlobal(STATUS_BUFFER_SIZE);

        // All three unmanaged allocations are released on every exit path, including early returns
        // and caught exceptions.
        using var _ = Defer.Make(() =>
        {
            Marshal.FreeHGlobal(inputParam.lpRequestUrl);
            Marshal.FreeHGlobal(outputParam.lpOutBuffer);
            Marshal.FreeHGlobal(outputParam.lpStatusBuffer);
        });

        try
        {
            var result = HikSDK.NET_DVR_STDXMLConfig(_context.UserId, ref inputParam, ref outputParam);
            if (!result)
            {
                var error  = HikSDK.NET_DVR_GetLastError();
                // When the device wrote a JSON status, that status is logged instead of the bare
                // SDK error code. A status that is not valid JSON throws, and the catch below
                // turns it into a failure.
                var status = Marshal.PtrToStringAnsi(outputParam.lpStatusBuffer);
                if (!string.IsNullOrEmpty(status))
                {
                    var barStatus = JsonSerializer.Deserialize<ResponseStatus>(status);
                    if (barStatus != null)
                    {
                        _logger.LogError(DriverConsts.LogId, "[{0}] ISAPI request failed. Url: {url} Status: {status}", nameof(BaseApi), url, barStatus);
                        return ApiResult<byte[]>.Failure();
                    }
                }

                _logger.LogError(DriverConsts.LogId, "[{0}] ISAPI request failed. Url: {url} SDK Error: {error}", nameof(BaseApi), url, error.ToString());
                return ApiResult<byte[]>.Failure();
            }

            // Copies as many bytes as dwOutBufferSize holds after the call returns.
            var outBuffer      = new byte[outputParam.dwOutBufferSize];
            Marshal.Copy(outputParam.lpOutBuffer, outBuffer, 0, (int) outputParam.dwOutBufferSize);

            return ApiResult.Success(outBuffer);
        }
        catch (Exception ex)
        {
            _logger.LogError(DriverConsts.LogId, ex, "[{0}] ISAPI request failed. Url: {url}", nameof(BaseApi), url);
            return ApiResult<byte[]>.Failure();
        }
    }
}
