using System.Collections;

namespace dralaria.lib.driver.tools;

/// <summary>
/// Read-only view over a list that the caller no longer changes.
/// </summary>
public sealed class ImmutableReadonlyBridge<T>(IList<T> items) : IReadOnlyCollection<T>
{
    public int Count => items.Count;

    public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
