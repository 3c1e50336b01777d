/*
 * Maps Identifier<T> models, which wrap a credential payload, to and from several descriptor
 * kinds. The runtime payload type or the descriptor's numeric type code picks the target, and
 * extension helpers build the result. Access levels go through context.Mapper and additional
 * params through PropertyDescriptorHelper.
 */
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
		public PinCodeDescriptor? Convert(IIdentifier source, PinCodeDescriptor destination, ResolutionContext context)
		{
			// An identifier not carrying a Pin maps to null rather than throwing.
			if (source is not Identifier<Pin> pin) return null;

		    return pin.CreatePinIdentifierDescriptor();
		}

	    public IIdentifier? Convert(PinCodeDescriptor source, IIdentifier destination, ResolutionContext context)
	    {
	        // A pin built from a PinCodeDescriptor is neither blocked nor anti-passback and has no
	        // access levels or params; only id, serial id, name and code come from the descriptor.
	        return new Identifier<Pin>(source.Id, source.SerialId, source.Name, false, false,
		        [], [], new Dictionary<string, object>(), new Pin(source.Code));
	    }
		public PhotoDescriptor? Convert(IIdentifier source, PhotoDescriptor destination, ResolutionContext context)
		{
			// As with pins, any identifier not carrying a Picture maps to null.
			if (source is not Identifier<Picture> pic) return null;

			return pic.CreatePhotoIdentifierDescriptor("");
		}

		public IdentifierDescriptor Convert(IIdentifier source, IdentifierDescriptor destination, ResolutionContext context)
		{
			// Levels and params are mapped before the switch, so they are computed even when the
			// payload type leads to the empty descriptor.
			var levels = source.AccessLevels.Select(l => context.Mapper.Map<AccessLevelDescriptor>(l)).ToArray();
			var inheritedLevels = source.InheritAccessLevels.Select(l => context.Mapper.Map<AccessLevelDescriptor>(l)).ToArray();
			var properties = source.AdditionalParams.Select(kvp => PropertyDescriptorHelper.GetAdditionalParamFromDescriptor(kvp.Key, kvp.Value)).ToArray();

			// Only Wiegand, SmartCard and TouchMemory payloads get a filled descriptor; any other
			// payload, including Pin and Picture, yields an empty IdentifierDescriptor without the
			// mapped levels.
			return source switch
			{
				Identifier<Wiegand> w => w.CreateWiegandIdentifierDescriptor(levels, inheritedLevels, properties),
				Identifier<SmartCard> s => s.CreateSmartCardIdentifierDescriptor(levels, inheritedLevels, properties),
				Identifier<TouchMemory> t => t.CreateTouchMemoryIdentifierDescriptor(levels, inheritedLevels, properties),
				_ => new IdentifierDescriptor()
			};
		}

		/// <summary>
		/// The identifier type picks the card format that the code is parsed into; an unknown type
		/// keeps the code as it is.
		/// </summary>
		public IIdentifier Convert(IdentifierDescriptor source, IIdentifier destination, ResolutionContext context)
		{
			// A missing Identifier gives an empty code and type 0, which then goes through the
			// same switch as any other value.
			var code = source.Identifier?.Code ?? string.Empty;
			return (IdentifierType)(source.Identifier?.Type ?? 0) switch
			{
				IdentifierType.Wiegand26 => create(code.ParseWiegand26()),
				IdentifierType.Wiegand32 => create(code.ParseWiegand32()),
				IdentifierType.Mifare4 => create(code.ParseMifare4()),
				IdentifierType.Mifare7 => create(code.ParseMifare7()),
				IdentifierType.Mifare8 => create(code.ParseMifare8()),
				IdentifierType.TouchMemory => create(new TouchMemory(code)),
				IdentifierType.Pin => create(new Pin(code)),
				_ => create(new Unknown(code))
			};

			// Local generic factory that captures source and context, so each switch arm supplies
			// only the parsed payload. Null Blocked or AntiPassBack wrappers read as false, and
			// duplicate extended param Ids make ToDictionary throw.
			IIdentifier create<T>(T id) => new Identifier<T>(source.Id, source.SerialId, source.Name,
				source.Blocked?.BoolValue_ ?? false, source.AntiPassBack?.BoolValue_ ?? false,
				source.AccessLevels.Select(l => context.Mapper.Map<Level>(l)).ToArray(),
				source.InheritedAccessLevels.Select(l => context.Mapper.Map<Level>(l)).ToArray(),
				source.ExtendedParams.ToDictionary(p => p.Id, PropertyDescriptorHelper.GetExtentedParamValue), id);
		}

		/// <summary>
		/// Photo and biometric descriptors build their identifiers through their own
		/// CreateIdentifier extensions.
		/// </summary>
		public IIdentifier? Convert(PhotoDescriptor source, IIdentifier destination, ResolutionContext context) => source.CreateIdentifier();
		public IIdentifier? Convert(BiometricDescriptor source, IIdentifier destination, ResolutionContext context) => source.CreateIdentifier();

	}
}
