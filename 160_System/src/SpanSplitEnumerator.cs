/*
 * Splits a span lazily on either one element or a whole delimiter sequence, and is consumed with
 * foreach. For example, "a,,b" on ',' yields "a", "", "b". A leading delimiter yields an empty
 * first piece, a trailing one ends the sequence without an empty last piece, and an empty span or
 * empty delimiter sequence yields nothing.
 */
namespace System
{
	public ref struct SpanSplitEnumerator<T> where T : IEquatable<T>
	{
		internal SpanSplitEnumerator(ReadOnlySpan<T> span, ReadOnlySpan<T> delimiters)
		{
			Current = default;
			_span = span;
			_delimiters = delimiters;
			_delimiter = default;
			_useSingleDelimiter = false;

			_delimitersLength = _delimiters.Length;
		}

		internal SpanSplitEnumerator(ReadOnlySpan<T> span, T delimiter)
		{
			Current = default;
			_span = span;
			_delimiters = default;
			_delimiter = delimiter;
			_useSingleDelimiter = true;

			_delimitersLength = 1;
		}

		public ReadOnlySpan<T> Current { get; private set; }

		public SpanSplitEnumerator<T> GetEnumerator() => this;

		public bool MoveNext()
		{
			if (_span.IsEmpty || _delimitersLength is 0)
				return false;

			// The multi-element form finds the whole sequence, not any single element of it, and
			// then skips its full length.
			var index = _useSingleDelimiter ? _span.IndexOf(_delimiter) : _span.IndexOf(_delimiters);

			if (index is -1)
			{
				Current = _span;
				_span = ReadOnlySpan<T>.Empty;
			}
			else
			{
				Current = _span.Slice(0, index);
				_span = _span.Slice(index + _delimitersLength);
			}

			return true;
		}

		private ReadOnlySpan<T> _span;
		private readonly ReadOnlySpan<T> _delimiters;
		private readonly T _delimiter;
		private readonly bool _useSingleDelimiter;
		private readonly int _delimitersLength;
	}
}
