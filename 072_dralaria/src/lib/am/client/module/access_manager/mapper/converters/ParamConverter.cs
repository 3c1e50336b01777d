/*
 * Maps parameter metadata into PropertyDescriptor messages and turns lists of property descriptors
 * back into plain key-to-value dictionaries. A parameter's Value wins over its DefaultValue: the
 * tuple switch tries every typed Value case before any DefaultValue case. The CLR type that
 * matches decides which typed field of the descriptor is filled. Constraints are mapped through
 * context.Mapper, so the registered constraint converters, such as the range converter, handle
 * that part.
 */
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
    public class ParamConverter(IStringLocalizerFactory localizerFactory) : ITypeConverter<dralaria.primitives.dto.meta.Param, PropertyDescriptor>,
	    ITypeConverter<IEnumerable<PropertyDescriptor>, IReadOnlyDictionary<string, object>>,
		ITypeConverter<IEnumerable<PropertyValueDescriptor>, IReadOnlyDictionary<string, object>>
	{
		private readonly IStringLocalizer _localizer = localizerFactory.Create(typeof(ParamConverter));

		public PropertyDescriptor Convert(dralaria.primitives.dto.meta.Param source, PropertyDescriptor destination, ResolutionContext context)
		{
			// The destination passed in is replaced by a fresh descriptor every time;
			// PropertyCategory stays null.
			destination = new PropertyDescriptor
			{
				Id = source.Id,
				Name = source.Name,
				Description = source.Description,
				Type = source.Type,
				PropertyCategory = null
			};

			// Cases are tested top to bottom. A null Value, or a Value of an unlisted type, falls
			// through to the DefaultValue cases. So Value 7 with default 3 yields 7, while a null
			// Value with default 3 yields 3.
			switch (source.Value, source.DefaultValue)
			{
				// byte/short/ushort ─► int32
				case (byte value, _):
					destination.ValueInt32 = value;
					break;
				case (short value, _):
					destination.ValueInt32 = value;
					break;
				case (ushort value, _):
					destination.ValueInt32 = value;
					break;

				// int ─► int32
				case (int value, _):
					destination.ValueInt32 = value;
					break;

				// string ─► string
				case (string value, _):
					destination.ValueString = value;
					break;

				// long ─► int64
				case (long value, _):
					destination.ValueInt64 = value;
					break;

				// ulong ─► uint64
				case (ulong value, _):
					destination.ValueUint64 = value;
					break;

				// float ─► double
				case (float value, _):
					destination.ValueDouble = value;
					break;

				// double ─► double
				case (double value, _):
					destination.ValueDouble = value;
					break;

				// bool ─► bool
				case (bool value, _):
					destination.ValueBool = value;
					break;

				// default value: byte/short/ushort ─► int32
				case (_, byte defaultValue):
					destination.ValueInt32 = defaultValue;
					break;
				case (_, short defaultValue):
					destination.ValueInt32 = defaultValue;
					break;
				case (_, ushort defaultValue):
					destination.ValueInt32 = defaultValue;
					break;

				// default value: int ─► int32
				case (_, int defaultValue):
					destination.ValueInt32 = defaultValue;
					break;

				// default value: string ─► string
				case (_, string defaultValue):
					destination.ValueString = defaultValue;
					break;

				// default value: long ─► int64
				case (_, long defaultValue):
					destination.ValueInt64 = defaultValue;
					break;

				// default value: ulong ─► uint64
				case (_, ulong defaultValue):
					destination.ValueUint64 = defaultValue;
					break;

				// default value: float ─► double
				case (_, float defaultValue):
					destination.ValueDouble = defaultValue;
					break;

				// default value: double ─► double
				case (_, double defaultValue):
					destination.ValueDouble = defaultValue;
					break;

				// default value: bool ─► bool
				case (_, bool defaultValue):
					destination.ValueBool = defaultValue;
					break;

				// System.Text.Json.JsonElement ─► proper primitive based on ValueKind
				case (_, JsonElement jsonDefault):
					// Only DefaultValue is matched as a JsonElement; a JsonElement in Value
					// matches none of the Value cases, so it reaches this branch only when
					// DefaultValue is also a JsonElement.
					switch (jsonDefault.ValueKind)
					{
						case JsonValueKind.String:
							destination.ValueString = jsonDefault.GetString();
							break;
						case JsonValueKind.Number:
							{
								// Numbers take the narrowest field that accepts them: 42 goes to
								// ValueInt32, 3000000000 fails Int32 and lands in ValueInt64, and
								// 1.5 fails the integer tests and lands in ValueDouble. A number
								// that none of these accept is written as -1 in ValueInt32.
								if (jsonDefault.TryGetInt32(out var i)) destination.ValueInt32 = i;
								else if (jsonDefault.TryGetInt64(out var l)) destination.ValueInt64 = l;
								else if (jsonDefault.TryGetUInt64(out var u)) destination.ValueUint64 = u;
								else if (jsonDefault.TryGetDouble(out var d)) destination.ValueDouble = d;
								else destination.ValueInt32 = -1;
								break;
							}
						case JsonValueKind.True:
						case JsonValueKind.False:
							destination.ValueBool = jsonDefault.GetBoolean();
							break;
						default:
							// Objects/arrays/null → empty string
							destination.ValueString = "";
							break;
					}

					break;

				// Fallback → empty string
				default:
					// Also reached when both Value and DefaultValue are null.
					destination.ValueString = "";
					break;
			}

			// An enum constraint takes precedence, and the range constraint is mapped only when
			// there is no enum constraint, so at most one is set.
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
			// Each descriptor becomes one entry keyed by Id, with its value unpacked by
			// PropertyDescriptorHelper; two descriptors with the same Id make ToDictionary throw.
			return source.ToDictionary(x => x.Id, PropertyDescriptorHelper.GetExtentedParamValue);
		}

		public IReadOnlyDictionary<string, object> Convert(IEnumerable<PropertyValueDescriptor> source, IReadOnlyDictionary<string, object> destination, ResolutionContext context)
		{
			// Same as the PropertyDescriptor overload, applied to value-only descriptors.
			return source.ToDictionary(x => x.Id, PropertyDescriptorHelper.GetExtentedParamValue);
		}
	}
}
