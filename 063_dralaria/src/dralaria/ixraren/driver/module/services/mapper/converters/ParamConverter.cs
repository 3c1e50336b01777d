/*
 * Converts parameter metadata into the `Drivers.Ixraren.V2` descriptor types, as AutoMapper type
 * converters: one parameter becomes a property descriptor, and an array of categories becomes a
 * category descriptor. For a parameter, a tuple switch picks one typed value slot from a nested
 * group, the current value or the default value. A second switch then copies at most one
 * constraint through the private `get` overloads. Those overloads widen byte, short and ushort to
 * Int32 and float to double. They read `JsonElement` numbers by trying Int32, Int64, UInt64 and
 * then double, in that order. Nested parameter groups are handled by calling `Convert`
 * recursively.
 */
using System.Text.Json;
using AutoMapper;
using dralaria.ixraren.driver.extensions;
using dralaria.primitives.dto.meta;
using Drivers.Ixraren.V2;
using Microsoft.Extensions.Localization;

using RangeConstraint = Drivers.Ixraren.V2.RangeConstraint;
using SingleReferenceConstraint = Drivers.Ixraren.V2.SingleReferenceConstraint;
using MultipleReferenceConstraint = Drivers.Ixraren.V2.MultipleReferenceConstraint;

namespace dralaria.ixraren.driver.module.services.mapper.converters;

/// <summary>
/// Implements two AutoMapper converter interfaces, so AutoMapper chooses a `Convert` overload by
/// the source type being mapped.
/// </summary>
public class ParamConverter : ITypeConverter<Param, PropertyDescriptor>,
    ITypeConverter<PropertyCategory[], PropertyCategoryDescriptor>
{
    private readonly IStringLocalizer _localizer;

    public ParamConverter(IStringLocalizerFactory localizerFactory)
    {
        _localizer = localizerFactory.Create(typeof(EventConverter));
    }

    /// <summary>
    /// Ignores the incoming destination and builds a fresh descriptor. The plain fields are copied
    /// first, then exactly one value slot is set, then at most one constraint.
    /// </summary>
    public PropertyDescriptor Convert(Param source, PropertyDescriptor destination, ResolutionContext context)
    {
        destination = new PropertyDescriptor
        {
            Id = source.Id,
            Name = source.Name,
            Readonly = source.Readonly,
            Internal = source.Internal,
            Description = source.Description,
            Type = source.Type,
            Category = source.Category
        };

        // Case order matters because the first matching case wins. A nested group beats
        // everything, and any typed `Value` beats any `DefaultValue`. So if `Value` is 5 and
        // `DefaultValue` is 9, `ValueInt32` becomes 5.
        switch ((source.DefaultValue, source.Value, source.ValuePropertiesGroup))
        {
            case (_, _, Param[] v):
                // Each child is converted by this same method, so groups can nest to any depth.
                // `AddRange` enumerates the lazy `Select` immediately.
                var descriptors = v.Select(x => Convert(x, new PropertyDescriptor(), context));
                var group = new PropertyDescriptorGroup();
                group.Properties.AddRange(descriptors);

                // A group parameter is always marked read-only, overriding the `Readonly` copied
                // from the source.
                destination.Readonly = true;
                destination.ValueProperties = group;
                break;

            // byte, short, ushort and int all fit in Int32, so they share the `ValueInt32` slot.
            case (_, byte v, _):
                destination.ValueInt32 = v;
                break;

            case (_, short v, _):
                destination.ValueInt32 = v;
                break;

            case (_, ushort v, _):
                destination.ValueInt32 = v;
                break;

            case (_, int v, _):
                destination.ValueInt32 = v;
                break;

            // A string value is replaced by the text from `TryGetSingleReferenceValue` when that
            // call succeeds; otherwise it falls through to the plain string case below.
            case (_, string v, _) when source.TryGetSingleReferenceValue(out var text):
                destination.ValueString = text;
                break;

            // A string array in `Value` is stored twice: joined with commas (for example
            // `["a","b"]` becomes `"a,b"`) and as a list.
            case (_, string[] v, _):
                destination.ValueString = string.Join(',', v);
                destination.StringListValue = new StringListValue
                {
                    Values = { v }
                };
                break;

            case (_, string v, _):
                destination.ValueString = v;
                break;

            case (_, long v, _):
                destination.ValueInt64 = v;
                break;

            case (_, ulong v, _):
                destination.ValueUint64 = v;
                break;

            case (_, float v, _):
                destination.ValueDouble = v;
                break;

            case (_, double v, _):
                destination.ValueDouble = v;
                break;

            case (_, bool v, _):
                destination.ValueBool = v;
                break;

            // These cases run only when `Value` matched none of the cases above, for example when
            // it is null.
            case (byte v, _, _):
                destination.ValueInt32 = v;
                break;

            case (short v, _, _):
                destination.ValueInt32 = v;
                break;

            case (ushort v, _, _):
                destination.ValueInt32 = v;
                break;

            case (int v, _, _):
                destination.ValueInt32 = v;
                break;

            case (string v, _, _) when source.TryGetSingleReferenceValue(out var text):
                destination.ValueString = text;
                break;

            // A default string array is used only when `TryGetMultipleReferenceValues` succeeds.
            // No later case accepts `string[]`, so on failure it reaches the final default and
            // `ValueString` becomes empty.
            case (string[] v, _, _) when source.TryGetMultipleReferenceValues(out var texts):
                destination.ValueString = string.Join(',', texts);
                destination.StringListValue = new StringListValue
                {
                    Values = { texts }
                };
                break;

            case (string v, _, _):
                destination.ValueString = v;
                break;

            case (long v, _, _):
                destination.ValueInt64 = v;
                break;

            case (ulong v, _, _):
                destination.ValueUint64 = v;
                break;

            case (float v, _, _):
                destination.ValueDouble = v;
                break;

            case (double v, _, _):
                destination.ValueDouble = v;
                break;

            case (bool v, _, _):
                destination.ValueBool = v;
                break;

            // Only a `JsonElement` in the default position is decoded here; the value is chosen by
            // its JSON kind.
            case (JsonElement json, _, _):
                switch (json.ValueKind)
                {
                    case JsonValueKind.String:
                        destination.ValueString = json.GetString();
                        break;

                    case JsonValueKind.Number:
                        // Picks the narrowest slot that holds the number. For example, 3000000000
                        // fails Int32 but passes Int64, so it lands in `ValueInt64`, and 1.5 fails
                        // every integer read and lands in `ValueDouble`. -1 is written only if no
                        // read succeeds.
                        if (json.TryGetInt32(out var i32))
                            destination.ValueInt32 = i32;
                        else if (json.TryGetInt64(out var i64))
                            destination.ValueInt64 = i64;
                        else if (json.TryGetUInt64(out var u64))
                            destination.ValueUint64 = u64;
                        else if (json.TryGetDouble(out var d64))
                            destination.ValueDouble = d64;
                        else
                            destination.ValueInt32 = -1;

                        break;

                    case JsonValueKind.True:
                    case JsonValueKind.False:
                        destination.ValueBool = json.GetBoolean();
                        break;

                    default:
                        destination.ValueString = "";
                        break;
                }

                break;

            // An unmatched value, including a null value with a null default, yields an empty
            // string rather than leaving every value slot unset.
            default:
                destination.ValueString = "";
                break;
        }

        // The constraints are exclusive: an enum constraint wins, and otherwise range, single
        // reference and multiple reference are checked in that order, with only the first present
        // one copied.
        switch (source.EnumConstraint)
        {
            case { } x:
                destination.EnumConstraint = get(x);
                break;

            case null when source.RangeConstraint is var x && x.HasValue:
                destination.RangeConstraint = get(x.Value);
                break;

            case null when source.SingleReference is var x && x.HasValue:
                destination.SingleReference = get(x.Value);
                break;

            case null when source.MultipleReference is var x && x.HasValue:
                destination.MultipleReferences = get(x.Value);
                break;
        }

        return destination;
    }

    /// <summary>
    /// Builds one category entry per source item, in source order.
    /// </summary>
    public PropertyCategoryDescriptor Convert(PropertyCategory[] source, PropertyCategoryDescriptor destination,
        ResolutionContext context)
    {
        // A null or empty array returns the destination passed in unchanged, which may itself be
        // null.
        if (source == null || source.Length == 0) return destination;

        destination = new PropertyCategoryDescriptor();
        foreach (var x in source)
        {
            var attributes = new List<RepositoryMetaInformation.Types.Attribute>();
            // `nameof(x.Collapse)` lowercased gives the attribute name `"collapse"`. Only true is
            // recorded; a false `Collapse` adds no attribute.
            if (x.Collapse)
                attributes.Add(new RepositoryMetaInformation.Types.Attribute
                {
                    Name = $"{nameof(x.Collapse)}".ToLower(),
                    Value = "true"
                });

            var desc = new PropertyCategoryDescriptor.Types.Category
            {
                Name = x.Name
            };

            // Meta information is created only when there is at least one attribute, so categories
            // without attributes leave it unset.
            if (attributes.Count > 0)
            {
                desc.RepositoryMetaInformation = new RepositoryMetaInformation();
                desc.RepositoryMetaInformation.Attributes.Add(attributes);
            }

            destination.Categories.Add(desc);
        }

        return destination;
    }

    /// <summary>
    /// Translates a range constraint. The default value and the min/max pair are handled
    /// separately, each choosing the slot that matches its runtime type.
    /// </summary>
    private static RangeConstraint get(primitives.dto.meta.RangeConstraint constraint)
    {
        var c = new RangeConstraint();

        // A default of any other type, such as a string or null, leaves every default slot unset.
        switch (constraint.Default)
        {
            case byte v: c.DefaultInt = v; break;
            case short v: c.DefaultInt = v; break;
            case ushort v: c.DefaultInt = v; break;
            case int v: c.DefaultInt = v; break;
            case long v: c.DefaultInt64 = v; break;
            case ulong v: c.DefaultUint64 = v; break;
            case float v: c.DefaultDouble = v; break;
            case double v: c.DefaultDouble = v; break;
            case JsonElement v:
                switch (v.ValueKind)
                {
                    case JsonValueKind.Number:
                        if (v.TryGetInt32(out var i32))
                            c.DefaultInt = i32;
                        else if (v.TryGetInt64(out var i64))
                            c.DefaultInt64 = i64;
                        else if (v.TryGetUInt64(out var u64))
                            c.DefaultUint64 = u64;
                        else if (v.TryGetDouble(out var d64)) c.DefaultDouble = d64;

                        break;

                    // A non-numeric JSON default, such as a JSON string, becomes an Int32 default
                    // of 0.
                    default:
                        c.DefaultInt = 0;
                        break;
                }

                break;
        }

        // Min and max must have the same runtime type. A mixed pair such as int and long matches
        // no case and leaves both bounds unset.
        switch (constraint.Min, constraint.Max)
        {
            case (byte v1, byte v2): c.MinInt = v1; c.MaxInt = v2; break;
            case (short v1, short v2): c.MinInt = v1; c.MaxInt = v2; break;
            case (ushort v1, ushort v2): c.MinInt = v1; c.MaxInt = v2; break;
            case (int v1, int v2): c.MinInt = v1; c.MaxInt = v2; break;
            case (long v1, long v2): c.MinInt64 = v1; c.MaxInt64 = v2; break;
            case (ulong v1, ulong v2): c.MinUint64 = v1; c.MaxUint64 = v2; break;
            case (float v1, float v2): c.MinDouble = v1; c.MaxDouble = v2; break;
            case (double v1, double v2): c.MinDouble = v1; c.MaxDouble = v2; break;
            // JSON bounds are tried from narrowest to widest, and both must succeed at the same
            // width. For example, min 0 and max 5000000000 fail the Int32 case (the max does not
            // fit) and succeed as Int64.
            case (JsonElement v1, JsonElement v2) when v1.TryGetInt32(out var x) && v2.TryGetInt32(out var y):
                c.MinInt = x;
                c.MaxInt = y;
                break;
            case (JsonElement v1, JsonElement v2) when v1.TryGetInt64(out var x) && v2.TryGetInt64(out var y):
                c.MinInt64 = x;
                c.MaxInt64 = y;
                break;
            case (JsonElement v1, JsonElement v2) when v1.TryGetUInt64(out var x) && v2.TryGetUInt64(out var y):
                c.MinUint64 = x;
                c.MaxUint64 = y;
                break;
            case (JsonElement v1, JsonElement v2) when v1.TryGetDouble(out var x) && v2.TryGetDouble(out var y):
                c.MinDouble = x;
                c.MaxDouble = y;
                break;
        }

        return c;
    }

    /// <summary>
    /// Converts an enum constraint: its default by runtime type, then every item, keeping item
    /// order.
    /// </summary>
    private static EnumerationConstraints get(primitives.dto.meta.EnumerationConstraint constraint)
    {
        var c = new EnumerationConstraints();

        switch (constraint.Default)
        {
            case byte v: c.DefaultInt32 = v; break;
            case short v: c.DefaultInt32 = v; break;
            case ushort v: c.DefaultInt32 = v; break;
            case int v: c.DefaultInt32 = v; break;
            case string v: c.DefaultString = v; break;
            case long v: c.DefaultInt64 = v; break;
            case ulong v: c.DefaultUint64 = v; break;
            case float v: c.DefaultDouble = v; break;
            case double v: c.DefaultDouble = v; break;
            case bool v: c.DefaultBool = v; break;
            case JsonElement v:
                fillJsonValue(v, ref c);
                break;
        }

        // Each item goes through the `EnumerationItem` overload of `get`.
        foreach (var x in constraint.Items) c.Items.Add(get(x));

        return c;
    }

    /// <summary>
    /// Converts one enum item, copying its name and placing the value in the slot for its runtime
    /// type. A null or unlisted type leaves every value slot unset.
    /// </summary>
    private static EnumerationConstraintsItem get(primitives.dto.meta.EnumerationItem x)
    {
        var c = new EnumerationConstraintsItem
        {
            Name = x.Name
        };

        switch (x.Value)
        {
            case string v: c.ValueString = v; break;
            case byte v: c.ValueInt32 = v; break;
            case short v: c.ValueInt32 = v; break;
            case ushort v: c.ValueInt32 = v; break;
            case int v: c.ValueInt32 = v; break;
            case float v: c.ValueDouble = v; break;
            case double v: c.ValueDouble = v; break;
            case long v: c.ValueInt64 = v; break;
            case ulong v: c.ValueUint64 = v; break;
            case bool v: c.ValueBool = v; break;
            case JsonElement v:
                fillJsonValue(v, ref c);
                break;
        }

        return c;
    }

    /// <summary>
    /// Both criteria lists are appended to the one `CriteriaTypes` list, plain types first, then
    /// internal types. Each entry is told apart by which field is set.
    /// </summary>
    private static SingleReferenceConstraint get(primitives.dto.meta.SingleReferenceConstraint x)
    {
        var c = new SingleReferenceConstraint
        {
            ScopeInternalType = x.ScopeInternalType
        };

        // Same layout as the single-reference conversion, built on the multiple-reference types.
        var types = x.Types.Select(p => new SingleReferenceConstraint.Types.Type { CriteriaType = p });
        c.CriteriaTypes.AddRange(types);

        var internalTypes = x.InternalTypes.Select(q => new SingleReferenceConstraint.Types.Type
        {
            CriteriaInternalType = q
        });
        c.CriteriaTypes.AddRange(internalTypes);

        return c;
    }

    private static MultipleReferenceConstraint get(primitives.dto.meta.MultipleReferenceConstraint x)
    {
        var c = new MultipleReferenceConstraint
        {
            ScopeInternalType = x.ScopeInternalType
        };

        var types = x.Types.Select(p => new MultipleReferenceConstraint.Types.Type { CriteriaType = p });
        c.CriteriaTypes.AddRange(types);

        var internalTypes = x.InternalTypes.Select(q => new MultipleReferenceConstraint.Types.Type
        {
            CriteriaInternalType = q
        });
        c.CriteriaTypes.AddRange(internalTypes);

        return c;
    }

    /// <summary>
    /// Sets the enum default from JSON by kind, using the same number order as elsewhere: Int32,
    /// Int64, UInt64, then double.
    /// </summary>
    private static void fillJsonValue(JsonElement el, ref EnumerationConstraints enConst)
    {
        switch (el.ValueKind)
        {
            // Every kind other than number and boolean goes through `GetString`. A JSON null gives
            // an empty string, while an array or object makes `GetString` throw
            // `InvalidOperationException`.
            default:
                enConst.DefaultString = el.GetString() ?? "";
                break;

            case JsonValueKind.Number:
                if (el.TryGetInt32(out var i32))
                    enConst.DefaultInt32 = i32;
                else if (el.TryGetInt64(out var i64))
                    enConst.DefaultInt64 = i64;
                else if (el.TryGetUInt64(out var u64))
                    enConst.DefaultUint64 = u64;
                else if (el.TryGetDouble(out var d64)) enConst.DefaultDouble = d64;

                break;

            case JsonValueKind.True:
            case JsonValueKind.False:
                enConst.DefaultBool = el.GetBoolean();
                break;
        }
    }

    /// <summary>
    /// Same JSON decoding as the overload above, but writing the item's value slots instead of the
    /// default slots.
    /// </summary>
    private static void fillJsonValue(JsonElement el, ref EnumerationConstraintsItem enConst)
    {
        switch (el.ValueKind)
        {
            default:
                enConst.ValueString = el.GetString() ?? "";
                break;

            case JsonValueKind.Number:
                if (el.TryGetInt32(out var i32))
                    enConst.ValueInt32 = i32;
                else if (el.TryGetInt64(out var i64))
                    enConst.ValueInt64 = i64;
                else if (el.TryGetUInt64(out var u64))
                    enConst.ValueUint64 = u64;
                else if (el.TryGetDouble(out var d64)) enConst.ValueDouble = d64;

                break;

            case JsonValueKind.True:
            case JsonValueKind.False:
                enConst.ValueBool = el.GetBoolean();
                break;
        }
    }
}
