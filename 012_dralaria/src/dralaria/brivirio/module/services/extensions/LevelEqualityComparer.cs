/*
 * Treats LevelLink values as equal when their Id matches, and hashes only the Id.
 */
using System.Diagnostics.CodeAnalysis;

namespace dralaria.brivirio.module.services.extensions;

internal class LevelEqualityComparer : IEqualityComparer<LevelLink>
{
  public bool Equals(LevelLink x, LevelLink y) => x.Id == y.Id;

  public int GetHashCode([DisallowNull] LevelLink obj) => HashCode.Combine(obj.Id);
}
