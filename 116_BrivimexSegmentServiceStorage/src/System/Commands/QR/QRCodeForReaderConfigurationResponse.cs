/*
 * Response wrapper for reader configuration QR generation, holding a QRCode passed in or built
 * from a string.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_code_for_reader_configuration_generate")]
public class QRCodeForReaderConfigurationResponse : EntityItem<QRCode>
{
    public QRCodeForReaderConfigurationResponse () { }

    public QRCodeForReaderConfigurationResponse (QRCode item)
    {
        Item = item;
    }

    public QRCodeForReaderConfigurationResponse (string qr)
    {
        Item = new QRCode(qr);
    }
}
