/*
 * Holds a six-byte key as a fixed-size byte array; the empty, copy, string and span constructors
 * all hand their input to the base unchanged.
 */
using System;

namespace Brivimex.Mifare;

public class MifareClassicKey : FixedSizeImmutableByteArray<SizeConstraint.Exactly6>
{
    public const int SizeInBytes = 6;

    public MifareClassicKey()
    { }

    public MifareClassicKey(FixedSizeImmutableByteArray<SizeConstraint.Exactly6> other) : base(other)
    {
    }

    public MifareClassicKey(string hexValue) : base(hexValue)
    {
    }

    public MifareClassicKey(System.ReadOnlySpan<byte> value) : base(value)
    {
    }
}
