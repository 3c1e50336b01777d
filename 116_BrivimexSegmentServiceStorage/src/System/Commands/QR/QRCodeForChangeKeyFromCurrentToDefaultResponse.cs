/*
 * Response wrapper holding a QRCode in Item, either passed in ready-made or built from a string
 * through the QRCode constructor.
 */
using Brivimex.API;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage.System.Commands.QR;

[Name("qr_code_for_change_key_from_current_to_default_generate")]
public class QRCodeForChangeKeyFromCurrentToDefaultResponse : EntityItem<QRCode>
{
    public QRCodeForChangeKeyFromCurrentToDefaultResponse () { }

    public QRCodeForChangeKeyFromCurrentToDefaultResponse (QRCode item)
    {
        Item = item;
    }

    public QRCodeForChangeKeyFromCurrentToDefaultResponse (string qr)
    {
        Item = new QRCode(qr);
    }
}
