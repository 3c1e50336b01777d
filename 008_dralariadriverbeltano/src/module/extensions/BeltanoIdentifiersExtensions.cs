/*
 * Converts between raw photo bytes and Picture identifiers. The bytes are wrapped in a
 * BeltanoPhoto resource, and later read back through that resource's binary accessor.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.models;

namespace dralaria.driver.beltano.module.extensions;

internal static class BeltanoIdentifiersExtensions
{
    internal static Identifier<Picture> ToPicture(this byte[] photoBytes)
    {
        var resource = new BeltanoPhoto(photoBytes);

        var picture = new Picture(string.Empty, resource);

        // The picture and the identifier carry empty strings and serial id 0; only the resource
        // holds data.
        var identifier = new Identifier<Picture>(string.Empty, serialId: 0, string.Empty, picture);

        return identifier;
    }
    
    internal static async Task<byte[]> ToBytes(this Identifier<Picture> picture, CancellationToken token)
    {
        var bytes = await picture.Id.Resource.GetBinaryAsync(token);
        
        // Copies the span into a new array.
        return bytes.Span.ToArray();
    }
}
