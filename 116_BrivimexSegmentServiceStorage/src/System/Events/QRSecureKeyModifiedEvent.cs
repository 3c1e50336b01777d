/*
 * Event payload for a SecureKey change with Current and Old, mirroring the set response's
 * constructors.
 */
using Brivimex.Event;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Events;

[Name("qr_secure_key_modified")]
public class QRSecureKeyModifiedEvent : EntityModification<SecureKey>
{
    public QRSecureKeyModifiedEvent () { }

    public QRSecureKeyModifiedEvent (SecureKey current, SecureKey old)
    {
        Current = current;
        Old = old;
    }

    public QRSecureKeyModifiedEvent (EntityModification<SecureKey> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }

    /// <summary>
    /// Wraps each string in a new SecureKey, creating separate instances for Current and Old.
    /// </summary>
    public QRSecureKeyModifiedEvent (string current, string old)
    {
        Current = new SecureKey(current);
        Old     = new SecureKey(old);
    }
}
