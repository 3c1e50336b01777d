/*
 * Holds one QR code string, which Newtonsoft maps to and from the JSON key "qr".
 */
using Newtonsoft.Json;

namespace Brivimex.QR.Abstractions
{
    public class QRCode
    {
        [JsonProperty(PropertyName = "qr")]
        public string QR { get; set; }

        public QRCode()
        { }

        public QRCode(string qr)
        {
            QR = qr;
        }
    }
}
