/*
 * Wraps the generated gRPC biometrics management client. When the wrapped client is null, as
 * BaseClient passes when it has no channel, each request method returns a new empty response
 * without any remote call. Otherwise it forwards the request and cancellation token to the
 * matching async RPC and awaits the reply.
 */
using System.Runtime.CompilerServices;

using Ixraren.Am;
using BiometricsManagementClient = Ixraren.Am.BiometricsManagement.BiometricsManagementClient;

namespace dralaria.lib.am.client.module.access_manager
{
    /// <summary>
    /// Contains methods to list, read, edit, and delete biometrics
    /// </summary>
    public class BiometricClient(BiometricsManagementClient? client)
    {
        /// <summary>
        /// Set once from the primary constructor and never reassigned, so a wrapper built with null
        /// stays detached for its whole lifetime.
        /// </summary>
        private readonly BiometricsManagementClient? _client = client;
        
        /// <summary>
        /// List biometrics
        /// </summary>
        public async Task<ListBiometricsResponse> ListBiometrics(ListBiometricsRequest request, CancellationToken token)
        {
            // An empty response here looks the same as a server reply with no biometrics, so
            // callers can't tell a missing channel from an empty result by the value alone.
            if (_client is null) return new ListBiometricsResponse();
            // The token is passed by name because the generated overloads also take headers and a
            // deadline. A non-OK status surfaces as an RpcException from the await.
            return await _client.ListBiometricsAsync(request, cancellationToken: token);
        }
        
        /// <summary>
        /// List biometrics
        /// </summary>
        public async Task<ListBiometricsResponse> ListBiometricsMeta(ListBiometricsRequest request, CancellationToken token)
        {
            // Takes the same request and response types as ListBiometrics but calls the separate
            // meta RPC.
            if (_client is null) return new ListBiometricsResponse();
            return await _client.ListBiometricsMetaAsync(request, cancellationToken: token);
        }

        /// <summary>
        /// Retrieves a biometric
        /// </summary>
        public async Task<GetBiometricResponse> GetBiometric(GetBiometricRequest request, CancellationToken token)
        {
            if (_client is null) return new GetBiometricResponse();
            return await _client.GetBiometricAsync(request, cancellationToken: token);
        }
        
        /// <summary>
        /// Retrieves a biometric data by person UID
        /// </summary>
        public async Task<GetPersonBiometricResponse> GetPersonBiometric(GetPersonBiometricRequest request, CancellationToken token)
        {
            // Detached mode gives an empty response instead of data for the person.
            if (_client is null) return new GetPersonBiometricResponse();
            return await _client.GetPersonBiometricAsync(request, cancellationToken: token);
        }

        /// <summary>
        /// Create a biometric
        /// </summary>
        public async Task<CreateBiometricResponse> CreateBiometrics(CreateBiometricRequest request, CancellationToken token)
        {
            // Creation is skipped entirely when detached, and the empty response carries no
            // created item.
            if (_client is null) return new CreateBiometricResponse();
            return await _client.CreateBiometricAsync(request, cancellationToken: token);
        }

        /// <summary>
        /// Updates a biometric
        /// </summary>
        public async Task<UpdateBiometricResponse> UpdateBiometrics(UpdateBiometricRequest request, CancellationToken token)
        {
            if (_client is null) return new UpdateBiometricResponse();
            return await _client.UpdateBiometricAsync(request, cancellationToken: token);
        }

        /// <summary>
        /// Deletes a biometric
        /// </summary>
        public async Task<DeleteBiometricsResponse> DeleteBiometrics(DeleteBiometricsRequest request, CancellationToken token)
        {
            // Deletion likewise returns an empty response without touching the server when
            // detached.
            if (_client is null) return new DeleteBiometricsResponse();
            return await _client.DeleteBiometricAsync(request, cancellationToken: token);
        }
        
        public async Task StreamBiometricsAsync(StreamBiometricsRequest request, CancellationToken token)
        {
            await Task.Delay(1);
        }
    }
}
