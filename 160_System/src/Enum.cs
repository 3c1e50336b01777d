/*
 * Reflects once over the public static fields of enum T to build a list of per-member metadata,
 * then derives lazy lookup tables from it keyed by name, serialization name, enum value and
 * numeric value. Parsing checks the serialization-name table before the plain-name table.
 * Value-to-text methods look up an exact member first; for flags enums they split an unmatched
 * value into single bits and join each bit's text with ", ". Numeric conversion goes through
 * FromValueInternal and TryFromValueInternal, which skip the member lookup entirely for flags
 * enums. Every cache uses a PublicationOnly lazy, so a race on first access may build a table
 * twice, but only one result is kept.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using static System.Diagnostics.Xtensions;

namespace System
{
    /// <summary>
    /// Each closed type such as Enum&lt;MyEnum&gt; gets its own copy of every static field below,
    /// so caches are never shared between enum types.
    /// </summary>
    public static class Enum<T> where T : Enum
    {
        #region Reflection Cache

        /// <summary>
        /// True when T carries FlagsAttribute; this switches the text getters to bit splitting and
        /// the numeric converters to accept any value.
        /// </summary>
        private static readonly Lazy<bool> _isFlags = new Lazy<bool>(() => typeof(T).GetCustomAttributes<FlagsAttribute>().Any(), LazyThreadSafetyMode.PublicationOnly);
        public static bool IsFlags => _isFlags.Value;

        /// <summary>
        /// A snapshot of one enum member. The shown code always uses it with TEnum equal to T.
        /// </summary>
        public class EnumItem<TEnum>
        {
            public FieldInfo Field;
            public TEnum Value;
            public long UnderlyingValue;
            public string StringValue;
            public string SerializationStringValue;
            public string Title;
            public string Description;
            public string DisplayName;
            public TitleLocalizedAttribute TitleLocalized;
            public DescriptionLocalizedAttribute DescriptionLocalized;
        }

        /// <summary>
        /// An enum's public static fields are exactly its members, so this yields one item per
        /// declared name, aliases included.
        /// </summary>
        private static List<EnumItem<T>> InitializeReflectionCache() => typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static).Select(field =>
        {
            // The raw constant is the boxed underlying integer, which unboxes directly as T.
            var value = (T)field.GetRawConstantValue();

            return new EnumItem<T>
            {
                Field = field,
                Value = value,
                UnderlyingValue = ((IConvertible)value).ToInt64(null),
                StringValue = value.ToString(),
                SerializationStringValue = field.GetCustomAttribute<global::System.Runtime.Serialization.EnumMemberAttribute>()?.Value ?? value.ToString(),
                Title = field.GetCustomAttribute<TitleAttribute>()?.Title ?? field.Name,
                Description = field.GetCustomAttribute<DescriptionAttribute>()?.Description,
                DisplayName = field.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName,
                TitleLocalized = field.GetCustomAttribute<TitleLocalizedAttribute>(),
                DescriptionLocalized = field.GetCustomAttribute<DescriptionLocalizedAttribute>(),
            };
        }).ToList();

        private static readonly Lazy<List<EnumItem<T>>> _reflectionCache = new Lazy<List<EnumItem<T>>>(InitializeReflectionCache, LazyThreadSafetyMode.PublicationOnly);
        /// <summary>
        /// Returns a new list on every call, so callers cannot reorder or shrink the cache, but the
        /// EnumItem objects themselves are shared.
        /// </summary>
        public static List<EnumItem<T>> Metadata => _reflectionCache.Value.ToList();

        #endregion

        #region Parse

        /// <summary>
        /// Items with equal keys are collapsed first because ToDictionary throws on a duplicate
        /// key. The dictionary uses the default case-sensitive string comparer.
        /// </summary>
        private static readonly Lazy<Dictionary<string, EnumItem<T>>> _lookupByStringValue = new Lazy<Dictionary<string, EnumItem<T>>>(() => _reflectionCache.Value.DistinctBy((lhs, rhs) => lhs.StringValue == rhs.StringValue).ToDictionary(x => x.StringValue), LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<Dictionary<string, EnumItem<T>>> _lookupBySerializationStringValue = new Lazy<Dictionary<string, EnumItem<T>>>(() => _reflectionCache.Value.DistinctBy((lhs, rhs) => lhs.SerializationStringValue == rhs.SerializationStringValue).ToDictionary(x => x.SerializationStringValue), LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Matches exactly, serialization names before member names. For [EnumMember(Value = "a")]
        /// Alpha, both "a" and "Alpha" give Alpha. Numeric strings and comma-joined flag lists do
        /// not match, and a null argument makes Dictionary.TryGetValue throw instead of returning
        /// false.
        /// </summary>
        public static bool TryParse(string stringValue, out T value)
        {
            if (_lookupBySerializationStringValue.Value.TryGetValue(stringValue, out var serialMeta))
            {
                value = serialMeta.Value;
                return true;
            }

            if (_lookupByStringValue.Value.TryGetValue(stringValue, out var meta))
            {
                value = meta.Value;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Same lookup order as TryParse, but it validates the input first and throws
        /// ArgumentException when neither table matches.
        /// </summary>
        public static T Parse(string stringValue)
        {
            stringValue.CheckIsNotNullOrWhitespace();

            if (_lookupBySerializationStringValue.Value.TryGetValue(stringValue, out var serialMeta))
            {
                return serialMeta.Value;
            }

            if (_lookupByStringValue.Value.TryGetValue(stringValue, out var meta))
            {
                return meta.Value;
            }

            throw new ArgumentException($"{typeof(T)} cannot be parsed from `{stringValue}`");
        }

        public static bool IsDefined(string stringValue) => TryParse(stringValue, out _);

        #endregion

        #region Get Info from Value

        /// <summary>
        /// Built from the unfiltered cache, so aliased values appear once per name.
        /// </summary>
        private static readonly Lazy<List<T>> _values = new Lazy<List<T>>(() => _reflectionCache.Value.Select(x => x.Value).ToList(), LazyThreadSafetyMode.PublicationOnly);
        public static IReadOnlyList<T> Values => _values.Value;

        private static Exception ValueNotInLookup(T value) => new ArgumentException($"value {GetValueConvertable(value)} not in lookup", nameof(value));

        /// <summary>
        /// Keyed by T with default enum equality; a flags combination that is not itself a declared
        /// member is absent here.
        /// </summary>
        private static readonly Lazy<Dictionary<T, EnumItem<T>>> _lookupByItem = new Lazy<Dictionary<T, EnumItem<T>>>(() => _reflectionCache.Value.DistinctBy((lhs, rhs) => lhs.Value.Equals(rhs.Value)).ToDictionary(x => x.Value), LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<Dictionary<long, EnumItem<T>>> _lookupByValue = new Lazy<Dictionary<long, EnumItem<T>>>(() => _reflectionCache.Value.DistinctBy((lhs, rhs) => lhs.UnderlyingValue == rhs.UnderlyingValue).ToDictionary(x => x.UnderlyingValue), LazyThreadSafetyMode.PublicationOnly);
        /// <summary>
        /// Throws for any value that is not a declared member, including flag combinations.
        /// </summary>
        private static EnumItem<T> GetEnumItem(T value) => _lookupByItem.Value.TryGetValue(value, out var item) ? item : throw ValueNotInLookup(value);

        /// <summary>
        /// Unlike the text getters, this never throws; an undeclared value falls back to its raw
        /// numeric conversion.
        /// </summary>
        public static long GetUnderlyingValue(T value) => _lookupByItem.Value.TryGetValue(value, out var item) ? item.UnderlyingValue : GetValueConvertable(value);

        /// <summary>
        /// Example for Read = 1, Write = 2 and flags value 3: the exact lookup misses, and
        /// UnfoldFlags gives [1, 2], so the result is "Read, Write". An undeclared flags value 0
        /// unfolds to nothing and yields "". A set bit with no member throws through GetEnumItem.
        /// </summary>
        public static string GetStringValue(T value)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
            {
                if (IsFlags)
                    return string.Join(", ", UnfoldFlags(value).Select(x => GetEnumItem(x).StringValue));
                throw ValueNotInLookup(value);
            }

            return item.StringValue;
        }

        /// <summary>
        /// DisplayName is null when the attribute is absent. string.Join turns null parts into
        /// empty strings, but a single member returns null as is.
        /// </summary>
        public static string GetDisplayName(T value)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
            {
                if (IsFlags)
                    return string.Join(", ", UnfoldFlags(value).Select(x => GetEnumItem(x).DisplayName));
                throw ValueNotInLookup(value);
            }

            return item.DisplayName;
        }

        public static string GetSerializationStringValue(T value)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
            {
                if (IsFlags)
                    return string.Join(", ", UnfoldFlags(value).Select(x => GetEnumItem(x).SerializationStringValue));
                throw ValueNotInLookup(value);
            }

            return item.SerializationStringValue;
        }

        /// <summary>
        /// Nulls are replaced explicitly in the joined form; a single member without the attribute
        /// still returns null.
        /// </summary>
        public static string GetDescription(T value)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
            {
                if (IsFlags)
                    return string.Join(", ", UnfoldFlags(value).Select(x => GetEnumItem(x).Description ?? string.Empty));
                throw ValueNotInLookup(value);
            }

            return item.Description;
        }

        /// <summary>
        /// Has no flags fallback, so combinations throw. Without TitleLocalized it returns
        /// StringValue; with it, a non-blank ResourceKey selects the key-based lookup, otherwise
        /// the field name is used as the key.
        /// </summary>
        public static string GetTitleLocalized(T value, CultureInfo culture = null)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            var titleAttribute = item.TitleLocalized;

            if (titleAttribute.IsNull())
                return item.StringValue;

            return titleAttribute.ResourceKey.IsNotNullOrWhitespace() ? titleAttribute.ValueGet(culture) : titleAttribute.ValueGet(item.Field.Name, culture);
        }

        /// <summary>
        /// The fallback here is Title (TitleAttribute or field name), not the StringValue that
        /// GetTitleLocalized uses. The string result relies on a conversion to LocalizedString.
        /// </summary>
        public static LocalizedString TitleAvailableCulturesGet(T value)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            var titleAttribute = item.TitleLocalized;

            if (titleAttribute.IsNotNull())
                return titleAttribute.ResourceKey.IsNotNullOrWhitespace() ? titleAttribute.AvailableCulturesValueGet() : titleAttribute.AvailableCulturesValueGet(item.Field.Name);

            return item.Title;
        }

        /// <summary>
        /// A null culture yields the all-cultures title, otherwise the single-culture string. The
        /// called methods repeat the member lookup and throw for the same values.
        /// </summary>
        public static NameLocalizedTitle NameLocalizedTitleGet(T value, CultureInfo culture = null)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            return new NameLocalizedTitle
            {
                Name = item.SerializationStringValue,
                Title = culture.IsNull() ? TitleAvailableCulturesGet(value) : GetTitleLocalized(value, culture)
            };
        }

        /// <summary>
        /// Returns "" rather than null when the attribute is absent, unlike GetDescription.
        /// </summary>
        public static string GetDescriptionLocalized(T value, CultureInfo culture = null)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            var descriptionAttribute = item.DescriptionLocalized;

            if (descriptionAttribute.IsNull())
                return string.Empty;

            return descriptionAttribute.ResourceKey.IsNotNullOrWhitespace() ? descriptionAttribute.ValueGet(culture) : descriptionAttribute.ValueGet(item.Field.Name, culture);
        }

        #endregion

        #region From Value

        /// <summary>
        /// For flags, Enum.Parse of a decimal string accepts any number, so 5 becomes (T)5 even if
        /// no member has the bit 4. Non-flags values must match a declared member or
        /// ArgumentException is thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] private static T FromValueInternal(long   value) => IsFlags ? (T)Enum.Parse(typeof(T), value.ToString(), true) : _lookupByValue.Value.TryGetValue(value, out var item) ? item.Value : throw new ArgumentException($"{typeof(T)} does not define item with value == {value}");
        /// <summary>
        /// For flags enums this always succeeds; only non-flags values can return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] private static bool TryFromValueInternal(long value, out T enumValue)
        {
            enumValue = default;

            if (IsFlags)
            {
                enumValue = (T)Enum.ToObject(typeof(T), value);
            }
            else
            {
                if (!_lookupByValue.Value.TryGetValue(value, out var item))
                    return false;

                enumValue = item.Value;
            }

            return true;
        }

        /// <summary>
        /// Convert.ToInt64 turns null into 0, and throws for unconvertible objects or values
        /// outside the long range.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T    FromValue(object value) => FromValueInternal(Convert.ToInt64(value));
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(object value, out T enumValue) => TryFromValueInternal(Convert.ToInt64(value), out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(ulong  value) => FromValueInternal(value.ToLong());
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(ulong value, out T enumValue) => TryFromValueInternal(value.ToLong(), out enumValue);

        /// <summary>
        /// The uint, ushort, sbyte, int, byte and short FromValue overloads rely on implicit
        /// widening to long.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(uint  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(uint value, out T enumValue) => TryFromValueInternal(value.ToLong(), out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(ushort  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(ushort value, out T enumValue) => TryFromValueInternal(value.ToLong(), out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(sbyte  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(sbyte value, out T enumValue) => TryFromValueInternal(value.ToLong(), out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(long  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(long value, out T enumValue) => TryFromValueInternal(value, out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(int  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(int value, out T enumValue) => TryFromValueInternal(value, out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(byte  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(byte value, out T enumValue) => TryFromValueInternal(value, out enumValue);

        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static T FromValue(short  value) => FromValueInternal(value);
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static bool TryFromValue(short value, out T enumValue) => TryFromValueInternal(value, out enumValue);

        #endregion

        #region Flags

        /// <summary>
        /// A ulong-based value is reinterpreted bit for bit, so 1UL &lt;&lt; 63 becomes
        /// long.MinValue in an unchecked context instead of overflowing in Convert.ToInt64.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public static long GetValueConvertable(T value) => value.GetTypeCode() == TypeCode.UInt64 ? (long)(ulong)(object)value : Convert.ToInt64(value);

        /// <summary>
        /// ORs all numeric values starting from 0, so {1, 4} gives (T)5 and an empty sequence gives
        /// (T)0.
        /// </summary>
        public static T FoldFlags(IEnumerable<T> values)
        {
            var enumValue = values.Select(GetValueConvertable).Aggregate((long)0, (aggregated, current) => aggregated |= current);
            return (T)Enum.ToObject(typeof(T), enumValue);
        }

        /// <summary>
        /// Tests bits 0 through 62 in ascending order and returns each set bit as its own T,
        /// whether or not a member defines it. For example, 6 gives [2, 4], and 0 gives an empty
        /// list.
        /// </summary>
        public static global::System.Collections.Generic.List<T> UnfoldFlags(T value)
        {
            var type      = typeof(T);
            long enumValue = GetValueConvertable(value);

            return (from bit                    
                in Enumerable.Range(0, 63)
                where
                (enumValue & (1L << bit)) != 0
                    select (T)Enum.ToObject(type, 1L << bit)).ToList();
        }

        /// <summary>
        /// Lazy iterator: nothing runs until it is enumerated. For flags, each item expands to one
        /// string per set bit, so an item of 0 contributes nothing.
        /// </summary>
        public static IEnumerable<string> UnfoldToStrings(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                if (IsFlags)
                {
                    foreach (var enumValue in UnfoldFlags(item))
                        yield return enumValue.ToSerializationString();
                }
                else
                    yield return item.ToSerializationString();
            }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Attributes are read from the FieldInfo on each call rather than taken from the cache.
        /// Non-member values, including flag combinations, throw.
        /// </summary>
        public static TAttribute GetAttribute<TAttribute>(T value) where TAttribute : Attribute
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            return item.Field.GetCustomAttribute<TAttribute>();
        }

        public static IEnumerable<TAttribute> GetAttributes<TAttribute>(T value) where TAttribute : Attribute
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            return item.Field.GetCustomAttributes<TAttribute>();
        }

        public static Attribute GetAttribute(T value, Type attributeType)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            return item.Field.GetCustomAttribute(attributeType);
        }

        public static IEnumerable<Attribute> GetAttributes(T value, Type attributeType)
        {
            if (!_lookupByItem.Value.TryGetValue(value, out var item))
                throw ValueNotInLookup(value);

            return item.Field.GetCustomAttributes(attributeType);
        }

        #endregion
    }
}
