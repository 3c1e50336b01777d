/*
 * Converts numeric range constraints between the protobuf RangeConstraint, which stores min, max
 * and default in typed oneof fields, and the metadata RangeConstraint, which holds them as
 * objects. Going out, the oneof cases choose which fields are read. Coming in, the runtime type of
 * each object chooses the oneof field: byte, short and ushort widen to Int32, and float widens to
 * double. JsonElement values are read as the narrowest type that accepts them.
 */
using Ixraren.Am;
using AutoMapper;
using System;
using System.Linq;
using System.Text.Json;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
    public class RangeConstraintConverter : ITypeConverter<RangeConstraint, primitives.dto.meta.RangeConstraint>, ITypeConverter<primitives.dto.meta.RangeConstraint, RangeConstraint>
    {
        public primitives.dto.meta.RangeConstraint Convert(RangeConstraint source, primitives.dto.meta.RangeConstraint destination, ResolutionContext context)
        {
            (object min, object max) = (source.MinCase, source.MaxCase) switch
            {
                (RangeConstraint.MinOneofCase.MinInt, RangeConstraint.MaxOneofCase.MaxInt) => (source.MinInt, source.MaxInt),
                (RangeConstraint.MinOneofCase.MinDouble, RangeConstraint.MaxOneofCase.MaxDouble) => (source.MinDouble, source.MaxDouble),
                (RangeConstraint.MinOneofCase.MinInt64, RangeConstraint.MaxOneofCase.MaxInt64) => (source.MinInt64, source.MaxInt64),
                (RangeConstraint.MinOneofCase.MinUint64, RangeConstraint.MaxOneofCase.MaxUint64) => (source.MinUint64, source.MaxUint64),
                _ => (0, 0)
            };

            // An unset default becomes 0 rather than null.
            object defaultValue = source.DefaultCase switch
            {
                RangeConstraint.DefaultOneofCase.DefaultInt => source.DefaultInt,
                RangeConstraint.DefaultOneofCase.DefaultDouble => source.DefaultDouble,
                RangeConstraint.DefaultOneofCase.DefaultInt64 => source.DefaultInt64,
                RangeConstraint.DefaultOneofCase.DefaultUint64 => source.DefaultUint64,
                _ => 0
            };

            return new primitives.dto.meta.RangeConstraint(min, max, defaultValue);

        }

        public RangeConstraint Convert(primitives.dto.meta.RangeConstraint source, RangeConstraint destination, ResolutionContext context)
        {
            // Setting a protobuf oneof field clears its siblings, so the switches below leave at
            // most one min, one max and one default case active.
            RangeConstraint value = new();
            // A null Default, or one of an unlisted type such as string or decimal, leaves the
            // default oneof unset.
            switch (source.Default)
            {
                // System.Int32: MinValue = -2147483648, MaxValue = 2147483647
                case Byte b:
                    value.DefaultInt = b;
                    break;
                case short s:
                    value.DefaultInt = s;
                    break;
                case ushort us:
                    value.DefaultInt = us;
                    break;
                case int i:
                    value.DefaultInt = i;
                    break;

                // System.Int64: MinValue = -9223372036854775808; MaxValue = 9223372036854775807
                case long l:
                    value.DefaultInt64 = l;
                    break;

                // System.UInt64: MinValue = 0, MaxValue = 18446744073709551615
                case ulong ul:
                    value.DefaultUint64 = ul;
                    break;

                // Single: MinValue = -3.4e+38, MaxValue = 3.4e+38
                case float f:
                    value.DefaultDouble = f;
                    break;

                // Double: MinValue = -1.7976931348623157E+308, MaxValue = 1.7976931348623157E+308 
                case double db:
                    value.DefaultDouble = db;
                    break;

                // A JsonElement number goes to the narrowest field that accepts it: 7 sets
                // DefaultInt, 3000000000 sets DefaultInt64, and 2.5 sets DefaultDouble. A
                // non-number element, such as a string, sets DefaultInt to 0.
                case JsonElement jsonElement:
                    if ( jsonElement.ValueKind == JsonValueKind.Number)
                    {
                        if(jsonElement.TryGetInt32(out var intValue)) { value.DefaultInt = intValue; }
                        else if(jsonElement.TryGetInt64(out var longValue)) { value.DefaultInt64 = longValue; }
                        else if(jsonElement.TryGetUInt64(out var ulongValue)) { value.DefaultUint64 = ulongValue; }
                        else if(jsonElement.TryGetDouble(out var doubleValue)) { value.DefaultDouble = doubleValue; }
                    }
                    else
                    {
                        value.DefaultInt = 0;
                    }
                    break;
            }
            // Both bounds must share a runtime type to match a case. An int min with a long max,
            // or a null bound, matches nothing and leaves both oneofs unset.
            switch ((source.Min, source.Max))
            {
                // System.Int32: MinValue = -2147483648, MaxValue = 2147483647
                case (Byte minB, Byte maxB):
                    // Narrow integer types widen losslessly into the Int32 fields.
                    value.MinInt = minB;
                    value.MaxInt = maxB;
                    break;
                case (short minS, short maxS):
                    value.MinInt = minS;
                    value.MaxInt = maxS;
                    break;
                case (ushort minUs, ushort maxUs):
                    value.MinInt = minUs;
                    value.MaxInt = maxUs;
                    break;
                case (int minI, int maxI):
                    value.MinInt = minI;
                    value.MaxInt = maxI;
                    break;

                // System.Int64: MinValue = -9223372036854775808; MaxValue = 9223372036854775807
                case (long minL, long maxL):
                    value.MinInt64 = minL;
                    value.MaxInt64 = maxL;
                    break;

                // System.UInt64: MinValue = 0, MaxValue = 18446744073709551615
                case (ulong minUl, ulong maxUl):
                    value.MinUint64 = minUl;
                    value.MaxUint64 = maxUl;
                    break;

                // Single: MinValue = -3.4e+38, MaxValue = 3.4e+38
                case (float minF, float maxF):
                    // Widening float to double keeps each bound's exact value.
                    value.MinDouble = minF;
                    value.MaxDouble = maxF;
                    break;

                // Double: MinValue = -1.7976931348623157E+308, MaxValue = 1.7976931348623157E+308
                case (double minDb, double maxDb):
                    value.MinDouble = minDb;
                    value.MaxDouble = maxDb;
                    break;

                // Both ends must fit the same width, so min 0 with max 5000000000 fails the Int32
                // test and lands in the Int64 fields together. If either element is not a number,
                // the case does not match and nothing is set.
                case (JsonElement minEl, JsonElement maxEl) when minEl.ValueKind == JsonValueKind.Number && maxEl.ValueKind == JsonValueKind.Number:
                    // Order matters here: an integer range that fits Int32 uses the Int32 fields
                    // even though Int64 would also accept it. Bounds such as 0.5 to 1.5 fail every
                    // integer test and reach the double fields.
                    if (minEl.TryGetInt32(out var minInt) && maxEl.TryGetInt32(out var maxInt))
                    {
                        value.MinInt = minInt;
                        value.MaxInt = maxInt;
                    }
                    else if (minEl.TryGetInt64(out var minL) && maxEl.TryGetInt64(out var maxL))
                    {
                        value.MinInt64 = minL;
                        value.MaxInt64 = maxL;
                    }
                    else if (minEl.TryGetUInt64(out var minUl) && maxEl.TryGetUInt64(out var maxUl))
                    {
                        value.MinUint64 = minUl;
                        value.MaxUint64 = maxUl;
                    }
                    else if (minEl.TryGetDouble(out var minDb) && maxEl.TryGetDouble(out var maxDb))
                    {
                        value.MinDouble = minDb;
                        value.MaxDouble = maxDb;
                    }
                    break;
            }

            // Any oneof left unset reads as its None case, which the forward Convert above turns
            // into zeros.
            return value;
        }
    }
}
