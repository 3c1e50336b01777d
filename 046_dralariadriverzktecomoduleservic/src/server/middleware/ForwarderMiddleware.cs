/*
 * Forwards requests whose path contains the device segment to a configured backend, and records
 * the backend's reply for later middleware. InvokeAsync buffers the request body and builds an
 * outgoing request from the body and headers copied by mapRequestToContent. It sends that request
 * through the named HttpClient and copies the backend status code onto the current response. The
 * status, body text and success flag are stored as a CVSResponse in HttpContext.Items under
 * c_RESPONSE_KEY before the next middleware runs.
 */
namespace dralaria.driver.zkteco.module.services.server.middleware;

using dralaria.driver.zkteco.module.services.api;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public class ForwarderMiddleware(RequestDelegate next, IHttpClientFactory? factory, ILogger<ForwarderMiddleware> logger, ServerServiceOptions serverOptions)
{
    public const string c_RESPONSE_KEY = "zk_cvs_response";
    private const string c_static_path = "iclock";
    readonly RequestDelegate _next = next;
    readonly IHttpClientFactory _factory = factory ?? throw new ArgumentNullException(nameof(factory));
    private ILogger _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    /// <summary>
    /// Taken from CVSDestination; a null options object or a null destination throws at
    /// construction.
    /// </summary>
    public string Destination { get; private set; } =
        serverOptions?.CVSDestination
        ?? throw new ArgumentNullException(nameof(Destination));

    public async Task InvokeAsync(HttpContext ctx)
    {
        // Requests whose path lacks the segment end here without calling the rest of the pipeline.
        if (!ctx.Request.Path.Value!.Contains(c_static_path))
        {
            return;
        }
        var token = ctx.RequestAborted;

        ctx.Request.EnableBuffering(); // allow rereading body

        var httpClient = _factory.CreateClient("forwarder");

        // build target URI  =  https://backend + path + query
        var target = new Uri(new Uri(Destination.TrimEnd('/') + "/"),
                             ctx.Request.Path + ctx.Request.QueryString);

        var fwd = new HttpRequestMessage
        {
            Method = new HttpMethod(ctx.Request.Method),
            RequestUri = target,
            Content = await mapRequestToContent(ctx.Request, token)
        };
        // Content-Type and Content-Length travel on the content built by mapRequestToContent, and
        // Host and Connection are left to the HttpClient.
        var reservedHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {"Host","Connection","Content-Length","Content-Type"};

        foreach (var h in ctx.Request.Headers)
            if (!reservedHeaders.Contains(h.Key))
                fwd.Headers.TryAddWithoutValidation(
                    h.Key, h.Value.ToArray());

        try
        {

            // send
            var response = await httpClient.SendAsync(
                        fwd, HttpCompletionOption.ResponseHeadersRead, token);

            // echo back status
            ctx.Response.StatusCode = (int)response.StatusCode;

            _logger.LogInformation(Consts.LOG_ID, $"Received forwarder response from domain [{Destination}]. Status code: {response.StatusCode}");

            // The whole reply body is read as text; only its status code reaches the outgoing
            // response.
            ctx.Items[c_RESPONSE_KEY] = new CVSResponse
            (
                (int)response.StatusCode,
                await response.Content.ReadAsStringAsync(),
                response.IsSuccessStatusCode
            );
        }
        catch (Exception err)
        {

            _logger.LogError(Consts.LOG_ID, err.Message + " " + err.InnerException?.Message);
            // Send errors and cancellation both end here.
            ctx.Items[c_RESPONSE_KEY] = new CVSResponse(500, "", false);
        }

        await _next(ctx);
    }

    private async Task<HttpContent?> mapRequestToContent(HttpRequest request, CancellationToken token)
    {
        if (request.Body == null) return null;

        // Copying gives the outgoing content its own stream. Rewinding the original body
        // afterwards relies on the buffering enabled in InvokeAsync, so later middleware can read
        // it again.
        var ms = new MemoryStream();
        await request.Body.CopyToAsync(ms, token);
        ms.Position = 0;

        var content = new StreamContent(ms);

        if (request.ContentType != null)
            content.Headers.Add("Content-Type", request.ContentType);

        // Content-Type is skipped because it was already added above.
        foreach (var h in request.Headers)
            if (h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)
                && !h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                content.Headers.TryAddWithoutValidation(h.Key, h.Value.ToArray());

        request.Body.Position = 0;
        return content;
    }

    
}

internal record struct CVSResponse(int StatusCode, string Content, bool Success);
