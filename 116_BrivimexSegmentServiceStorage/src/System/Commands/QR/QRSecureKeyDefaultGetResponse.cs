/*
 * Response wrapper for the default key get command, holding a SecureKey passed in or built from a
 * string.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_secure_key_default_get")]
public class QRSecureKeyDefaultGetResponse : EntityItem<SecureKey>
{
    public QRSecureKeyDefaultGetResponse () { }

    public QRSecureKeyDefaultGetResponse (SecureKey item)
    {
        Item = item;
    }

    public QRSecureKeyDefaultGetResponse (string key)
    {
        Item = new SecureKey(key);
    }
}
