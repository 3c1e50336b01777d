/*
 * Builds a web app that accepts XML-RPC POSTs at /xml-rpc on the endpoint's port, decodes each
 * body as code page 1251, and pushes every body that parses as an OrionPacket into the channel for
 * a consumer. Every request gets the same confirmation text back, whether or not it parsed.
 */
using System.IO;
using System.Text;

using System.Net;
using System.Threading.Channels;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Builder;

using dralaria.driver.sdk_orion.sdk_orion_run;

namespace RunModule
{
    internal static class AppExtensions
    {
        internal static WebApplication CreateApp(this IPEndPoint endPoint, ILoggerProvider loggerProvider, Channel<OrionPacket> channel)
        {
            var builder = WebApplication.CreateBuilder();

            var localAddress = endPoint.Address;

            var app = builder.Build();

            app.MapPost("/xml-rpc", async (ILogger<Transport> logger, HttpContext context) =>
            {
                string confirmationString = OrionPacket.GetConfirmation() + "\r\n";

                byte[] buffer = Encoding.GetEncoding(1251).GetBytes(confirmationString);

                var response = context.Response;
                response.ContentType = "text/xml";
                response.ContentLength = buffer.Length;

                using (StreamReader sr = new StreamReader(context.Request.Body, Encoding.GetEncoding(1251)))
                {
                    var str = await sr.ReadToEndAsync();
                    // A body that fails to parse is dropped without logging, but the sender still
                    // gets the confirmation.
                    if (OrionPacket.TryParse(str, out OrionPacket packet, true))
                    {
                        logger.LogDebug(Notices.Driver.LogId, $"Message income => {{{nameof(str)}}}", str);
                        // If the channel is bounded and full, the request waits here until the
                        // reader frees space.
                        await channel.Writer.WriteAsync(packet);
                    }
                }

                response.Headers.Append("Host", localAddress.ToString());
                await context.Response.WriteAsync(confirmationString);
            });

            // The wildcard host binds the port on all interfaces; only the endpoint's address ends
            // up in the Host header.
            app.Urls.Add($"http://*:{endPoint.Port}/");
            return app;
        }
    }
}
