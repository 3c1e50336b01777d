/*
 * Turns a photo descriptor from the access manager into a picture identifier. The blob is copied
 * into memory at once and is always labelled with the IdentifierConsts.JPEG format, whatever the
 * bytes hold.
 */
using dralaria.boilerplate.data.model;
using AutoMapper;
using dralaria.lib.am.client.module.access_manager.consts;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters;

using Binaries = dralaria.boilerplate.data.resources.BinaryResource;

public class PhotoConverter : ITypeConverter<Ixraren.Am.PhotoDescriptor, IIdentifier>
{
    public IIdentifier Convert(Ixraren.Am.PhotoDescriptor source, IIdentifier destination, ResolutionContext context)
    {
        var binary = new Binaries(source.Blob.ToByteArray());
        var picture = new Picture(IdentifierConsts.JPEG, binary);

        return new Identifier<Picture>(
            source.Id,
            source.SerialId,
            source.Name,
            picture
        );
    }
}
