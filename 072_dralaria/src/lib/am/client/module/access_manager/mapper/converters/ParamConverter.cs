using Ixraren.Am;
using AutoMapper;
using Grpc.Core;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using dralaria.lib.am.client.module.access_manager.extensions;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
    /// <summary>
    /// Builds property descriptors for the remote call and flattens descriptor lists into
    /// id-to-value dictionaries.
    /// </summary>
    public class ParamConverter(IStringLocalizerFactory localizerFactory) : ITypeConverter<dralaria.primitives.dto.meta.Param, PropertyDescriptor>,
	    ITypeConverter<IEnumerable<PropertyDescriptor>, IReadOnlyDictionary<string, object>>,
		ITypeConverter<IEnumerable<PropertyValueDescriptor>, IReadOnlyDictionary<string, object>>
	{
		private readonly IStringLocalizer _localizer = localizerFactory.Create(typeof(ParamConverter));

		public PropertyDescriptor Convert(dralaria.primitives.dto.meta.Param source, PropertyDescriptor destination, ResolutionContext context)
		{
			destination = new PropertyDescriptor
			{
				Id = source.Id,
				Name = source.Name,
				Description = source.Description,
				Type = source.Type,
				PropertyCategory = null
			};

			// Cases are tried in order, so any non-null Value of a listed type wins over
			// DefaultValue. The default is used only when Value is null or of an unlisted type,
			// including a JsonElement Value.
			switch (source.Value, source.DefaultValue)
			{
				// byte/short/ushort ─► int32
				case (byte iu, _):
					// Small integer types widen into ValueInt32 because the message has no
					// narrower field.
					destination.ValueInt32 = iu;
					break;
				case (short iu, _):
					destination.ValueInt32 = iu;
					break;
				case (ushort iu, _):
					destination.ValueInt32 = iu;
					break;

				// int ─► int32
				case (int iu, _):
					destination.ValueInt32 = iu;
					break;

				// string ─► string
				case (string iu, _):
					destination.ValueString = iu;
					break;

				// long ─► int64
				case (long iu, _):
					destination.ValueInt64 = iu;
					break;

				// ulong ─► uint64
				case (ulong iu, _):
					destination.ValueUint64 = iu;
					break;

				// float ─► double
				case (float iu, _):
					destination.ValueDouble = iu;
					break;

				// double ─► double
				case (double iu, _):
					destination.ValueDouble = iu;
					break;

				// bool ─► bool
				case (bool iu, _):
					destination.ValueBool = iu;
					break;

				// default value: byte/short/ushort ─► int32
				case (_, byte av):
					destination.ValueInt32 = av;
					break;
				case (_, short av):
					destination.ValueInt32 = av;
					break;
				case (_, ushort av):
					destination.ValueInt32 = av;
					break;

				// default value: int ─► int32
				case (_, int av):
					destination.ValueInt32 = av;
					break;

				// default value: string ─► string
				case (_, string av):
					destination.ValueString = av;
					break;

				// default value: long ─► int64
				case (_, long av):
					destination.ValueInt64 = av;
					break;

				// default value: ulong ─► uint64
				case (_, ulong av):
					destination.ValueUint64 = av;
					break;

				// default value: float ─► double
				case (_, float av):
					destination.ValueDouble = av;
					break;

				// default value: double ─► double
				case (_, double av):
					destination.ValueDouble = av;
					break;

				// default value: bool ─► bool
				case (_, bool av):
					destination.ValueBool = av;
					break;

				// System.Text.Json.JsonElement ─► proper primitive based on ValueKind
				case (_, JsonElement advae):
					switch (advae.ValueKind)
					{
						case JsonValueKind.String:
							destination.ValueString = advae.GetString();
							break;
						case JsonValueKind.Number:
							{
								// Numbers are tried from narrowest to widest. The final -1 is
								// reached only when even TryGetDouble fails.
								if (advae.TryGetInt32(out var i)) destination.ValueInt32 = i;
								else if (advae.TryGetInt64(out var l)) destination.ValueInt64 = l;
								else if (advae.TryGetUInt64(out var u)) destination.ValueUint64 = u;
								else if (advae.TryGetDouble(out var d)) destination.ValueDouble = d;
								else destination.ValueInt32 = -1;
								break;
							}
						case JsonValueKind.True:
						case JsonValueKind.False:
							destination.ValueBool = advae.GetBoolean();
							break;
						default:
							// Objects/arrays/null → empty string
							destination.ValueString = "";
							break;
					}

					break;

				// Fallback → empty string
				default:
					destination.ValueString = "";
					break;
			}

			// An enum constraint takes precedence; a range constraint is mapped only when no enum
			// constraint is present.
			if (source.EnumConstraint != null)
			{
				destination.EnumConstraint = context.Mapper.Map<EnumerationConstraints>(source.EnumConstraint);
			}
			else if (source.RangeConstraint != null)
			{
				destination.RangeConstraint = context.Mapper.Map<RangeConstraint>(source.RangeConstraint);
			}

			return destination;
		}

		public IReadOnlyDictionary<string, object> Convert(IEnumerable<PropertyDescriptor> source, IReadOnlyDictionary<string, object> destination, ResolutionContext context)
		{
			// ToDictionary throws on a repeated Id, so ids must be unique within the input.
			return source.ToDictionary(x => x.Id, PropertyDescriptorHelper.GetExtentedParamValue);
		}

		public IReadOnlyDictionary<string, object> Convert(IEnumerable<PropertyValueDescriptor> source, IReadOnlyDictionary<string, object> destination, ResolutionContext context)
		{
			return source.ToDictionary(x => x.Id, PropertyDescriptorHelper.GetExtentedParamValue);
		}
	}
}
