/*
 * A paging cursor: each NextOffset call returns the next window of at most count items until the
 * offset reaches total. For example, count 50 and total 120 give (0,50), (50,50), (100,20), then
 * false. It is a mutable struct, so copies advance independently and it must be kept in a writable
 * variable.
 */
using System.Text;

namespace dralaria.driver.suprema.module.api.client;

public struct ListRequest(
  int count,
  int total,
  int initialOffset = 0)
  : IEquatable<ListRequest>
{
  private readonly int _total = total;
  private readonly int _count = count;
  private int _offset = initialOffset;

  /// <summary>
  /// Once exhausted it returns false and echoes the current offset and the configured count. A
  /// count of 0 returns true with count 0 and never advances.
  /// </summary>
  public bool NextOffset(out int offset, out int count)
  {
    if (_offset >= _total)
    {
      offset = _offset;
      count = _count;
      return false;
    }

    count = Math.Min(_count, Math.Abs(_total - _offset));
    offset = _offset;
    _offset += count;

    return true;
  }

  /// <summary>
  /// Prints "ListRequest { }", because PrintMembers writes no members.
  /// </summary>
  public override readonly string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder();
    stringBuilder.Append("ListRequest");
    stringBuilder.Append(" { ");
    if (PrintMembers(stringBuilder))
    {
      stringBuilder.Append(' ');
    }
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }

  private readonly bool PrintMembers(StringBuilder builder)
  {
    return false;
  }

  public static bool operator !=(ListRequest left, ListRequest right)
  {
    return !(left == right);
  }

  public static bool operator ==(ListRequest left, ListRequest right)
  {
    return left.Equals(right);
  }

  /// <summary>
  /// The hash and equality both include the current offset, so advancing a request changes both.
  /// </summary>
  public override readonly int GetHashCode()
  {
    return (((EqualityComparer<int>.Default.GetHashCode(_total) * -1521134295) + EqualityComparer<int>.Default.GetHashCode(_count)) * -1521134295) + EqualityComparer<int>.Default.GetHashCode(_offset);
  }

  public override readonly bool Equals(object? obj)
  {
    return obj is ListRequest && Equals((ListRequest)obj);
  }

  public readonly bool Equals(ListRequest other)
  {
    return EqualityComparer<int>.Default.Equals(_total, other._total) && EqualityComparer<int>.Default.Equals(_count, other._count) && EqualityComparer<int>.Default.Equals(_offset, other._offset);
  }
}
