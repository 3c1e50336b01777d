/*
 * Signs an outgoing HTTP request with an rtu-auth header. A random nonce, a UTC timestamp, the
 * method, the path with query and any body are concatenated and keyed with HMAC-SHA1 using the
 * caller's key. The nonce, timestamp and digest are then sent in the header, with the nonce and
 * digest as uppercase hex.
 */
using System.Security.Cryptography;
using System.Text;
using SimpleBase;

namespace dralaria.driver.peridect_plus.module.utils;

internal static class HttpRequestMessageExtension
{
    /// <summary>
    /// ISO-8859-1 maps each byte 0-255 to one char and back, so the nonce and body bytes survive
    /// the string round trip unchanged.
    /// </summary>
    private static Encoding _encoder => Encoding.GetEncoding("iso-8859-1");
    
    internal static void AddRtuAuth(this HttpRequestMessage request, byte[] pbkdf2Key)
    {
        byte[] nonce = randomNonce();
        // Second precision in the invariant culture, so the same text goes into both the signed
        // content and the header.
        string createdDate = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);
        string? path = request.RequestUri?.PathAndQuery;
        StringBuilder content = new StringBuilder()
            .Append(_encoder.GetString(nonce))
            .Append(createdDate)
            .Append(request.Method)
            .Append(path);
        if (request.Content != null)
        {
            // Blocks on the body read; the body bytes are mapped to chars through the same
            // encoding so they are appended byte for byte.
            content.Append(_encoder.GetString(request.Content.ReadAsByteArrayAsync().Result));
        }
        
        byte[] contentBinary = _encoder.GetBytes(content.ToString());

        byte[] hash = new byte[512];
        // The 512-byte buffer is larger than the 20-byte HMAC-SHA1 output, and only the bytes
        // actually written are kept as the digest.
        HMACSHA1.TryHashData(pbkdf2Key, contentBinary, hash, out int hashBytesWriten);
            
        Span<byte> digest = hash.AsSpan().Slice(0, hashBytesWriten);

        string rtuAuth =
            $"nonce=\"{Base16.UpperCase.Encode(nonce)}\", created=\"{createdDate}\", digest=\"{Base16.UpperCase.Encode(digest)}\"";

        request.Headers.Add("rtu-auth", rtuAuth);
    }
    
    /// <summary>
    /// Hashes four random bytes with SHA-1, giving a 20-byte nonce.
    /// </summary>
    private static byte[] randomNonce()
    {
        var random = RandomNumberGenerator.Create();
        var sha1 = SHA1.Create();

        byte[] guid = new byte[4];
        random.GetBytes(guid);

        return sha1.ComputeHash(guid);
    }
}
