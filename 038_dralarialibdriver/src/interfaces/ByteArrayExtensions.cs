namespace dralaria.lib.driver.interfaces;

/// <summary>
/// Builds a byte sequence piece by piece, as a message digest is fed; a string adds its ASCII bytes.
/// </summary>
public static class ByteArrayExtensions
{
    public static byte[] AppendToByteArray(this byte[] bytes, byte[] tail) => [.. bytes, .. tail];

    public static byte[] AppendToByteArray(this string text, byte[] tail) => System.Text.Encoding.ASCII.GetBytes(text).AppendToByteArray(tail);
}
