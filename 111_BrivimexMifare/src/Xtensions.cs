/*
 * Extension shortcuts that split bytes into a sector's three blocks; every overload ends in
 * MifareBlock.ToSectorBlocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Buffers.Binary;

namespace Brivimex.Mifare;

public static class Xtensions
{
    public static List<MifareBlock> ToMifareSectorBlocks(this System.ReadOnlySpan<byte> @this) => MifareBlock.ToSectorBlocks(@this);
    public static List<MifareBlock> ToMifareSectorBlocks(this System.Span<byte> @this) => MifareBlock.ToSectorBlocks(@this);
    public static List<MifareBlock> ToMifareSectorBlocks(this byte[] @this) => MifareBlock.ToSectorBlocks(@this);

    public static List<MifareBlock> ToMifareSectorBlocks(this IBinaryProjectable @this)
    {
            // The projection's bytes from ToArray(1024) take the byte[] overload, so a result
            // shorter than 48 bytes gets zero-padded there.
            var data = @this.ToArray(1024);
            return data.ToMifareSectorBlocks();
    }
}
