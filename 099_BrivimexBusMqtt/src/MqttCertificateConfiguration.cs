/*
 * Binds a JSON certificate path and optional password, then loads the certificate from disk on
 * demand.
 */
using Newtonsoft.Json;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using static System.Xtensions;

namespace Brivimex.Bus.Mqtt
{
    public class MqttCertificateConfiguration
    {
        [JsonProperty(PropertyName = "path")]
        [JsonRequired]
        public string Path { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Returns null for a blank path; relative paths resolve against the current directory, and
        /// a blank password loads without one.
        /// </summary>
        public X509Certificate2 CertificateGet() => Path.IsNotNullOrWhitespace()
            ? Password.IsNotNullOrWhitespace()
                ? new X509Certificate2(System.IO.Path.GetFullPath(Path), Password)
                : new X509Certificate2(System.IO.Path.GetFullPath(Path))
            : null;
    }
}
