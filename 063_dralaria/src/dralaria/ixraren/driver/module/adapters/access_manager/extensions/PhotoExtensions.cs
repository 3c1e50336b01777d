/*
 * Builds a photo descriptor from a picture identifier by copying its binary resource into the blob
 * and tagging the result with the person id.
 */
using Ixraren.Am;
using dralaria.boilerplate.data.model;
using Google.Protobuf;

namespace dralaria.ixraren.driver.module.adapters.access_manager.extensions;

static class PhotoExtensions
{
    internal static PhotoDescriptor CreatePhotoDescriptor(this IIdentifier identifier, string personId)
    {
        if (identifier is null)
        {
            return new();
        }

        // A null identifier yields an empty descriptor, but any non-picture identifier makes this
        // cast throw InvalidCastException.
        Identifier<Picture> picture = (Identifier<Picture>)identifier;

        return new()
        {
            Id = picture.Uid,
            Name = picture.Name,
            Blob = ByteString.CopyFrom(picture.Id.Resource.GetBinary().ToArray()),
            PersonId = personId,
        };
    }
}
