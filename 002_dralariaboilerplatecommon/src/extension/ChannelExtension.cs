/*
 * Throws away every item the reader has buffered right now, without waiting for later writes.
 */
using System.Threading.Channels;

namespace dralaria.boilerplate.common.extension;

public static class ChannelExtension
{
	public static void Flush<T>(this ChannelReader<T> reader)
	{
		while (reader.TryRead(out var _)) {}
	}
}
