/*
 * Builds the gRPC channel that derived clients share. It takes the server endpoint from the
 * configured credentials or from an environment variable, and it attaches an API-key header to
 * calls made over TLS.
 */
using System.Threading.Tasks;
using dralaria.boilerplate.client.module.credentials;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.boilerplate.client.module
{
    public abstract class BaseGrpcClient
    {
        protected readonly GrpcChannel Channel;

        protected ILogger Logger;

        public BaseGrpcClient(IOptions<Credentials> credential, ILogger logger)
        {
            Logger = logger;
            var creds = credential.Value;
            // An empty or missing configured endpoint falls back to the environment variable, so
            // servEnd can still end up null or empty.
            var servEnd = string.IsNullOrEmpty(credential.Value.Channel?.ServerEndpoint)
                ? System.Environment.GetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT")
                : credential.Value.Channel.ServerEndpoint;

            Channel = null;
            // A set IXRAREN_AM_SERVER_ENDPOINT overrides the configured endpoint and gives a
            // plain-HTTP channel that sends no API key.
            string? envServEnd = System.Environment.GetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT");
            if (envServEnd != null){
                Channel = GrpcChannel.ForAddress($"http://{envServEnd}");
            }else{
                // The interceptor runs for each call on the channel and adds the configured
                // key/value pair to that call's metadata.
                var authHandler = CallCredentials.FromInterceptor(async (context, metadata) =>
                {
                    await Task.Yield();
                    metadata.Add(creds.Auth.ApiKeyAuth.Key, creds.Auth.ApiKeyAuth.Value);
                });
            
                // With no endpoint, Channel stays null and derived clients receive a null channel.
                Channel = string.IsNullOrEmpty(servEnd) ? null : GrpcChannel.ForAddress($"https://{servEnd}", new GrpcChannelOptions{Credentials = ChannelCredentials.Create(ChannelCredentials.SecureSsl, authHandler)});
            }
        }
    }
}
