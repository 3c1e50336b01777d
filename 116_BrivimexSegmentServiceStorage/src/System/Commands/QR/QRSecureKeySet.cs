/*
 * Request and response pair for setting the QR SecureKey under one Name; both accept plain strings
 * as well as SecureKey values.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_secure_key_set")]
public class QRSecureKeySetArguments : EntityItem<SecureKey>
{
    public QRSecureKeySetArguments () { }

    public QRSecureKeySetArguments (SecureKey item)
    {
        Item = item;
    }

    public QRSecureKeySetArguments (string key)
    {
        Item = new SecureKey(key);
    }
}

[Name("qr_secure_key_set")]
public class QRSecureKeySetResponse : EntityModification<SecureKey>
{
    public QRSecureKeySetResponse () { }

    public QRSecureKeySetResponse (SecureKey current, SecureKey old)
    {
        Current = current;
        Old = old;
    }

    public QRSecureKeySetResponse (EntityModification<SecureKey> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }

    /// <summary>
    /// Wraps each string in a new SecureKey, one call per value, so Current and Old always get
    /// distinct instances.
    /// </summary>
    public QRSecureKeySetResponse (string current, string old)
    {
        Current = new SecureKey(current);
        Old     = new SecureKey(old);
    }
}
