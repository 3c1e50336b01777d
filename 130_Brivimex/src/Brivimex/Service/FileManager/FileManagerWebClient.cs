/*
 * Talks to a file manager over HTTP through one HttpClient per instance. GetToken posts
 * credentials to auth/token and returns an AuthToken, which Upload and DownloadAsync put in the
 * Authorization header when one is passed. Upload builds a multipart form from a FileUploadDto,
 * with the file bytes plus selected properties as string parts, and returns the raw status code
 * instead of throwing. DownloadAsync and GetToken throw InvalidOperationException on a non-success
 * status. Dispose releases the shared HttpClient, after which the instance cannot send requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Brivimex.Service.FileManager
{
    public partial class FileManagerWebClient : IFileManagerWebClient, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and reused by every request of this instance.
        /// </summary>
        private readonly HttpClient _httpClient;

        public FileManagerWebClient(string baseAddress)
        {
            _httpClient = new HttpClient()
            {
                Timeout = TimeSpan.FromMinutes(5),
                BaseAddress = new Uri(baseAddress),
            };
        }

        private bool IsHttps(string scheme) => string.Equals("https", scheme, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Parts are named after the DTO properties, e.g. "Name" or "Traits.IsHidden"; the result
        /// is the HTTP status as an int, e.g. 200 or 401, so callers must check it themselves.
        /// </summary>
        public async Task<int> Upload(FileUploadDto file, AuthToken token)
        {
            using var content = new MultipartFormDataContent();
            AddFile(file, content);
            AddStringContent(nameof(file.Name), file.Name, content);
            AddStringContent(nameof(file.Description), file.Description, content);                        
            // Ttl is sent through TimeSpan.ToString, so 90 minutes becomes "01:30:00".
            AddStringContent(nameof(file.Ttl), file.Ttl, content);
            // Categories go out as one comma-joined part rather than one part per item.
            AddStringContent(nameof(file.Categories), file.Categories, content, c => c.JoinToString(","));
            AddStringContent(nameof(file.CorrelationData), file.CorrelationData, content);
            if (file.Traits.IsNotNull())
            {
                const string traitPrefix = "Traits.";
                AddStringContent(nameof(file.Traits.IsRequiredHttps), file.Traits.IsRequiredHttps.ToString(), content, prefix: traitPrefix);
                AddStringContent(nameof(file.Traits.IsRequiredAuth), file.Traits.IsRequiredAuth.ToString(), content, prefix: traitPrefix);
                AddStringContent(nameof(file.Traits.IsHidden), file.Traits.IsHidden.ToString(), content, prefix: traitPrefix);
                AddStringContent(nameof(file.Traits.IsSystem), file.Traits.IsSystem.ToString(), content, prefix: traitPrefix);                
            }            

            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, "files/upload") { };
            // With a null token no Authorization header is set and the request carries no
            // credentials.
            AddAuthorization(httpRequestMessage.Headers, token);
            httpRequestMessage.Content = content;
            var response = await _httpClient.SendAsync(httpRequestMessage);
            return (int) response.StatusCode;
        }

        /// <summary>
        /// Uploads the files one after another without a token, blocking like GetToken; the status codes are not kept.
        /// </summary>
        public void Upload(IEnumerable<FileUploadDto> files)
        {
            // An exception for one file ends the loop, so later files are not sent.
            foreach (var file in files)
                Upload(file, null).GetAwaiter().GetResult();
        }

        public AuthToken GetToken(string login, string password)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new { login, password }), Encoding.UTF8, "application/json");
            // Blocks the calling thread until the response arrives.
            var result = _httpClient.PostAsync("auth/token", content).GetAwaiter().GetResult();
            if (result.IsSuccessStatusCode)
            {
                var resultContent = result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                // Json.NET fills AccessToken, AuthenticationScheme and ValidTo by matching field
                // names, ignoring case by default.
                return JsonConvert.DeserializeObject<AuthToken>(resultContent);
            }           
            else
                throw new InvalidOperationException(result.StatusCode.ToString(), new Exception(result.Content.ToString()));
        }

        public async Task<Stream> DownloadAsync(string fileName, AuthToken token = null)
        {
            var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, "files/" + fileName) { };
            AddAuthorization(httpRequestMessage.Headers, token);
            var response = await _httpClient.SendAsync(httpRequestMessage);
            if (response.IsSuccessStatusCode)
            {
                // The caller owns the returned stream and should dispose it.
                return await response.Content.ReadAsStreamAsync();
            }
            else
                throw new InvalidOperationException(response.StatusCode.ToString());
        }

        /// <summary>
        /// Builds one "key=value" string per pair with only the value escaped, e.g. ("q", "a b")
        /// gives "q=a%20b"; a null value makes Uri.EscapeDataString throw.
        /// </summary>
        private List<string> CreateQueryString(IEnumerable<KeyValuePair<string, string>> keyValuePairs)
        {
            var result = new List<string>();
            foreach (var kv in keyValuePairs)
            {
                result.Add(kv.Key + "=" + Uri.EscapeDataString(kv.Value));
            }

            return result;
        }

        public void Dispose() => _httpClient.Dispose();

        /// <summary>
        /// Adds nothing when prop fails IsNotNull; otherwise the text is getContent's result, or
        /// prop.ToString() when getContent is null or returns null, and the part name is prefix +
        /// name, a null prefix adding nothing.
        /// </summary>
        private void AddStringContent<T>(string name, T prop, MultipartFormDataContent multipartFormDataContent, Func<T, string> getContent = null, string prefix = null)
        {
            if (prop.IsNotNull())
                multipartFormDataContent.Add(new StringContent(getContent?.Invoke(prop) ?? prop.ToString()), prefix + name);
        }

        private static void AddFile(FileUploadDto file, MultipartFormDataContent content)
        {
            var fileStream = File.OpenRead(file.Path);
            content.Add(new StreamContent(fileStream), "File", Path.GetFileName(file.Path));   
        }

        private void AddAuthorization(HttpRequestHeaders headers, AuthToken authToken)
        {
            // Only a null header collection is rejected; a null token just leaves Authorization
            // unset.
            if (headers == null) throw new ArgumentNullException(nameof(headers));

            if (authToken.IsNotNull())
            {
                headers.Authorization = new AuthenticationHeaderValue(authToken.AuthenticationScheme, authToken.AccessToken);
            }
        }        
    }
}
