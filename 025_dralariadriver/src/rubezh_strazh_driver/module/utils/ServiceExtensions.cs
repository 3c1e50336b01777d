/*
 * Adds an extension that gives an HTTP client a plain handler, a 100-second timeout and the
 * default logger, and returns the same builder for chaining.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.rubezh_strazh_driver.module.utils
{
    internal static class ServiceExtensions
    {
        private const int HTTP_CLIENT_TIMEOUT_SECONDS = 100;

        internal static IHttpClientBuilder ConfigureRubezhStrazhHttpHandler(this IHttpClientBuilder builder)
        {
            builder.ConfigurePrimaryHttpMessageHandler(() => new System.Net.Http.HttpClientHandler())
            .ConfigureHttpClient(static client =>
            {
                // A static lambda can still read the constant, because a constant needs no
                // captured state.
                client.Timeout = TimeSpan.FromSeconds(HTTP_CLIENT_TIMEOUT_SECONDS);
            })
            .AddDefaultLogger();

            return builder;
        }
    }
}
