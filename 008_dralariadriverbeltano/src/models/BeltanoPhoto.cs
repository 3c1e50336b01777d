/*
 * Wraps a photo's raw bytes as a resource readable as Base64 or binary, and can package itself as
 * a Picture.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.beltano.models;

public class BeltanoPhoto : IResource
{
    private byte[] _object;

    public BeltanoPhoto(byte[] bytes)
    {
        _object = bytes;
    }

    public string GetBase64()
    {
        return Convert.ToBase64String(_object);
    }

    public ValueTask<string> GetBase64Async(CancellationToken token)
    {
        return new ValueTask<string>(GetBase64());
    }

    /// <summary>
    /// The returned span views the stored array directly, so writes through it change this photo.
    /// </summary>
    public Span<byte> GetBinary()
    {
        return _object;
    }

    /// <summary>
    /// Completes synchronously; the token is not used.
    /// </summary>
    public ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token)
    {
        return new ValueTask<Memory<byte>>(_object);
    }

    public Identifier<Picture> ToPicture()
    {
        // The new photo shares the same byte array rather than copying it.
        var picture = new Picture(string.Empty, new BeltanoPhoto(_object));
        return new Identifier<Picture>(string.Empty, 0, string.Empty, picture);
    }
}
