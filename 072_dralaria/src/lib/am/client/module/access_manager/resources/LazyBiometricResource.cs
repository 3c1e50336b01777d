/*
 * Fetches a person's biometric blob from BiometricClient on first access and caches the bytes in
 * _data for later calls. The synchronous accessors block on the async ones, and the Base64 form is
 * always encoded from the cached binary.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.lib.am.client.module.access_manager.resources;

public class LazyBiometricResource: IResource
{
    private readonly BiometricClient _client;
    private string _personId;
    
    private byte[] _data = Array.Empty<byte>();
    
    public LazyBiometricResource(BiometricClient client, string personId)
    {
        _client = client;
        _personId = personId;
    }

    public Span<byte> GetBinary()
    {
        return GetBinaryAsync(CancellationToken.None).Result.Span;
    }

    public string GetBase64()
    {
        return GetBase64Async(CancellationToken.None).Result;
    }

    public async ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token)
    {
        // Length 0 also marks "not loaded yet". A person with no biometric or blob caches an empty
        // array, so each later call sends the request again.
        if (_data.Length == 0)
        {
            var request = new GetPersonBiometricRequest { PersonId = _personId };
            var response = await _client.GetPersonBiometric(request, token);
            _data = response.Biometric?.Blob?.ToByteArray() ?? Array.Empty<byte>();
        }
        
        return _data;
    }

    public async ValueTask<string> GetBase64Async(CancellationToken token)
    {
        var data = await GetBinaryAsync(token);
        return Convert.ToBase64String(data.Span);
    }
}
