/*
 * Named, typed settings that can be read with or without a fallback, changed by name, and compared
 * for equality. Set returns both the old and the new value. The generic form also exposes the
 * settings as a read-only dictionary.
 */
using System;
using System.Collections.Generic;

namespace dralaria.primitives.poco.interfaces;

public interface ISettings : IEquatable<ISettings>, IIxrarenModel
{
    public IEnumerable<string> Names { get; }

    public TResult? Get<TResult>(string propertyName);
    public TResult Get<TResult>(string propertyName, TResult defaultProperty);
    public (TResult oldOne, TResult newOne) Set<TResult>(string propertyName, TResult newOne);
    public object? Get(string propertyName);
    public Type GetSettingType(string propertyName);
    public object? this[string name] { get; }
}

public interface ISettings<T> : ISettings
{
    public IReadOnlyDictionary<string, T> Settings { get; }
}
