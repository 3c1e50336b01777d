/*
 * Event payload for a ReaderConfiguration change, holding Current and Old; built empty, from two
 * values, or copied from a non-null modification.
 */
using Brivimex.Event;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Events;

[Name("qr_reader_configuration_modified")]
public class QRReaderConfigurationModifiedEvent : EntityModification<ReaderConfiguration>
{
    public QRReaderConfigurationModifiedEvent () { }

    public QRReaderConfigurationModifiedEvent (ReaderConfiguration current, ReaderConfiguration old)
    {
        Current = current;
        Old = old;
    }

    public QRReaderConfigurationModifiedEvent (EntityModification<ReaderConfiguration> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
