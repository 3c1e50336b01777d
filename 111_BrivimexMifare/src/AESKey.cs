/*
 * Holds a 16-byte key on the fixed-size byte array base. The constructors pass their input to the
 * base unchanged, and Generate produces a fresh random key.
 */
using System.Security.Cryptography;

namespace Brivimex.Mifare;

public class AESKey : FixedSizeImmutableByteArray<SizeConstraint.Exactly16>
{
    public const int SizeInBytes = 16;

    public AESKey()
    {
    }

    public AESKey(FixedSizeImmutableByteArray<SizeConstraint.Exactly16> other) : base(other)
    {
    }

    public AESKey(string hexValue) : base(hexValue)
    {
    }

    public AESKey(System.ReadOnlySpan<byte> value) : base(value)
    {
    }

        public static AESKey Generate()
        {
            using var aes = Aes.Create();
            // KeySize is in bits, so 16 bytes times 8 gives 128.
            aes.KeySize = SizeInBytes * 8;
            aes.GenerateKey();
            return new AESKey(aes.Key);
        }
}
