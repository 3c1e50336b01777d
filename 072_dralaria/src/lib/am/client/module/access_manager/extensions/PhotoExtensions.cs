/*
 * Converts photo identifiers to and from Ixraren.Am PhotoDescriptor messages. The bytes are
 * wrapped in a Picture whose resource is either an in-memory BinaryResource built from the blob or
 * a LazyPhotoResource built from a PhotoClient and a person id.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.resources;
using dralaria.lib.am.client.module.access_manager.resources;
using Google.Protobuf;

namespace dralaria.lib.am.client.module.access_manager.extensions;

public static class PhotoExtensions
{
    public static PhotoDescriptor? CreatePhotoDescriptor(this IIdentifier identifier, string personId)
    {
        // A null identifier yields an empty descriptor. Any non-null identifier must be an
        // Identifier<Picture>, or the cast throws InvalidCastException.
        if (identifier is null) return new PhotoDescriptor();
        var id = (Identifier<Picture>)identifier;
        return new PhotoDescriptor()
        {
            Id = id.Uid,
            Name = id.Name,
            Blob = ByteString.CopyFrom(id.Id.Resource.GetBinary().ToArray()),
            PersonId = personId
        };
    }
    public static IIdentifier? CreateIdentifier(this PhotoDescriptor source)
    {
        var picture = source.CreatePicture();

        return new Identifier<Picture>()
        {
            Uid = source.Id,
            Name = source.Name,
            Id = picture
        };
    }

    /// <summary>
    /// The wrapped picture gets empty Uid and Name strings rather than null.
    /// </summary>
    internal static IIdentifier CreateIdentifier(Picture picture)
    {
        return new Identifier<Picture>()
        {
            Uid = "",
            Name = "",
            Id = picture
        };
    }

    internal static Picture CreatePicture(this PhotoDescriptor source)
    {
        return new Picture()
        {
            Resource = new BinaryResource(source.Blob.ToByteArray())
        };
    }

    /// <summary>
    /// No bytes are supplied here; the resource receives the client and the person id instead of a
    /// blob.
    /// </summary>
    internal static Picture CreateLazyPicture(PhotoClient photoClient,string personId)
    {
        return new Picture()
        {
            Resource = new LazyPhotoResource(photoClient, personId)
        };
    }
}
