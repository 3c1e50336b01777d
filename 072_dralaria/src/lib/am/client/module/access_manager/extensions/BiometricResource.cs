/*
 * Fetches a person's biometric template from the access manager through BiometricClient on first
 * read and caches the bytes for later reads, serving them raw or as Base64. The synchronous
 * accessors block on the async ones through .Result.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.lib.am.client.module.access_manager.extensions;

public class BiometricResource : IResource
{
    private readonly BiometricClient _biometricClient;
    private string _personId;

    public BiometricResource(BiometricClient biometricClient, string personId)
    {
        _biometricClient = biometricClient;
        _personId = personId;
    }

    /// <summary>
    /// An empty array means not loaded yet, so a person whose response has no biometric or an empty
    /// blob is requested again on every read.
    /// </summary>
    private byte[] _data = [];

    public Span<byte> GetBinary()
    {
        var memory = GetBinaryAsync(CancellationToken.None).Result;
        return memory.Span;
    }

    public string GetBase64()
    {
        return GetBase64Async(CancellationToken.None).Result;
    }

    public async ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token)
    {
        if (_data.Length == 0)
        {
            var request = new Ixraren.Am.GetBiometricRequest
            {
                Id = _personId
            };
            var response = await _biometricClient.GetBiometric(request, token);
            var biometric = response.Biometric;
            _data = biometric?.Blob.ToByteArray() ?? [];
        }
        return _data;
    }

    public async ValueTask<string> GetBase64Async(CancellationToken token)
    {
        var memory = await GetBinaryAsync(token);
        return Convert.ToBase64String(memory.Span);
    }
}
