using System.Collections.Generic;
using Newtonsoft.Json;
using System.Json.Serialization;
using System.Linq;
using System;
using System.Globalization;

namespace Brivimex
{
  /// <summary>
  /// Serialization goes through the custom converter, so Json attributes on members here have no
  /// effect.
  /// </summary>
  [JsonConverter(typeof(LocalizedCategoriesSetJsonConverter))]
  public class LocalizedCategoriesSet
    : IReadOnlyDictionary<string, LocalizedString>,
      IEquatable<LocalizedCategoriesSet>,
      ICloneable
  {
    /// <summary>
    /// Each access returns a new builder, so chained calls on separate reads do not share items.
    /// </summary>
    public static LocalizedCategoriesSetBuilder Builder => new LocalizedCategoriesSetBuilder();

    private readonly Dictionary<string, LocalizedString> _values = new Dictionary<string, LocalizedString>();

    public LocalizedCategoriesSet() { }
    /// <summary>
    /// Later entries with the same name overwrite earlier ones, so the last duplicate wins. Titles
    /// are cloned so the set does not share them with the caller.
    /// </summary>
    public LocalizedCategoriesSet(IEnumerable<NameLocalizedTitle> values) {
      foreach(var pair in values)
        _values[pair.Name] = pair.Title?.Clone();
    }

    /// <inherit-doc />
    public LocalizedString this[string key] => _values[key];
    /// <inherit-doc />
    public bool TryGetValue(string key, out LocalizedString value) => _values.TryGetValue(key, out value);
    /// <inherit-doc />
    public IEnumerable<string> Keys => _values.Keys;
    /// <inherit-doc />
    public IEnumerable<LocalizedString> Values => _values.Values;
    /// <inherit-doc />
    public int Count => _values.Count;
    /// <inherit-doc />
    public bool ContainsKey(string key) => _values.ContainsKey(key);
    /// <inherit-doc />
    public IEnumerator<KeyValuePair<string, LocalizedString>> GetEnumerator()
      => _values.GetEnumerator();

    /// <summary>
    /// Non-generic enumeration forwards to the typed enumerator, so both walk the same dictionary.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

    #region IEquatable<LocalizedCategoriesSet> impl

    /// <inherit-doc />
    public bool Equals(LocalizedCategoriesSet other)
    {
      // A null argument is never equal; identical references short-circuit before the deep
      // dictionary compare.
      if(other.IsNull()) return false;
      else if(ReferenceEquals(this, other)) return true;
      else return _values.EqualsDeep(other._values);
    }

    /// <inherit-doc />
    public override bool Equals(object obj) => (obj is LocalizedCategoriesSet x) && Equals(x);

    /// <inherit-doc />
    public override int GetHashCode() => HashCodeStable.Builder
                                                       .With(_values);

    #endregion IEquatable<LocalizedCategoriesSet> impl

    #region ICloneable<LocalizedCategoriesSet> impl

    /// <inherit-doc />
    public LocalizedCategoriesSet Clone() => new LocalizedCategoriesSet(ToNameLocalizedTitleList());
    /// <summary>
    /// Explicit interface form so callers of ICloneable get the typed deep copy.
    /// </summary>
    object ICloneable.Clone() => Clone();

    #endregion ICloneable<LocalizedCategoriesSet> impl

    #region Equality operators

    /// <summary>
    /// Two nulls are equal; a null left side with a non-null right is not; otherwise Equals
    /// decides, which handles a null right side.
    /// </summary>
    public static bool operator == (LocalizedCategoriesSet lhs, LocalizedCategoriesSet rhs)
    {
      if(lhs.IsNull() && rhs.IsNull()) return true;
      else if(lhs.IsNull() && rhs.IsNotNull()) return false;
      else return lhs.Equals(rhs);
    }

    /// <summary>
    /// Mirrors the == operator case for case so the two always disagree.
    /// </summary>
    public static bool operator != (LocalizedCategoriesSet lhs, LocalizedCategoriesSet rhs)
    {
      if(lhs.IsNull() && rhs.IsNull()) return false;
      else if(lhs.IsNull() && rhs.IsNotNull()) return true;
      else return lhs.Equals(rhs).IsFalse();
    }

    #endregion Equality operators

    /// <summary>
    /// Titles are cloned, so editing the returned list leaves this set unchanged.
    /// </summary>
    public List<NameLocalizedTitle> ToNameLocalizedTitleList() => _values.Select(
      pair => new NameLocalizedTitle{ Name = pair.Key, Title = pair.Value?.Clone() }
    ).ToList();

    /// <summary>
    /// Each title is reduced to its value for the given culture, then cast back, so the result
    /// holds single-culture titles under the same names.
    /// </summary>
    public LocalizedCategoriesSet OfCulture(CultureInfo culture)
    {
      var items = _values.Select(
        pair => new NameLocalizedTitle{ Name = pair.Key, Title = (LocalizedString)pair.Value?.GetValue(culture) }
      ).ToList();
      return new LocalizedCategoriesSet(items);
    }

    /// <summary>
    /// All values must be present; an empty argument list returns true.
    /// </summary>
    public bool Contains<TEnum>(params TEnum[] values)
      where TEnum : Enum
    {
      foreach(var value in values)
      {
        if(ContainsKey(value.ToSerializationString()).IsFalse()) return false;
      }
      return true;
    }

    /// <summary>A builder for a <see cref="LocalizedCategoriesSet"/> instances.</summary>
    public class LocalizedCategoriesSetBuilder
    {
      /// <summary>
      /// Items keep insertion order until Build, where a later duplicate name replaces an earlier
      /// one.
      /// </summary>
      private readonly List<NameLocalizedTitle> _items = new List<NameLocalizedTitle>();

      /// <summary>Implicit conversion operator to built <see cref="LocalizedCategoriesSet"/>.</summary>
      public static implicit operator LocalizedCategoriesSet(LocalizedCategoriesSetBuilder builder) => builder.Build();

      /// <summary>Builds the new instance of <see cref="LocalizedCategoriesSet"/>.</summary>
      /// <returns>A new instance of <see cref="LocalizedCategoriesSet"/>.</returns>
      public LocalizedCategoriesSet Build() => new LocalizedCategoriesSet(_items);

      /// <summary>Adds a new <see cref="NameLocalizedTitle"/> to the set to build.</summary>
      /// <param name="value">The <see cref="NameLocalizedTitle"/> to add.</param>
      /// <returns>The builder itself.</returns>
      public LocalizedCategoriesSetBuilder With(NameLocalizedTitle value)
      {
        _items.Add(value);
        return this;
      }

      /// <summary>Adds a new <see cref="NameLocalizedTitle"/> to the set to build.</summary>
      /// <param name="name">The category name.</param>
      /// <param name="title">The category title.</param>
      /// <returns>The builder itself.</returns>
      public LocalizedCategoriesSetBuilder With(string name, LocalizedString title)
        => With(new NameLocalizedTitle { Name = name, Title = title });

      /// <summary>Adds a new <see cref="NameLocalizedTitle"/> to the set to build.</summary>
      /// <param name="nameTitle">The category name and title..</param>
      /// <returns>The builder itself.</returns>
      public LocalizedCategoriesSetBuilder With(string nameTitle)
        => With(new NameLocalizedTitle { Name = nameTitle, Title = nameTitle });

      /// <summary>Adds a new <see cref="NameLocalizedTitle"/> to the set to build.</summary>
      /// <param name="values">The <see cref="Enum"/>entries to add.</param>
      /// <returns>The builder itself.</returns>
      public LocalizedCategoriesSetBuilder With<TEnum>(params TEnum[] values)
        where TEnum : Enum
      {
        // Each enum value contributes the name and localized title it provides.
        foreach(var value in values)
          _items.Add(value.NameLocalizedTitleGet());
        return this;
      }

      /// <summary>Adds a new <see cref="NameLocalizedTitle"/> to the set to build.</summary>
      /// <param name="other">The <see cref="NameLocalizedTitle"/>s to copy entries from.</param>
      /// <returns>The builder itself.</returns>
      public LocalizedCategoriesSetBuilder With(LocalizedCategoriesSet other)
      {
        // The copied list already holds cloned titles, so the source set is not shared.
        foreach(var value in other.ToNameLocalizedTitleList())
          _items.Add(value);
        return this;
      }
    }
  }
}
