/*
 * Factory that infers TValue from the argument when building a NameValuePair.
 */
namespace System
{
	public static class NameValuePair
    {
		public static NameValuePair<TValue> Create<TValue>(string name, TValue value) => new NameValuePair<TValue>
        {
			Name = name, Value = value
        };
	}
}
