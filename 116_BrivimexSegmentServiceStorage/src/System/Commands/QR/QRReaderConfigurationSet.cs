/*
 * Request and response pair for setting ReaderConfiguration under one Name: the arguments carry
 * the new value in Item, and the response carries Current and Old.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_reader_configuration_set")]
public class QRReaderConfigurationSetArguments : EntityItem<ReaderConfiguration>
{
    public QRReaderConfigurationSetArguments () { }

    public QRReaderConfigurationSetArguments (ReaderConfiguration item)
    {
        Item = item;
    }
}

[Name("qr_reader_configuration_set")]
public class QRReaderConfigurationSetResponse : EntityModification<ReaderConfiguration>
{
    public QRReaderConfigurationSetResponse () { }

    public QRReaderConfigurationSetResponse (ReaderConfiguration current, ReaderConfiguration old)
    {
        Current = current;
        Old = old;
    }

    /// <summary>
    /// Takes both values from another modification; a null argument throws NullReferenceException.
    /// </summary>
    public QRReaderConfigurationSetResponse (EntityModification<ReaderConfiguration> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
