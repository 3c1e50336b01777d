/*
 * Response wrapper for the QR reader configuration get command, carrying a ReaderConfiguration in
 * Item.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_reader_configuration_get")]
public class QRReaderConfigurationGetResponse : EntityItem<ReaderConfiguration>
{
    public QRReaderConfigurationGetResponse () { }

    public QRReaderConfigurationGetResponse (ReaderConfiguration item)
    {
        Item = item;
    }
}
