/*
 * Holds a message as a string-keyed parameter bag in the inherited Params, plus the source type,
 * source id and action. The constructor parses name<value> pairs with a regular expression.
 * GetParam renders any stored value as invariant text, and the typed getters parse that text,
 * falling back to 0, false, Guid.Empty or DateTime.MinValue. ToString writes the header fields and
 * the parameters back out in the same pair form.
 */
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace DRAREREX.Misc;

/// <summary>
/// A run module's message: the source object (type and id), the action and named parameters. The
/// adapter hands it to the host as an event and keeps it as a unit's settings. Parameters are read
/// as text ("1"/"0" for flags); a parameter string has the form name&lt;value&gt;,name2&lt;value2&gt;.
/// </summary>
public class Msg : IxrarenSettings<object>, IEvent, IEnumerable<KeyValuePair<string, object>>
{
    public enum ParamDescriptionMsg { objid, objtype, objname, enabled, param0 }

    /// <summary>
    /// A name is any run without &lt; or a comma, and the value is the shortest text up to a &gt;
    /// that is followed by a comma or the end, so "a&lt;1&gt;,b&lt;x&gt;y&gt;" gives a = 1 and b =
    /// x&gt;y. Singleline lets values span lines.
    /// </summary>
    static readonly Regex _param = new(@"(?<name>[^<,]+)<(?<value>.*?)>(?=,|$)", RegexOptions.Singleline);

    public string SourceType { get; set; }
    public string SourceId { get; set; }
    public string Action { get; set; }
    /// <summary>The unit's uid and internal type.</summary>
    public (string, string) SourceObject { get; set; } = (string.Empty, string.Empty);
    public string UnitName { get; set; } = string.Empty;
    public string FriendlyName { get; set; } = string.Empty;
    public EventType Type { get; set; }
    public IEventFlags EventFlags { get; }
    /// <summary>
    /// Both times default to the local clock at construction; only WasOccurred can be reset.
    /// </summary>
    public DateTime WasOccurred { get; set; } = DateTime.Now;
    public DateTime WasCreated { get; } = DateTime.Now;

    public string Uid => SourceObject.Item1;
    public string InternalType => SourceObject.Item2;
    public string Id => Action;
    public string Description
    {
        // The description is kept as the param0 parameter, so it also shows in the parameter list
        // and in ToString.
        get => GetParam(nameof(ParamDescriptionMsg.param0));
        set => SetParam(nameof(ParamDescriptionMsg.param0), value);
    }
    ISettings IMessage.Settings => this;

    public Msg(string parameters) : this(string.Empty, string.Empty, string.Empty, parameters) { }

    public Msg(string sourceType, string sourceId, string action, string parameters = "", IEventFlags? eventFlags = null)
    {
        SourceType = sourceType;
        SourceId = sourceId;
        Action = action;
        EventFlags = eventFlags ?? new EventFlags();
        // A null parameter string counts as empty, and a repeated name keeps its last value.
        foreach (Match m in _param.Matches(parameters ?? string.Empty))
            SetParam(m.Groups["name"].Value, m.Groups["value"].Value);
    }

    public string GetParam(string name) => this[name] switch
    {
        null => string.Empty,
        bool b => b ? "1" : "0",
        var value => Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty
    };

    public void SetParam(string name, object? value) => Params[name] = value ?? string.Empty;
    public void SetParamInt(string name, int value) => SetParam(name, value);
    public bool ContainsParam(string name) => Params.ContainsKey(name);
    public bool IsExists(string name) => ContainsParam(name);
    public void RemoveParam(string name) => Params.TryRemove(name, out _);

    /// <summary>
    /// Missing or non-numeric text reads as 0.
    /// </summary>
    public int GetParamAsInt32(string name) =>
        int.TryParse(GetParam(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0;
    /// <summary>
    /// The cast keeps the low byte, so 300 reads as 44.
    /// </summary>
    public byte GetParamAsByte(string name) => (byte)GetParamAsInt32(name);
    /// <summary>
    /// Only "1" or "true" in any case count as true; "yes", "0" and a missing value all read as
    /// false.
    /// </summary>
    public bool GetParamAsBool(string name) => GetParam(name) is "1" || GetParam(name).Equals("true", StringComparison.OrdinalIgnoreCase);
    public Guid GetParamAsGuid(string name) => Guid.TryParse(GetParam(name), out var value) ? value : Guid.Empty;
    /// <summary>
    /// Parsed with the invariant culture; text that does not parse reads as DateTime.MinValue.
    /// </summary>
    public DateTime GetParamAsDate(string name) =>
        DateTime.TryParse(GetParam(name), CultureInfo.InvariantCulture, DateTimeStyles.None, out var value) ? value : DateTime.MinValue;
    public T GetParamAs<T>(string name, Func<string, T> convert) => convert(GetParam(name));

    /// <summary>Writes the date (dd-MM-yy) and the time (HH:mm:ss) under the two names.</summary>
    public void SetParamAsDateTime(DateTime value, string dateName, string timeName)
    {
        SetParam(dateName, value.ToString("dd-MM-yy", CultureInfo.InvariantCulture));
        SetParam(timeName, value.ToString("HH:mm:ss", CultureInfo.InvariantCulture));
    }

    /// <summary>Element count of the list stored under name.0, name.1 and so on.</summary>
    public int GetCount(string name) => GetParamAsInt32($"{name}.count");
    public void SetCount(string name, int count) => SetParam($"{name}.count", count);

    public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => Params.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public override string ToString() =>
        $"{SourceType}|{SourceId}|{Action}|{string.Join(",", Params.Select(p => $"{p.Key}<{GetParam(p.Key)}>"))}";
}
