/*
 * Response wrapper holding a SecureKey in Item, given directly or built from a string.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_secure_key_get")]
public class QRSecureKeyGetResponse : EntityItem<SecureKey>
{
    public QRSecureKeyGetResponse () { }

    public QRSecureKeyGetResponse (SecureKey item)
    {
        Item = item;
    }

    public QRSecureKeyGetResponse (string key)
    {
        Item = new SecureKey(key);
    }
}
