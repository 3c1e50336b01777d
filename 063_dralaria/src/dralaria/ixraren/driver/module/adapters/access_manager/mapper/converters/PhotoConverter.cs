/*
 * Turns a photo descriptor into a picture identifier that keeps the descriptor's id and name and
 * wraps the blob bytes in a BinaryResource.
 */
using AutoMapper;
using Ixraren.Am;
using dralaria.ixraren.driver.module.adapters.access_manager.extensions;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.mapper.converters;

public class PhotoConverter : ITypeConverter<PhotoDescriptor, IIdentifier>
{
    public IIdentifier Convert(PhotoDescriptor source, IIdentifier destination, ResolutionContext context)
    {
        BinaryResource blob = new(source.Blob.ToByteArray());
        // The media type is fixed as image/jpeg whatever the bytes actually contain.
        Picture identificator = new("image/jpeg", blob);
        return new Identifier<Picture>(source.Id, source.Name, identificator);
    }
}
