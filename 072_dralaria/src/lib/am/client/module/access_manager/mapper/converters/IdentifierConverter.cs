using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.lib.am.client.module.access_manager.extensions;
using System;
using System.Collections.Generic;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
	public partial class IdentifierConverter : ITypeConverter<IIdentifier, IdentifierDescriptor>,
		ITypeConverter<IdentifierDescriptor, IIdentifier>,
		ITypeConverter<IIdentifier, PinCodeDescriptor>,
		ITypeConverter<PinCodeDescriptor, IIdentifier>,
		ITypeConverter<IIdentifier, PhotoDescriptor>,
		ITypeConverter<PhotoDescriptor, IIdentifier>,
		ITypeConverter<BiometricDescriptor, IIdentifier>
	{
		/// <summary>
		/// Returns null for any identifier that is not a PIN, so callers must expect no descriptor
		/// for other kinds.
		/// </summary>
		public PinCodeDescriptor? Convert(IIdentifier source, PinCodeDescriptor destination, ResolutionContext context)
		{
			if (source is not Identifier<Pin> pin) return null;

		    return pin.CreatePinIdentifierDescriptor();
		}

	    public IIdentifier? Convert(PinCodeDescriptor source, IIdentifier destination, ResolutionContext context)
	    {
	        // A PIN rebuilt from its descriptor carries only id, serial id, name and code; both
	        // flags are false, and the lists and the parameter dictionary start empty.
	        return new Identifier<Pin>(source.Id, source.SerialId, source.Name, false, false,
		        [], [], new Dictionary<string, object>(), new Pin(source.Code));
	    }
		public PhotoDescriptor? Convert(IIdentifier source, PhotoDescriptor destination, ResolutionContext context)
		{
			if (source is not Identifier<Picture> pic) return null;

			// Passes an empty string to the photo descriptor builder in every case.
			return pic.CreatePhotoIdentifierDescriptor("");
		}

		public IIdentifier? Convert(PhotoDescriptor source, IIdentifier destination, ResolutionContext context) => source.CreateIdentifier();
		public IIdentifier? Convert(BiometricDescriptor source, IIdentifier destination, ResolutionContext context) => source.CreateIdentifier();

	}
}
