/*
 * Holds an entity's block, guest and antipassback flags and its validity dates, and keeps a
 * dictionary keyed by property name that records which of these were set. The five-argument
 * constructor and every setter write both the field and its dictionary entry. GetCurrentValues
 * returns that dictionary as an immutable snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace dralaria.boilerplate.data.model;

public record struct Properties
{
    private bool _isBlocked;
    private bool _isGuest;
    private bool _antipassback;
    private DateTime? _begin;
    private DateTime? _expired;

    /// <summary>
    /// Copies of this struct share this dictionary until a setter runs: a setter writes a new one,
    /// so it changes what GetCurrentValues returns for its own copy alone.
    /// </summary>
    private IDictionary<string, object> _values;

    public bool IsBlocked
    {
        get => _isBlocked;
        // The assignment inside the initializer sets the field and the entry in one expression,
        // and the copy keeps earlier keys, so setting IsGuest after the five-argument constructor
        // still leaves five keys.
        set => _values = new Dictionary<string, object>(_values) { ["IsBlocked"] = _isBlocked = value };
    }

    public bool IsGuest
    {
        get => _isGuest;
        set => _values = new Dictionary<string, object>(_values) { ["IsGuest"] = _isGuest = value };
    }

    public bool Antipassback
    {
        get => _antipassback;
        set => _values = new Dictionary<string, object>(_values) { ["Antipassback"] = _antipassback = value };
    }

    public DateTime? Begin
    {
        get => _begin;
        set => _values = new Dictionary<string, object>(_values) { ["Begin"] = _begin = value };
    }

    public DateTime? Expired
    {
        get => _expired;
        set => _values = new Dictionary<string, object>(_values) { ["Expired"] = _expired = value };
    }

    /// <summary>
    /// After the parameterless constructor this is empty until a setter runs.
    /// </summary>
    public IReadOnlyDictionary<string, object> GetCurrentValues()
        => _values.ToImmutableDictionary();

    /// <summary>
    /// Dictionaries are compared by key set only, so two instances with equal fields that differ
    /// only in stored values are equal.
    /// </summary>
    public bool Equals(Properties other)
        => _isBlocked == other._isBlocked && _isGuest == other._isGuest && _antipassback == other._antipassback
           && _begin == other._begin && _expired == other._expired
           && (_values is null ? other._values is null : other._values is not null && _values.Keys.ToHashSet().SetEquals(other._values.Keys));

    /// <summary>
    /// Uses the fields alone, which equal instances always share.
    /// </summary>
    public override int GetHashCode()
        => HashCode.Combine(_isBlocked, _isGuest, _antipassback, _begin, _expired);

    /// <summary>
    /// Starts with an empty dictionary, so no property counts as set yet.
    /// </summary>
    public Properties()
    {
        _values = new Dictionary<string, object>();
        _isBlocked = false;
        _isGuest = false;
        _antipassback = false;
        _begin = null;
        _expired = null;
    }
    
    public Properties(bool isBlocked, bool isGuest, bool antipassback, DateTime? begin, DateTime? expired)
    {
        _values = new Dictionary<string, object>();
        _values["IsBlocked"] = _isBlocked = isBlocked;
        _values["IsGuest"] = _isGuest = isGuest;
        _values["Antipassback"] = _antipassback = antipassback;
        _values["Begin"] = _begin = begin;
        _values["Expired"] = _expired = expired;
    }
}
