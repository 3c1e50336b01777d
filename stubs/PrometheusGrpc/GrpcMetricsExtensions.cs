// Stand-in for prometheus-net.AspNetCore.Grpc (not served by the registry): counts the gRPC
// requests that the host receives, by service and method.
using Microsoft.AspNetCore.Builder;

namespace Prometheus;

public static class GrpcMetricsExtensions
{
    private static readonly Counter requests = Metrics.CreateCounter("grpc_requests_received_total",
        "Number of gRPC requests received.", "service", "method");

    public static IApplicationBuilder UseGrpcMetrics(this IApplicationBuilder app) =>
        app.Use(async (context, next) =>
        {
            // A gRPC path is /package.Service/Method.
            var parts = context.Request.Path.Value?.Trim('/').Split('/') ?? [];
            if (context.Request.ContentType?.StartsWith("application/grpc") == true && parts.Length == 2)
                requests.WithLabels(parts[0], parts[1]).Inc();
            await next();
        });
}
