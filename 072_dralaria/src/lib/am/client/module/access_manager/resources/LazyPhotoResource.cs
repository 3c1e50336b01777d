/*
 * Loads a person's photo through PhotoClient the first time its bytes are requested and keeps them
 * in _data. The synchronous GetBinary and GetBase64 wait on their async versions, and Base64 is
 * encoded from the cached bytes.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.lib.am.client.module.access_manager.resources;

public class LazyPhotoResource: IResource
{
    private readonly PhotoClient _photoClient;
    private string _personId;
    
    private byte[] _data = Array.Empty<byte>();

    public LazyPhotoResource(PhotoClient photoClient, string personId)
    {
        _photoClient = photoClient;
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
        // An empty array means "not loaded yet". When the response has no Photo, an empty result
        // is cached and the next call asks the service again.
        if (_data.Length == 0)
        {
            var request = new PersonAttachmentRequest { Id = _personId };
            var photo = await _photoClient.GetPersonPhoto(request, token);
            _data = photo.Photo?.Blob.ToByteArray() ?? Array.Empty<byte>();
        }
        
        // The returned Memory shares the cached array, so writes through it change what later
        // calls return.
        return _data;
    }

    public async ValueTask<string> GetBase64Async(CancellationToken token)
    {
        var data = await GetBinaryAsync(token);
        return Convert.ToBase64String(data.Span);
    }
}
