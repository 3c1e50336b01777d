/*
 * Exposes three read-only values as a context: a user, a trace identifier and a culture.
 */
using System.Globalization;

namespace Brivimex.Bus.Mqtt
{
	public interface ITraceContext
	{
		string User { get; }

		string TraceID { get; }

		CultureInfo Culture { get; }
	}
}
