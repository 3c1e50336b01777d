/*
 * Stores named parameters of type T in a concurrent dictionary and reads them back either raw or
 * converted to a requested type. Typed reads go through the indexer, which unwraps stored Param
 * objects to their Value, then through JSON, enum, IConvertible and text-parsing steps in
 * Get<TParam>. The defaulting Get overload wraps that chain and turns any failure into the
 * caller's fallback, while Set overwrites an entry and reports what was there before.
 */
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net;
using Param = dralaria.primitives.dto.meta.Param;

namespace dralaria.primitives.poco;

public class IxrarenSettings<T> : ISettings<T>
{
    protected ConcurrentDictionary<string, T> Params { get; set; }

    public Predicate<(T first, T second)> UpdateCheck { get; set; } = ps => ps.first!.Equals(ps.second);

    public Guid ModelUID { get; } = Guid.NewGuid();

    public IxrarenSettings() => Params = new ConcurrentDictionary<string, T>();

    public IxrarenSettings(IDictionary<string, T> baseParams) => Params = new ConcurrentDictionary<string, T>(baseParams);

    public IReadOnlyDictionary<string, T> Settings => Params;

    [SuppressMessage("ReSharper", "NotResolvedInText")]
    public IEnumerable<string> Names => Params.Keys;

    [SuppressMessage("ReSharper", "NotResolvedInText")]
    public object this[string name]
    {
        get
        {
            // Missing names give null; a Param is replaced by its Value, and anything else is
            // returned as stored.
            var p = this.Get(name)!;
            if (p is not Param param) return this.Get(name)!;
            return param.Value;
        }
    }

    /// <summary>
    /// Converts with the current culture, so decimal text parses differently across locales;
    /// TypeCode.Object goes to parseObject and other codes, such as DBNull, throw CoreException.
    /// </summary>
    private static object unwrapParam<TParam>(TypeCode requestedType, IConvertible wrapParam) => requestedType switch
    {
        TypeCode.Int32 => wrapParam.ToInt32(CultureInfo.CurrentCulture),
        TypeCode.String => wrapParam.ToString(CultureInfo.CurrentCulture),
        TypeCode.Int64 => wrapParam.ToInt64(CultureInfo.CurrentCulture),
        TypeCode.Boolean => wrapParam.ToBoolean(CultureInfo.CurrentCulture),
        TypeCode.DateTime => wrapParam.ToDateTime(CultureInfo.CurrentCulture),
        TypeCode.Single => wrapParam.ToSingle(CultureInfo.CurrentCulture),
        TypeCode.Double => wrapParam.ToDouble(CultureInfo.CurrentCulture),
        TypeCode.Char => wrapParam.ToChar(CultureInfo.CurrentCulture),
        TypeCode.SByte => wrapParam.ToSByte(CultureInfo.CurrentCulture),
        TypeCode.Byte => wrapParam.ToByte(CultureInfo.CurrentCulture),
        TypeCode.Int16 => wrapParam.ToInt16(CultureInfo.CurrentCulture),
        TypeCode.UInt16 => wrapParam.ToUInt16(CultureInfo.CurrentCulture),
        TypeCode.UInt32 => wrapParam.ToUInt32(CultureInfo.CurrentCulture),
        TypeCode.UInt64 => wrapParam.ToUInt64(CultureInfo.CurrentCulture),
        TypeCode.Decimal => wrapParam.ToDecimal(CultureInfo.CurrentCulture),
        TypeCode.Object => parseObject<TParam>(wrapParam),
        _ => throw new CoreException($"Converter isn't implemented for {requestedType}", CoreError.Andromeda)
    };

    /// <summary>
    /// Returns obj unchanged when it already is TRequire or no parser applies, in which case the
    /// caller's cast fails.
    /// </summary>
    private static object parseObject<TRequire>(object obj)
    {
        if (obj is TRequire param)
            return param;

        // IPAddress, IPEndPoint and Guid are parsed from the value's text, so a malformed string
        // throws FormatException.
        if (typeof(TRequire) == typeof(IPAddress))
            return IPAddress.Parse(obj.ToString() ?? throw new CoreException($"Wrong source type {typeof(TRequire)}", CoreError.Orion));

        if (typeof(TRequire) == typeof(IPEndPoint))
            return IPEndPoint.Parse(obj.ToString() ?? throw new CoreException($"Wrong source type {typeof(TRequire)}", CoreError.Orion));

        if (typeof(TRequire) == typeof(Guid))
            return Guid.Parse(obj.ToString() ?? throw new CoreException($"Wrong source type {typeof(TRequire)}", CoreError.Orion));

        return obj;
    }

    /// <summary>
    /// Typed read: a missing name gives default, a group Param is read as settings, a stored Param
    /// is unwrapped to its Value and a value of another type is converted through unwrapParam.
    /// </summary>
    public TParam? Get<TParam>(string propertyName)
    {
        // Only a Param holding a properties group, read as ISettings, builds nested settings;
        // other requests fall through and read the Param's Value.
        if (Get(propertyName) is Param { ValuePropertiesGroup: not null } group && typeof(TParam) == typeof(ISettings))
            return (TParam)group.ValuePropertiesGroup.CreateSettings();
        var value = this[propertyName] is System.Text.Json.JsonElement element ? element.ToValue() : this[propertyName];
        if (value is null) return default;
        if (value is TParam typed) return typed;
        var type = Nullable.GetUnderlyingType(typeof(TParam)) ?? typeof(TParam);
        // Case-insensitive parse of the value's text; for int? the underlying int is used, and a
        // stored number 2 becomes "2" and maps to the member with value 2.
        if (type.IsEnum) return (TParam)Enum.Parse(type, value.ToString()!, true);
        if (value is not IConvertible convertible) return (TParam)parseObject<TParam>(value);
        // Example: stored string "42" read as int gives TypeCode.Int32 and ToInt32 returns 42; a
        // Guid string read as Guid has TypeCode.Object and reaches Guid.Parse.
        return (TParam)unwrapParam<TParam>(Type.GetTypeCode(type), convertible);
    }

    /// <summary>
    /// Stores the value and returns the previous and the new one.
    /// </summary>
    public (TResult oldOne, TResult newOne) Set<TResult>(string propertyName, TResult newOne)
    {
        // The old value is read raw, before the write, and returned only if it already is TResult,
        // otherwise default.
        var old = Get(propertyName);
        // If newOne is not a T the cast throws InvalidCastException and nothing is stored.
        Params[propertyName] = (T)(object)newOne!;
        return (old is TResult oldOne ? oldOne : default!, newOne);
    }

    /// <summary>
    /// Method that tries to get param and if it fails, return defaultValue.
    /// </summary>
    /// <typeparam name="TParam">TYpe to cast param</typeparam>
    /// <param name="propertyName">Name of param</param>
    /// <param name="defaultParam">Value which returns in case of any failures</param>
    /// <returns>Needed param</returns>
    public TParam? Get<TParam>(string propertyName, TParam? defaultParam)
    {
        // Missing names return the fallback, but a name stored with null returns default(TParam)
        // from the typed Get rather than the fallback.
        if (!Params.ContainsKey(propertyName)) return defaultParam;
        try
        {
            return this.Get<TParam>(propertyName);
        }
        catch
        {
            return defaultParam;
        }
    }

    public Type? GetSettingType(string propertyName) => this[propertyName]?.GetType();

    /// <summary>
    /// Get non-strong typed param
    /// </summary>
    /// <param name="propertyName">Name of param</param>
    /// <returns>Value or null</returns>
    public object? Get(string propertyName) => Params.ContainsKey(propertyName) ? Params[propertyName] : null;

    /// <summary>
    /// return <see langword="true"/> if all params equals to another's params
    /// </summary>
    /// <param name="other"></param>
    /// <returns>Is all params equals</returns>
    public bool Equals(ISettings? other)
    {
        if (other is null) return false;
        // Only this object's keys are checked, so extra keys in other are ignored and the
        // comparison is one-directional.
        foreach (var param in Settings)
        {
            var val = other[param.Key];
            // A null value in other counts as a mismatch even when this side also holds null.
            if (val is null) return false;
            if (!val.Equals(param.Value)) return false;
        }

        return true;
    }
}
