/*
 * Wraps an HttpClient to call the server's HTTP endpoints. LoginAsync stores the server address,
 * username and JWT, and every later call builds its URL from that address and sends the token as a
 * Bearer header. Most calls post a URL-encoded form through sendRequest, which throws on any
 * status other than 200 or on a null body. sendRequestThrowIsUnsuccess also throws when the DTO's
 * IsSuccess is false. UploadFileAsync posts multipart data instead, and GetServerTimeAsync uses a
 * path outside /php.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using dralaria.driver.lpa.module.models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.lpa.module.api;

public class LpaClient : ILpaClient, IDisposable
{
    private readonly ILogger _logger;

    private readonly HttpClient _httpClient;

    private bool _disposed;
    /// <summary>
    /// Empty until a successful LoginAsync. Requests made before then send the header "Bearer "
    /// with no token.
    /// </summary>
    private string _bearerToken = string.Empty;
    /// <summary>
    /// LoginAsync sets this before sending its request, so the new address is kept even when login
    /// fails or throws.
    /// </summary>
    private string _serverAddr = string.Empty;
    /// <summary>
    /// Sent as currentUser by the media-directory calls.
    /// </summary>
    private string _username = string.Empty;

    public LpaClient(HttpClient httpClient, ILogger<LpaApi> logger, IOptions<LpaOptions> options)
    {
        this._httpClient = httpClient;
        // HttpClient rejects Timeout changes once it has started a request, so the client must be
        // unused when this constructor runs.
        this._httpClient.Timeout = TimeSpan.FromSeconds(options.Value.HttpTimeoutInSeconds);
        this._logger = logger;
    }

    public async ValueTask<bool> LoginAsync(ConnectionSettings connection, CancellationToken token)
    {
        _serverAddr = connection.ServerAddress;
        _username = connection.Username;

        var url = createUrlForRequest("/login.php");

        using var request = new HttpRequestMessage(HttpMethod.Post, url);

        var jsonObject = new Dictionary<string, string>
        {
            { "username", connection.Username },
            { "password", connection.Password }
        };

        // The credentials go in a form body, and no Authorization header is added here, unlike in
        // sendRequest.
        request.Content = new FormUrlEncodedContent(jsonObject);

        var response = await _httpClient.SendAsync(request, token)
            .ConfigureAwait(false);

        var jsonResult = await response.Content.ReadFromJsonAsync<LoginDTO>()
            ?? throw new InvalidOperationException("Failed to deserialize login response");

        // A failed login returns false and keeps any earlier token. A success without a JWT throws
        // rather than storing an empty token.
        var isLoggedIn = jsonResult.IsSuccess();
        if (isLoggedIn)
        {
            if (string.IsNullOrEmpty(jsonResult.JWT))
            {
                throw new InvalidOperationException("Jwt cannot be null or empty");
            }

            this._bearerToken = jsonResult.JWT;
        }

        return isLoggedIn;
    }

    public async ValueTask<LpaTerminalsPageDTO> GetTerminalsPageAsync(int pageIndex, int pageCount, CancellationToken token)
    {
        var url = createUrlForRequest("/getzoneterminaldata.php");

        var form = new Dictionary<string, string>
        {
            { "pageIndex", pageIndex.ToString() },
            { "pageCount", pageCount.ToString() },
            { "groupName", "*" }
        };

        // Throws unless the status is 200, the body parses and IsSuccess is true. groupName is
        // always "*".
        return await sendRequestThrowIsUnsuccess<LpaTerminalsPageDTO>(form, url, token);
    }

    public async ValueTask<LpaZonesPageDTO> GetZonesPageAsync(int pageIndex, int pageCount, CancellationToken token)
    {
        var url = createUrlForRequest("/getsetzonedata.php");

        var form = new Dictionary<string, string>
        {
            { "pageIndex", pageIndex.ToString() },
            { "pageCount", pageCount.ToString() }
        };

        return await sendRequestThrowIsUnsuccess<LpaZonesPageDTO>(form, url, token);
    }

    public async ValueTask<LpaServerDTO> GetServerAsync(CancellationToken token)
    {
        var url = createUrlForRequest("/getversiondata.php");

        var form = new Dictionary<string, string>();

        return await sendRequestThrowIsUnsuccess<LpaServerDTO>(form, url, token);
    }

    public async ValueTask<LpaAudioFilesPageDTO> GetMediaFilesAsync(int count, string path, CancellationToken token)
    {
        var url = createUrlForRequest("/getmediadata.php");

        // Only pageCount and subPath are sent; no pageIndex is included.
        var form = new Dictionary<string, string>
        {
            { "pageCount", count.ToString() },
            { "subPath", path }
        };

        return await sendRequestThrowIsUnsuccess<LpaAudioFilesPageDTO>(form, url, token);
    }

    public async ValueTask<UploadAudioFileDTO> UploadFileAsync(string sourcePath, string destinationPath, CancellationToken token)
    {
        var url = createUrlForRequest("/addmediadata.php");

        using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);

        using var multipartFormContent = new MultipartFormDataContent();

        // The whole file is read into memory before sending. The part's file name is the bare name
        // from sourcePath, and the server folder travels separately as subpath.
        ByteArrayContent fileContent = new ByteArrayContent(await File.ReadAllBytesAsync(sourcePath));
        StringContent stringContent = new StringContent(destinationPath);

        multipartFormContent.Add(fileContent, name: "file", fileName: Path.GetFileName(sourcePath));
        multipartFormContent.Add(stringContent, name: "subpath");

        request.Headers.Add("Authorization", "Bearer " + this._bearerToken);
        request.Content = multipartFormContent;

        var response = await _httpClient.SendAsync(request, token)
            .ConfigureAwait(false);

        // Only the status is checked here. The DTO's IsSuccess is not tested, so callers get the
        // parsed result as it is.
        if (response.StatusCode != HttpStatusCode.OK)
        {
            throw new InvalidOperationException($"Failed to send request with url = {url}. " +
                 $"StatusCode = {response.StatusCode}");
        }

        // ReadFromJsonAsync yields null for a JSON null body, which becomes an exception here.
        var result = await response.Content.ReadFromJsonAsync<UploadAudioFileDTO>(token)
            ?? throw new InvalidOperationException();

        return result;
    }

    public async ValueTask<LpaAlarmsPageDTO> GetAlarmsPageAsync(int pageIndex, int pageCount, CancellationToken token)
    {
        var url = createUrlForRequest("/getalarmdata.php");

        var form = new Dictionary<string, string>
        {
            { "pageIndex", pageIndex.ToString() },
            { "pageCount", pageCount.ToString() },
            { "isnew", "0" }
        };

        return await sendRequestThrowIsUnsuccess<LpaAlarmsPageDTO>(form, url, token);
    }

    public async ValueTask PlaySpeech(int[] terminalsId, string message, bool isLoop, CancellationToken token)
    {
        var url = createUrlForRequest("/exeRealPlayFile.php");

        var terminalsIdBuilder = new StringBuilder();
        // Joins the ids with '<': [3, 7, 9] gives "3<7<9" and [5] gives "5". The loop stops one
        // short and the last id is appended after it, so there is no trailing separator. An empty
        // array throws at terminalsId[^1].
        for (var i = 0; i < terminalsId.Length - 1; i++)
        {
            terminalsIdBuilder.Append(terminalsId[i]);
            terminalsIdBuilder.Append('<');
        }

        terminalsIdBuilder.Append(terminalsId[^1]);
        var targetTerminals = terminalsIdBuilder.ToString();
        var isLoopText = isLoop
            ? "1"
            : "0";
        // param2 and param9 are fixed values, and the text goes in param4. PlayAudio instead sends
        // the file path in param5, with a different param2.
        var form = new Dictionary<string, string>
        {
            { "param1", targetTerminals },
            { "param2", "3" },
            { "param4", message },
            { "param9", "Microsoft Zira Desktop" },
            { "isLoop", isLoopText },
            { "rtype", "startbct" }
        };

        await sendRequestThrowIsUnsuccess<LpaBroadcastResultDTO>(form, url, token);
    }

    public async ValueTask StopBroadcastAsync(int targetTaskId, CancellationToken token)
    {
        var url = createUrlForRequest("/exeRealPlayFile.php");

        // -1 is sent as an empty param1; any other id goes as its decimal text.
        var taskValue = targetTaskId != -1
            ? targetTaskId.ToString()
            : string.Empty;

        var form = new Dictionary<string, string>
        {
            { "param1", taskValue },
            { "rtype", "stopbct" }
        };

        // Uses sendRequest, so a body that reports failure does not throw. Only a non-200 status
        // or a null body does.
        await sendRequest<LpaBroadcastResultDTO>(form, url, token);
    }

    public async ValueTask PlayAudio(int[] terminalsId, string pathToAudioFile, bool isLoop, CancellationToken token)
    {
        var url = createUrlForRequest("/exeRealPlayFile.php");

        var terminalsIdBuilder = new StringBuilder();
        // Same join as PlaySpeech: ids separated by '<', and an empty array throws.
        for (var i = 0; i < terminalsId.Length - 1; i++)
        {
            terminalsIdBuilder.Append(terminalsId[i]);
            terminalsIdBuilder.Append('<');
        }

        terminalsIdBuilder.Append(terminalsId[^1]);
        var targetTerminals = terminalsIdBuilder.ToString();
        var isLoopText = isLoop
            ? "1"
            : "0";
        var form = new Dictionary<string, string>
        {
            { "param1", targetTerminals },
            { "param2", "0" },
            { "param5", pathToAudioFile },
            { "isLoop", isLoopText },
            { "rtype", "startbct" }
        };

        await sendRequestThrowIsUnsuccess<LpaBroadcastResultDTO>(form, url, token);
    }

    public async ValueTask<LpaServerTimeDTO> GetServerTimeAsync(CancellationToken token)
    {
        // Built by hand rather than through createUrlForRequest, because this endpoint sits under
        // /api/main, not /php.
        var url = "http://" + _serverAddr + "/api/main/getupdatetime";

        var form = new Dictionary<string, string>();

        return await sendRequestThrowIsUnsuccess<LpaServerTimeDTO>(form, url, token);
    }

    public async ValueTask CreateDirectoryWithMediaAsync(string path, CancellationToken token)
    {
        var url = createUrlForRequest("/addmediadir.php");

        var form = new Dictionary<string, string>
        {
            { "subpath", path },
            { "currentUser", _username }
        };

        // Throws when the body reports failure, unlike DeleteDirectoryWithMediaAsync.
        await sendRequestThrowIsUnsuccess<LpaMediaDirectoryDTO>(form, url, token);
    }

    public async ValueTask DeleteDirectoryWithMediaAsync(string path, CancellationToken token)
    {
        var url = createUrlForRequest("/delmediadir.php");

        var form = new Dictionary<string, string>
        {
            { "subpath", path },
            { "currentUser", _username }
        };

        // Uses sendRequest, so a failure reported in the body is ignored. Only a non-200 status or
        // a null body throws.
        await sendRequest<LpaMediaDirectoryDTO>(form, url, token);
    }

    public async ValueTask ModifyTerminalAsync(Dictionary<string, string> settings, CancellationToken token)
    {
        var url = createUrlForRequest("/setterminal.php");

        // settings is posted unchanged as the form; no keys are added here.
        await sendRequestThrowIsUnsuccess<BaseLpaDTO>(form: settings, url, token);
    }

    private async ValueTask<T> sendRequest<T>(Dictionary<string, string> form, string url, CancellationToken token)
        where T : BaseLpaDTO
    {
        // A new message is built per call because HttpClient sends a message only once. The using
        // statement disposes it after the response is read.
        using var request = new HttpRequestMessage(HttpMethod.Post, url);
        request.Content = new FormUrlEncodedContent(form);
        request.Headers.Add("Authorization", "Bearer " + _bearerToken);

        var response = await _httpClient.SendAsync(request, token)
            .ConfigureAwait(false);

        // Any status but 200 throws, including other 2xx codes.
        if (response.StatusCode != HttpStatusCode.OK)
        {
            throw new InvalidOperationException($"Failed to send request with url = {url}. " +
                 $"StatusCode = {response.StatusCode}");
        }

        var result = await response.Content.ReadFromJsonAsync<T>(token);
        if (result == null)
        {
            throw new InvalidOperationException();
        }

        return result;
    }

    private async ValueTask<T> sendRequestThrowIsUnsuccess<T>(Dictionary<string, string> form, string url, CancellationToken token)
        where T : BaseLpaDTO
    {
        var dto = await sendRequest<T>(form, url, token);

        if (!dto.IsSuccess())
        {
            throw new InvalidOperationException($"Failed to send request with url = {url}");
        }

        return dto;
    }

    private string createUrlForRequest(string relativePath)
    {
        return "http://" + _serverAddr + "/php" + relativePath;
    }

    public void Dispose()
    {
        // Disposes the HttpClient given to the constructor, so this instance owns it. Later calls
        // do nothing.
        if (!_disposed)
        {
            _httpClient.Dispose();
        }

        _disposed = true;
    }
}
