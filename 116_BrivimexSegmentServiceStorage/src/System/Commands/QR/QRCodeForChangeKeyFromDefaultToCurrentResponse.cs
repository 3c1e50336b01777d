/*
 * Response wrapper holding a QRCode in Item, either given directly or constructed from a string by
 * the QRCode constructor.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_code_for_change_key_from_default_to_current_generate")]
public class QRCodeForChangeKeyFromDefaultToCurrentResponse : EntityItem<QRCode>
{
    public QRCodeForChangeKeyFromDefaultToCurrentResponse () { }

    public QRCodeForChangeKeyFromDefaultToCurrentResponse (QRCode item)
    {
        Item = item;
    }

    public QRCodeForChangeKeyFromDefaultToCurrentResponse (string qr)
    {
        Item = new QRCode(qr);
    }
}
