/*
 * Pairs reader settings with a secure key string under the JSON keys reader_configuration and
 * secure_key.
 */
using Newtonsoft.Json;

namespace Brivimex.QR.Abstractions
{
    public class QRCodeConfiguration
    {
        [JsonProperty(PropertyName = "reader_configuration")]
        public ReaderConfiguration ReaderConfiguration { get; set; }

        [JsonProperty(PropertyName = "secure_key")]
        public string SecureKey { get; set; }

        public QRCodeConfiguration() { }

        /// <summary>
        /// Leaves ReaderConfiguration null, so it must be set separately before use.
        /// </summary>
        public QRCodeConfiguration(string secureKey)
        {
            SecureKey = secureKey;
        }
    }
}
