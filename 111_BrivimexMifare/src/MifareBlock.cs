/*
 * Wraps one 16-byte card block and splits a raw sector buffer into its three blocks, padding short
 * input with zeros through a pooled scratch array.
 */
using System;
using System.Collections.Generic;
using System.Buffers;
using System.Buffers.Binary;

namespace Brivimex.Mifare;

public class MifareBlock : FixedSizeImmutableByteArray<SizeConstraint.Exactly16>
{
    public const int SizeInBytes = 16;

    public MifareBlock()
    {
    }

    public MifareBlock(FixedSizeImmutableByteArray<SizeConstraint.Exactly16> other) : base(other)
    {
    }

    public MifareBlock(string hexValue) : base(hexValue)
    {
    }

    public MifareBlock(System.ReadOnlySpan<byte> value) : base(value)
    {
    }

    public static List<MifareBlock> ToSectorBlocks(System.ReadOnlySpan<byte> buffer)
    {
        // Short input is first copied into a zeroed buffer, so each slice below has 48 bytes to
        // read. For example, 20 bytes give a full first block, a second block with 4 data bytes
        // then zeros, and an all-zero third; empty input gives three zero blocks.
        if (buffer.Length < Constants.MifareSectorSize)
        {
            var temp = System.Buffers.ArrayPool<byte>.Shared.Rent(Constants.MifareSectorSize);
            // A rented array can be longer than requested and can hold earlier data, so its whole
            // length is cleared.
            Array.Clear(temp, 0, temp.Length);
            buffer.CopyTo(temp);
            var result = new List<MifareBlock>
                {
                    new MifareBlock(((System.ReadOnlySpan<byte>)temp)),
                    new MifareBlock(((System.ReadOnlySpan<byte>)temp).Slice(SizeInBytes)), new MifareBlock(((System.ReadOnlySpan<byte>)temp).Slice(32))
                };
            // The array goes back to the pool, cleared, only after all three blocks have been
            // built from it.
            System.Buffers.ArrayPool<byte>.Shared.Return(temp, true);
            return result;
        }
        return new List<MifareBlock>
            {
                new MifareBlock(buffer), new MifareBlock(buffer.Slice(SizeInBytes)), new MifareBlock(buffer.Slice(32))
            };
    }
}
