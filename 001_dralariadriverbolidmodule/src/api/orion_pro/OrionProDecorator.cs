/*
 * Wraps a SOAP client for the Orion Pro service and adds trace, debug and error logging plus
 * automatic login-token handling around every call. Connect must run first: it builds a
 * BasicHttpBinding and endpoint from options and context, creates the inner client in _api, and
 * probes the service version. Most later methods then call extendOrGetToken, which logs in with an
 * MD5 hash of the password or extends the cached _loginToken, and write that token into the
 * request before forwarding it through Api. Each call gets a short random id so its Request and
 * Response trace lines can be paired, and failures from the inner client are logged and returned
 * rather than thrown. The only exception paths are Api before Connect, cancellation, and
 * HttpRequestException when no token can be obtained.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using AutoMapper;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using OrionProClient = dralaria.driver.bolid.module.api.v2_0_0_3088.OrionProClient;
using dralaria.driver.bolid.module.consts;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.bolid.module.api.orion_pro;

/// <summary>
/// Implements IContextOrionApi by forwarding each call to the IOrionApi held in _api. It keeps one
/// login token per instance, shared by all token-bound calls. Results pass back to the caller
/// unchanged, and the decorator only adds logging and token management around them.
/// </summary>
internal class OrionProDecorator : IContextOrionApi
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    /// <summary>
    /// Read only in Connect, where the send and receive timeouts go into the binding, so later
    /// changes to the options reach only the next Connect.
    /// </summary>
    private readonly IOptions<BolidOptions> _options;
    /// <summary>
    /// Null until Connect assigns it, and every access goes through Api so that use before Connect
    /// fails with a clear CoreException rather than a NullReferenceException.
    /// </summary>
    private IOrionApi? _api;
    /// <summary>
    /// Supplies the IP address and port for the endpoint and the login and password for token
    /// requests, and is assigned only in the constructor.
    /// </summary>
    private ApiContext _context;
    /// <summary>
    /// Set by the first Dispose so that a second call does nothing and the inner client is disposed
    /// once.
    /// </summary>
    private bool _disposed;

    /// <summary>
    /// Delegates to Api, so reading Version before Connect throws the NotInitialized CoreException.
    /// </summary>
    public string Version => Api.Version;

    public ApiContext Context => _context;

    internal IOrionApi Api
    {
        // The single gate to the inner client: all forwarding methods use this getter, so each one
        // throws CoreError.NotInitialized when called before Connect.
        get => _api ??
               throw new CoreException("Api is not initialized", CoreError.NotInitialized);
    }

    /// <summary>
    /// Empty means no session yet or the last renewal failed. extendOrGetToken is the only code
    /// that writes it, storing the token returned by login or extension.
    /// </summary>
    private string _loginToken = "";

    public OrionProDecorator(
        ILogger logger,
        IMapper mapper,
        IOptions<BolidOptions> options,
        ApiContext context
    )
    {
        _logger = logger;
        _mapper = mapper;
        _options = options;
        _context = context;
        // Makes legacy Windows code pages available to Encoding.GetEncoding. getLoginToken asks
        // for code page 1251, which .NET Core does not provide without this registration and would
        // throw for.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    public virtual void Dispose()
    {
        // Guards against double disposal, so repeated Dispose calls, for example from both a using
        // block and an owner, are harmless.
        if (_disposed)
            return;

        _disposed = true;
        // Null-conditional because Connect may never have run, in which case there is no client to
        // release.
        _api?.Dispose();
    }

    public async Task<IApiResult> Connect(CancellationToken token)
    {
        // The binding and endpoint are built fresh on each Connect from the current options value
        // and the context's connection settings.
        var binding = CreateBinding(_options.Value);
        var address = CreateEndpoint(_context.ConnectionSettings.IpAddress, _context.ConnectionSettings.Port);
        // Assigned before the probe below because GetServiceInfoAsync reaches the client through
        // Api, which would throw if _api were still null.
        _api = new OrionProClient(_mapper, binding, address);

        // The probe needs no login token, so Connect succeeds or fails on reachability and service
        // response alone, before any credentials are checked.
        var result = await GetServiceInfoAsync(token);
        // A failed probe is returned to the caller as it is, but _api stays assigned, so later
        // calls still go to the same endpoint through the same client.
        if (!result.Success)
            return result;

        _logger.LogInformation(Driver.LogId, "API version is {version}", _api.Version);
        _logger.LogInformation(Driver.LogId, "Service version is {version}", result.Result.ServiceVersion);
        // A version difference is only logged as a warning, and Connect still reports success
        // below.
        if (_api.Version != result.Result.ServiceVersion)
            _logger.LogWarning(Driver.LogId, "Service version does not match the api version");

        // Returns a plain success result; the service info used for the version check is not
        // passed back to the caller.
        return new ApiResult();
    }

    public async Task<IApiResult> GetReplServiceAsync(CancellationToken token)
    {
        // Cancellation is checked once before any work; after this point, honouring the token is
        // up to the inner client call.
        token.ThrowIfCancellationRequested();

        // A short id shared by the Request and Response trace lines of this one call, so
        // interleaved concurrent calls can be told apart in the log.
        var requestId = hash();
        // Unlike the other methods, this template has no escaped braces, so the id renders
        // directly after the word, as in "Request3f9a0c1b2d4: GetReplServiceAsync" rather than
        // "Request{3f9a0c1b2d4}".
        _logger.LogTrace(Driver.LogId, "Request{requestId}: {request}", requestId, nameof(GetReplServiceAsync));
        // No login token is attached here, so this check can run before any credentials are
        // configured.
        var result = await Api.GetReplServiceAsync(token);
        _logger.LogTrace(Driver.LogId, "Response{requestId}: {response}", requestId, result);

        // A failure is logged at error level but still returned as a result, not thrown, so
        // callers must inspect Success themselves.
        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Service available");
        else
            _logger.LogError(Driver.LogId, "Service unavailable. Reason: {error}", result.Error);

        return result;
    }

    public async Task<IApiResult<TServiceInfo>> GetServiceInfoAsync(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Same id scheme as the other calls; this call is also made by Connect, so its trace lines
        // appear during connection.
        var requestId = hash();
        // The doubled braces are escapes in the message template, so "{{{hash}}}" prints the id
        // wrapped in literal braces, for example "Request{3f9a0c1b2d4}: GetServiceInfoAsync".
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, nameof(GetServiceInfoAsync));
        // Needs no login token; Connect relies on that to probe the service before any login
        // attempt.
        var result = await Api.GetServiceInfoAsync(token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Service info received");
        else
            _logger.LogError(Driver.LogId, "Failed to get service info. Reason: {error}", result.Error);

        // On success, Result carries the ServiceVersion that Connect compares with the client's
        // Version.
        return result;
    }

    public async Task<IApiResult<string>> GetPinFromTouchMemoryAsync(GetPinFromTouchMemoryRequest request,
        CancellationToken token)
    {
        // One of the few calls that do not fetch a login token, so it works as soon as Connect has
        // run and never raises the Unauthorized HttpRequestException.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        // The whole request object is written to the trace log, so its contents appear wherever
        // trace output goes.
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        var result = await Api.GetPinFromTouchMemoryAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Touch memory converted to Pin");
        else
            _logger.LogError(Driver.LogId, "Failed to convert Touch Memory to Pin. Reason: {error}", result.Error);

        // The returned string is whatever the inner client maps from the service response; the
        // decorator neither checks nor alters it.
        return result;
    }

    public async Task<IApiResult<string>> GetLoginTokenAsync(GetLoginTokenRequest request, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        // Only the Login field goes to the trace log, so the MD5 password hash in the request is
        // not written there.
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request.Login);
        // Called by getLoginToken during renewal, but it can also be called directly; a token
        // obtained that way is returned only and is not stored in _loginToken.
        var result = await Api.GetLoginTokenAsync(request, token);
        // Only the Success flag is traced for the response, keeping the token string itself out of
        // the trace log.
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result.Success);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Login token received");
        else
            _logger.LogError(Driver.LogId, "Failed to get login token. Reason: {error}", result.Error);

        return result;
    }

    public async Task<IApiResult<string>> ExtendTokenExpirationAsync(
        ExtendTokenExpirationRequest request,
        CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        // The request carries the token currently cached by extendOrGetToken, which is its only
        // caller in this class.
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Forwards the renewal request; this method does not touch _loginToken, which
        // extendOrGetToken updates from the returned Result.
        var result = await Api.ExtendTokenExpirationAsync(request, token);
        // As with login, only the Success flag is traced, so the renewed token string stays out of
        // the response log line.
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result.Success);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Login token extended");
        else
            _logger.LogError(Driver.LogId, "Failed to extend login token. Reason: {error}", result.Error);

        return result;
    }

    // Состояние выходов
    public async Task<IApiResult<TItem[]>> ControlItemsAsync(ControlItemsRequest request, CancellationToken token)
    {
        // The first of the token-bound calls. The check runs before the token fetch, so a
        // cancelled token never triggers a login or extension round trip.
        token.ThrowIfCancellationRequested();

        // The id is created before the token fetch, but the Request line is written after it, so
        // the trace lines of the nested extension or login call appear before this call's Request
        // line.
        var requestId = hash();
        // Overwrites any Token the caller put in the request, mutating the caller's object. If no
        // token can be obtained, this throws HttpRequestException with Unauthorized instead of
        // returning a failed result.
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The inner result is returned unchanged, so any items array it holds is exactly what the
        // client mapped.
        var result = await Api.ControlItemsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Successful control items");
        else
            _logger.LogError(Driver.LogId, "Failed to control items. Reason: {error}", result.Error);

        return result;
    }

    // ПО УЧЕТУ ДОСТУПА
    // Идентификаторы
    // Преобразовать карту в ТМ
    public async Task<IApiResult<string>> ConvertCardToTouchMemoryAsync(
        ConvertCardToTouchMemoryRequest request, CancellationToken token)
    {
        // Runs without a login token, like the PIN and touch memory conversions, so it can be used
        // right after Connect.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The conversion is done by the service; the decorator passes the request through
        // unchanged apart from logging it.
        var result = await Api.ConvertCardToTouchMemoryAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Card converted to Touch Memory");
        else
            _logger.LogError(Driver.LogId, "Failed to convert Card to Touch Memory. Reason: {error}", result.Error);

        return result;
    }

    // Преобразовать ПИН-код в ТМ
    public async Task<IApiResult<string>> ConvertPinToTouchMemoryAsync(ConvertPinToTouchMemoryRequest request,
        CancellationToken token)
    {
        // No token is fetched here either, so this conversion never triggers a login or extension
        // round trip.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The string result is returned as the client produced it; failure is signalled only
        // through Success and Error.
        var result = await Api.ConvertPinToTouchMemoryAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Pin converted to Touch Memory");
        else
            _logger.LogError(Driver.LogId, "Failed to convert Pin to Touch Memory. Reason: {error}", result.Error);

        return result;
    }

    // Временные зоны
    // Создать временную зону
    public async Task<IApiResult<TTimeWindow>> CreateTimeWindowAsync(CreateTimeWindowRequest request,
        CancellationToken token)
    {
        // From here on, each method fetches or renews the shared login token before forwarding, so
        // each of these calls costs at least one extra service round trip.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        // Writes the current session token into the caller's request; two concurrent calls may
        // both renew the token and the later assignment to _loginToken wins.
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The returned TTimeWindow is whatever the inner client maps; no validation of the created
        // window happens here.
        var result = await Api.CreateTimeWindowAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Time window created");
        else
            _logger.LogError(Driver.LogId, "Failed to create time window. Reason: {error}", result.Error);

        return result;
    }

    // Удалить временную зону
    public async Task<IApiResult<TTimeWindow>> DeleteTimeWindowAsync(DeleteTimeWindowRequest request,
        CancellationToken token)
    {
        // Cancelled tokens stop the call before any renewal or deletion is sent.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The delete result is typed like the create result, and the decorator returns it without
        // looking at its content.
        var result = await Api.DeleteTimeWindowAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Time window deleted");
        else
            _logger.LogError(Driver.LogId, "Failed to delete time window. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные временной зоны по ID
    public async Task<IApiResult<TTimeWindow>> GetTimeWindowByIdAsync(GetTimeWindowByIdRequest request,
        CancellationToken token)
    {
        // Same guard, token fetch and logging sequence as the other token-bound reads.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // A missing id comes back as whatever the inner client reports; the decorator does not
        // turn it into an exception.
        var result = await Api.GetTimeWindowByIdAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Time window received");
        else
            _logger.LogError(Driver.LogId, "Failed to get time window by id. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные временных зон
    public async Task<IApiResult<TTimeWindow[]>> GetTimeWindowsAsync(GetTimeWindowsRequest request,
        CancellationToken token)
    {
        // A paged or filtered read is shaped entirely by the request fields; the decorator only
        // adds the token.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The array result is returned as the client produced it, with no filtering or sorting
        // applied here.
        var result = await Api.GetTimeWindowsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Time windows received");
        else
            _logger.LogError(Driver.LogId, "Failed to get time windows. Reason: {error}", result.Error);

        return result;
    }

    // Удалить интервал
    public async Task<IApiResult> DeleteTimeIntervalAsync(DeleteTimeIntervalRequest request, CancellationToken token)
    {
        // Returns the non-generic IApiResult, so callers get only Success and Error, with no
        // payload.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Any failure from the service is logged below and passed back, never rethrown.
        var result = await Api.DeleteTimeIntervalAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Time interval deleted");
        else
            _logger.LogError(Driver.LogId, "Failed to delete time interval. Reason: {error}", result.Error);

        return result;
    }

    // Точки входа
    // Получить данные зон доступа
    public async Task<IApiResult<TAccessZone[]>> GetAccessZonesAsync(GetAccessZonesRequest request,
        CancellationToken token)
    {
        // The token fetch can throw before this method logs anything of its own, so an
        // authorization failure leaves no Request trace line for this call.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Access zone data is forwarded as a TAccessZone array straight from the inner client.
        var result = await Api.GetAccessZonesAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Access zones received");
        else
            _logger.LogError(Driver.LogId, "Failed to get access zones. Reason: {error}", result.Error);

        return result;
    }

    // Получить количество точек входа
    public async Task<IApiResult<int>> GetEntryPointsCountAsync(GetEntryPointsCountRequest request,
        CancellationToken token)
    {
        // Count queries also need the session token, so they can fail with the Unauthorized
        // exception.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The count is carried in Result as an int, and the decorator does not check its range.
        var result = await Api.GetEntryPointsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Entry points count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get entry points count. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные точек входа
    public async Task<IApiResult<TEntryPoint[]>> GetEntryPointsAsync(GetEntryPointsRequest request,
        CancellationToken token)
    {
        // Same per-call sequence: cancellation check, id, token, trace, forward, log, return.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The entry point array comes back unchanged from the client.
        var result = await Api.GetEntryPointsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Entry points received");
        else
            _logger.LogError(Driver.LogId, "Failed to get entry points. Reason: {error}", result.Error);

        return result;
    }

    // ПО ВИЗУАЛИЗАЦИИ И УПРАВЛЕНИЮ 
    // Компьютеры
    // Получить данные компьютеров
    public async Task<IApiResult<TComputer[]>> GetComputersAsync(GetComputersRequest request, CancellationToken token)
    {
        // The token fetch here shares _loginToken with every other call on this instance.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Forwards the request after the token has been written into it; the decorator adds
        // nothing else.
        var result = await Api.GetComputersAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Computers received");
        else
            _logger.LogError(Driver.LogId, "Failed to get computers. Reason: {error}", result.Error);

        return result;
    }

    // Секции
    // Получить количество секций               
    public async Task<IApiResult<int>> GetSectionsCountAsync(GetSectionsCountRequest request, CancellationToken token)
    {
        // Count and list methods are separate service calls, and each renews the token on its own.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns the section count as reported by the service, wrapped in the client's result.
        var result = await Api.GetSectionsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Sections count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get sections count. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные секций
    public async Task<IApiResult<TSection[]>> GetSectionsAsync(GetSectionsRequest request, CancellationToken token)
    {
        // The guard runs before the token fetch so that cancellation never costs a renewal.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The section array is passed through without post-processing.
        var result = await Api.GetSectionsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Sections received");
        else
            _logger.LogError(Driver.LogId, "Failed to get sections. Reason: {error}", result.Error);

        return result;
    }

    // Группы секций
    // Получить количество групп секций
    public async Task<IApiResult<int>> GetSectionsGroupsCountAsync(GetSectionsGroupsCountRequest request,
        CancellationToken token)
    {
        // This group count also goes through extendOrGetToken, so an expired session is renewed
        // transparently before the request is sent.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The int in Result is the service's answer; nothing here checks its range.
        var result = await Api.GetSectionsGroupsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Sections groups count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get sections groups count. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные групп секций
    public async Task<IApiResult<TSectionsGroup[]>> GetSectionsGroupsAsync(GetSectionsGroupsRequest request,
        CancellationToken token)
    {
        // Same sequence as the section list call, but for groups.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Group data returns as a TSectionsGroup array from the client.
        var result = await Api.GetSectionsGroupsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Sections groups received");
        else
            _logger.LogError(Driver.LogId, "Failed to get sections groups. Reason: {error}", result.Error);

        return result;
    }

    // Устройства
    // Получить данные COM-портов
    public async Task<IApiResult<TComPort[]>> GetComPortsAsync(GetComPortsRequest request, CancellationToken token)
    {
        // Device-tree reads, starting with COM ports, all require the session token.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The port array is returned exactly as the inner client produced it.
        var result = await Api.GetComPortsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "COM ports received");
        else
            _logger.LogError(Driver.LogId, "Failed to get COM ports. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные устройств
    public async Task<IApiResult<TDevice[]>> GetDevicesAsync(GetDevicesRequest request, CancellationToken token)
    {
        // The token is fetched before logging, so the traced request already shows the attached
        // token.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Device data flows straight back to the caller with no caching in this class.
        var result = await Api.GetDevicesAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Devices received");
        else
            _logger.LogError(Driver.LogId, "Failed to get devices. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные элементов устройств
    public async Task<IApiResult<TDeviceItem[]>> GetDeviceItemsAsync(GetDeviceItemsRequest request, CancellationToken token)
    {
        // Same guard and token step as the other device reads.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The element array is whatever the client maps for the given request.
        var result = await Api.GetDeviceItemsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Device items received");
        else
            _logger.LogError(Driver.LogId, "Failed to get device items. Reason: {error}", result.Error);

        return result;
    }

    // Состояние выходов
    public async Task<IApiResult<TItem[]>> GetItemsStatesAsync(GetItemsStatesRequest request, CancellationToken token)
    {
        // Shares the TItem result type with ControlItemsAsync; this method reads states rather
        // than issuing control commands.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The state array is returned unchanged, and failures surface only through Success and
        // Error.
        var result = await Api.GetItemsStatesAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Items states received");
        else
            _logger.LogError(Driver.LogId, "Failed to get items states. Reason: {error}", result.Error);

        return result;
    }

    // СОСТОЯНИЯ ОБЪЕКТОВ
    // История событий
    // Получить количество событий
    public async Task<IApiResult<int>> GetEventsCountAsync(GetEventsCountRequest request,
        CancellationToken token)
    {
        // Event history reads also need the token, and the count and list are separate calls, each
        // with its own renewal.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The event count arrives in Result as an int.
        var result = await Api.GetEventsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Events count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get events count. Reason: {error}", result.Error);

        return result;
    }

    // Получить все данные событий
    public async Task<IApiResult<TEvent[]>> GetEventsAsync(GetEventsRequest request,
        CancellationToken token)
    {
        // Each event read renews the token before it is sent, even when the calls come one after
        // another.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Large event arrays are accepted because CreateBinding raises the buffer, message size
        // and reader quotas to their maximums.
        var result = await Api.GetEventsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Events received");
        else
            _logger.LogError(Driver.LogId, "Failed to get events. Reason: {error}", result.Error);

        return result;
    }

    // ПО УЧЕТУ ДОСТУПА
    // Конфигурация (Удаленное управление прошивкой и конфигурацией)
    // Доступ
    // Люди
    // Блокировать персоны
    public async Task<IApiResult<string[]>> BlockPersonAsync(BlockPersonRequest request, CancellationToken token)
    {
        // Person-level changes start here, and each one needs a valid session token.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The result is a string array built by the client; the decorator does not interpret it.
        var result = await Api.BlockPersonAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Person's block is set");
        else
            _logger.LogError(Driver.LogId, "Failed to set person's block. Reason: {error}", result.Error);

        return result;
    }

    // Обновить данные персоны
    public async Task<IApiResult<TPersonData>> UpdatePersonAsync(UpdatePersonRequest request,
        CancellationToken token)
    {
        // The token is refreshed before the update is sent, so a long pause since the last call
        // does not leave an expired token in the request.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The updated TPersonData comes back as the client maps it.
        var result = await Api.UpdatePersonAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Person updated");
        else
            _logger.LogError(Driver.LogId, "Failed to update person. Reason: {error}", result.Error);

        return result;
    }

    // Добавить персону
    public async Task<IApiResult<TPersonData>> AddPersonAsync(AddPersonRequest request,
        CancellationToken token)
    {
        // The add operation uses the same token-bound sequence as the updates.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The created person's data is returned unchanged.
        var result = await Api.AddPersonAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Person added");
        else
            _logger.LogError(Driver.LogId, "Failed to add person. Reason: {error}", result.Error);

        return result;
    }

    // Удалить персоны
    public async Task<IApiResult<string[]>> DeletePersonAsync(DeletePersonRequest request, CancellationToken token)
    {
        // Deletion also sends the refreshed token in the request.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns a string array from the client, passed through as it is.
        var result = await Api.DeletePersonAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Person deleted");
        else
            _logger.LogError(Driver.LogId, "Failed to delete person. Reason: {error}", result.Error);

        return result;
    }

    // Отменить чтение биометрического слепка
    public async Task<IApiResult> CancelBioPrintReadingAsync(CancelBioPrintReadingRequest request,
        CancellationToken token)
    {
        // Returns the non-generic IApiResult, so only success or failure is reported.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The cancel request goes to the service as soon as the token is attached; nothing is
        // queued locally.
        var result = await Api.CancelBioPrintReadingAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Bio print reading canceled");
        else
            _logger.LogError(Driver.LogId, "Failed to cancel bio print reading. Reason: {error}", result.Error);

        return result;
    }

    // Получить биометрический слепок
    public async Task<IApiResult<string>> GetBioPrintFromReaderAsync(GetBioPrintFromReaderRequest request,
        CancellationToken token)
    {
        // Fetching a print needs the session token like the other person operations.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The print arrives as a string, and the decorator does not check or convert its format.
        var result = await Api.GetBioPrintFromReaderAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Bio print received");
        else
            _logger.LogError(Driver.LogId, "Failed to get bio print. Reason: {error}", result.Error);

        return result;
    }

    // Данные персоны по ID
    public async Task<IApiResult<TPersonData>> GetPersonByIdAsync(GetPersonByIdRequest request,
        CancellationToken token)
    {
        // Lookup by id uses the same token-bound sequence.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // A missing person surfaces through the client's result, not as an exception thrown here.
        var result = await Api.GetPersonByIdAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Person received by ID");
        else
            _logger.LogError(Driver.LogId, "Failed to get person by ID. Reason: {error}", result.Error);

        return result;
    }

    // Данные персоны по табельному номеру
    public async Task<IApiResult<TPersonData>> GetPersonByTabNumberAsync(GetPersonByTabNumberRequest request,
        CancellationToken token)
    {
        // The lookup by tab number is token-bound like the id lookup.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns TPersonData as the client maps it for the given number.
        var result = await Api.GetPersonByTabNumberAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Person received by TabNum");
        else
            _logger.LogError(Driver.LogId, "Failed to get person by TabNum. Reason: {error}", result.Error);

        return result;
    }

    // Количество персон
    public async Task<IApiResult<int>> GetPersonsCountAsync(GetPersonsCountRequest request, CancellationToken token)
    {
        // The count query renews the token before asking.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The int count is returned unchanged in Result.
        var result = await Api.GetPersonsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Persons count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get persons count. Reason: {error}", result.Error);

        return result;
    }

    // Данные персон
    public async Task<IApiResult<TPersonData[]>> GetPersonsAsync(GetPersonsRequest request, CancellationToken token)
    {
        // The full person list also needs a fresh token write.
        token.ThrowIfCancellationRequested();

        var requestId = hash();
        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The array is passed back with no paging or filtering added here.
        var result = await Api.GetPersonsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Persons received");
        else
            _logger.LogError(Driver.LogId, "Failed to get persons. Reason: {error}", result.Error);

        return result;
    }

    // Уровни прохода
    // Добавить уровень прохода
    public async Task<IApiResult<TAccessLevel>> CreateAccessLevelAsync(CreateAccessLevelRequest request,
        CancellationToken token)
    {
        // Access level changes follow the same guard, token and log sequence.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The created level comes back as TAccessLevel from the client.
        var result = await Api.CreateAccessLevelAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Access level created");
        else
            _logger.LogError(Driver.LogId, "Failed to create access level. Reason: {error}", result.Error);

        return result;
    }

    // Удалить уровень прохода
    public async Task<IApiResult<TAccessLevel>> DeleteAccessLevelAsync(DeleteAccessLevelRequest request,
        CancellationToken token)
    {
        // Deletion writes the refreshed token into the caller's request object.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The result keeps the TAccessLevel type of the create call and is passed back unchanged.
        var result = await Api.DeleteAccessLevelAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Access level deleted");
        else
            _logger.LogError(Driver.LogId, "Failed to delete access level. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные уровня прохода по ID
    public async Task<IApiResult<TAccessLevel>> GetAccessLevelByIdAsync(GetAccessLevelByIdRequest request,
        CancellationToken token)
    {
        // Lookup by id renews the token before sending, like the other access-level calls.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // A failed lookup is logged and returned, not thrown.
        var result = await Api.GetAccessLevelByIdAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Access level received by ID");
        else
            _logger.LogError(Driver.LogId, "Failed to get access level by ID. Reason: {error}", result.Error);

        return result;
    }

    // Получить количество уровней проходов
    public async Task<IApiResult<int>> GetAccessLevelsCountAsync(GetAccessLevelsCountRequest request,
        CancellationToken token)
    {
        // The count call is separate from the list call below, and each renews the token.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The int count from the service is forwarded as it is.
        var result = await Api.GetAccessLevelsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Access levels count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get access levels count. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные уровней проходов
    public async Task<IApiResult<TAccessLevel[]>> GetAccessLevelsAsync(GetAccessLevelsRequest request,
        CancellationToken token)
    {
        // Same token-bound sequence for the full list.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The array of levels is returned unchanged.
        var result = await Api.GetAccessLevelsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Access levels received");
        else
            _logger.LogError(Driver.LogId, "Failed to get access levels. Reason: {error}", result.Error);

        return result;
    }

    // Ключи
    // Добавить ключ          
    public async Task<IApiResult<TKeyData>> AddKeyAsync(AddKeyRequest request, CancellationToken token)
    {
        // Key operations start here, each requiring a session token.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The created key data is returned exactly as the client maps it.
        var result = await Api.AddKeyAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Key added");
        else
            _logger.LogError(Driver.LogId, "Failed to add key. Reason: {error}", result.Error);

        return result;
    }

    // Обновить данные ключа
    public async Task<IApiResult<TKeyData>> UpdateKeyDataAsync(UpdateKeyDataRequest request,
        CancellationToken token)
    {
        // The update request receives the refreshed token before forwarding.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns the updated TKeyData from the client.
        var result = await Api.UpdateKeyDataAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Key updated");
        else
            _logger.LogError(Driver.LogId, "Failed to update key. Reason: {error}", result.Error);

        return result;
    }

    // Удалить ключа
    public async Task<IApiResult<string>> DeletePassAsync(DeletePassRequest request, CancellationToken token)
    {
        // This deletion works on the pass request type and returns a string result, unlike
        // DeletePersonAsync, which returns an array.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The string result is passed through without interpretation.
        var result = await Api.DeletePassAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Key deleted");
        else
            _logger.LogError(Driver.LogId, "Failed to delete key. Reason: {error}", result.Error);

        return result;
    }

    // Получить количество ключей
    public async Task<IApiResult<int>> GetKeysCountAsync(GetKeysCountRequest request,
        CancellationToken token)
    {
        // The key count call renews the token like every other token-bound read.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The count arrives as an int in Result.
        var result = await Api.GetKeysCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Keys count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get keys count. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные ключа
    public async Task<IApiResult<TKeyData>> GetKeyDataAsync(GetKeyDataRequest request,
        CancellationToken token)
    {
        // A single key lookup goes through the same token step.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns one TKeyData, or the client's failure result.
        var result = await Api.GetKeyDataAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Key received");
        else
            _logger.LogError(Driver.LogId, "Failed to get key. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные ключей
    public async Task<IApiResult<TKeyData[]>> GetKeysAsync(GetKeysRequest request, CancellationToken token)
    {
        // The list of keys also requires a fresh token in the request.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The key array comes back unchanged.
        var result = await Api.GetKeysAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Keys received");
        else
            _logger.LogError(Driver.LogId, "Failed to get keys. Reason: {error}", result.Error);

        return result;
    }

    // Считыватели
    // Добавить элемент считывателя
    public async Task<IApiResult<TReaderItem>> AddReaderItemAsync(AddReaderItemRequest request,
        CancellationToken token)
    {
        // Reader element changes use the same token-bound flow.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns the added TReaderItem as mapped by the client.
        var result = await Api.AddReaderItemAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Reader item added");
        else
            _logger.LogError(Driver.LogId, "Failed to add reader item. Reason: {error}", result.Error);

        return result;
    }

    // Удалить элемент считывателя
    public async Task<IApiResult> DeleteReaderItemAsync(DeleteReaderItemRequest request, CancellationToken token)
    {
        // Returns the non-generic IApiResult, so only the outcome is reported.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Forwards the deletion after the token is attached.
        var result = await Api.DeleteReaderItemAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Reader item deleted");
        else
            _logger.LogError(Driver.LogId, "Failed to delete reader item. Reason: {error}", result.Error);

        return result;
    }

    // Получить количество элементов считывателя
    public async Task<IApiResult<int>> GetReaderItemsCountAsync(GetReaderItemsCountRequest request,
        CancellationToken token)
    {
        // The reader element count is token-bound like the other counts.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // Returns the int count from the service.
        var result = await Api.GetReaderItemsCountAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Reader items count received");
        else
            _logger.LogError(Driver.LogId, "Failed to get reader items count. Reason: {error}", result.Error);

        return result;
    }

    // Получить данные элементов считывателя
    public async Task<IApiResult<TReaderItem[]>> GetReaderItemsAsync(GetReaderItemsRequest request,
        CancellationToken token)
    {
        // Same flow for the reader element list.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The array of reader elements is returned unchanged.
        var result = await Api.GetReaderItemsAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Reader items received");
        else
            _logger.LogError(Driver.LogId, "Failed to get reader items. Reason: {error}", result.Error);

        return result;
    }

    // Блокировать пропуски          
    public async Task<IApiResult<string>> BlockPassAsync(BlockPassRequest request, CancellationToken token)
    {
        // Blocking passes needs the session token like the other key operations.
        token.ThrowIfCancellationRequested();

        var requestId = hash();

        request.Token = await extendOrGetToken(token);
        _logger.LogTrace(Driver.LogId, "Request{{{hash}}}: {request}", requestId, request);
        // The string result is returned as produced, and its meaning is left to the caller.
        var result = await Api.BlockPassAsync(request, token);
        _logger.LogTrace(Driver.LogId, "Response{{{hash}}}: {response}", requestId, result);

        if (result.Success)
            _logger.LogDebug(Driver.LogId, "Key's block is set");
        else
            _logger.LogError(Driver.LogId, "Failed to set key's block. Reason: {error}", result.Error);

        return result;
    }


    internal static System.ServiceModel.EndpointAddress CreateEndpoint(IPAddress ip, int port)
        => new(string.Format("http://{0}:{1}/soap/IOrionPro", ip, port));

    /// <summary>
    /// Only Connect uses this binding; the values below apply to every call made through the client
    /// it creates.
    /// </summary>
    internal static Binding CreateBinding(BolidOptions options)
    {
        // Buffer, message size and XML reader quotas are raised to their maximums so that large
        // responses, such as long event or person lists, are not rejected by the default limits.
        // AllowCookies keeps cookies across calls on the same client, the encoding is UTF-8, and
        // both timeouts come from BolidOptions.
        var binding = new BasicHttpBinding
        {
            MaxBufferSize = int.MaxValue,
            ReaderQuotas = XmlDictionaryReaderQuotas.Max,
            MaxReceivedMessageSize = int.MaxValue,
            AllowCookies = true,
            TextEncoding = Encoding.UTF8,
            SendTimeout = options.SendTimeout,
            ReceiveTimeout = options.ReceiveTimeout
        };

        return binding;
    }

    private async Task<IApiResult<string>> getLoginToken(CancellationToken token)
    {
        // The password is checked before the login, so when both are empty the reported error is
        // "Password is required". In either case no network call is made.
        if (string.IsNullOrEmpty(_context.ConnectionSettings.Password))
            return new ApiResult<string>(null, false, "Password is required");
        if (string.IsNullOrEmpty(_context.ConnectionSettings.Login))
            return new ApiResult<string>(null, false, "Login is required");

        // The MD5 instance is disposed when the method returns, because of the using declaration.
        using var md5 = MD5.Create();
        // The password is encoded with code page 1251 before hashing, which only works because the
        // constructor registered CodePagesEncodingProvider; without it, GetEncoding would throw.
        var md5Password =
            md5.ComputeHash(
                Encoding.GetEncoding(1251).GetBytes(_context.ConnectionSettings.Password));
        // Formats each of the 16 digest bytes as two lowercase hex digits, giving a 32-character
        // string; for example, byte 10 becomes "0a" and byte 255 becomes "ff".
        var md5String = string.Join(string.Empty,
            md5Password.Select(b => b.ToString("x2")));

        // Sends the login in plain form and only the hash of the password.
        var request = new GetLoginTokenRequest()
        {
            Login = _context.ConnectionSettings.Login,
            Md5Passw = md5String
        };

        // Goes through the public logged method, so login attempts appear in the trace with their
        // own request id while the hash stays unlogged.
        return await GetLoginTokenAsync(request, token);
    }

    /// <summary>
    /// Returns a usable session token or throws. The first call logs in; later calls try to extend
    /// the cached token, fall back to a fresh login, and clear the cache if both fail.
    /// </summary>
    private async Task<string> extendOrGetToken(CancellationToken token)
    {
        // An empty cache means there is no session to extend, so the code goes straight to login.
        if (string.IsNullOrEmpty(_loginToken))
        {
            var result = await getLoginToken(token);
            // A failed login becomes an HttpRequestException with status Unauthorized. The Error
            // text of the failed result is not carried into the exception, and none of the
            // forwarding methods catch it.
            if (!result.Success)
                throw new HttpRequestException("Not authorized", null, HttpStatusCode.Unauthorized);

            // The assignment stores the new token and yields it as the return value in one step.
            return _loginToken = result.Result;
        }
        else
        {
            // With a cached token, every token-bound call first sends an extension request, so one
            // business call makes two service round trips.
            var request = new ExtendTokenExpirationRequest() { Token = _loginToken };
            var result = await ExtendTokenExpirationAsync(request, token);
            // The returned token replaces the cached one, whether or not the service handed back
            // the same string.
            if (result.Success)
                return _loginToken = result.Result;

            // An extension failure, for example after the session has lapsed on the service, is
            // retried once as a full login with the stored credentials.
            result = await getLoginToken(token);
            if (result.Success)
                return _loginToken = result.Result;

            // Clearing the cache makes the next call start with a login rather than another
            // extension of a token already refused.
            _loginToken = "";
            throw new HttpRequestException("Not authorized", null, HttpStatusCode.Unauthorized);
        }
    }

    /// <summary>
    /// Takes the first 11 of the 32 hex digits of a new GUID in "N" format, giving an id such as
    /// "3f9a0c1b2d4". It serves only to pair log lines and is not checked for uniqueness.
    /// </summary>
    private static string hash() => Guid.NewGuid().ToString("N")[..11];
}
