using Opc.Ua;
using System.Security.Cryptography.X509Certificates;

namespace dralaria.driver.opc.ua.module.models
{

    /// <summary>
    /// Configuration parameters needed to connect to an OPC UA server.
    /// </summary>
    public record ConnectionParameters
    {
        /// <summary>
        /// Gets the URL to connect to an OPC UA server.
        /// </summary>
        public string Url { get; init; }
        /// <summary>
        /// Gets the username.
        /// </summary>
        public string Username { get; init; }
        /// <summary>
        /// Gets the password.
        /// </summary>
        public string Password { get; init; }
        /// <summary>
        /// Gets the type of mode to encript messages.
        /// </summary>
        public MessageSecurityMode SecurityMode { get; init; }
        /// <summary>
        /// Gets the type of policy to encript messages.
        /// </summary>
        public string SecurityPolicy { get; init; }
        /// <summary>
        /// Gets the session interval to be keep alive.
        /// </summary>
        public int KeepAliveInterval { get; init; }

        /// <summary>
        /// Gets and sets the certificate to be loaded.
        /// </summary>
        public X509Certificate2? Certificate { get; set; }

        /// <summary>
        /// Initializes the connection settings to connect to an OPC UA server.
        /// </summary>
        /// <param name="url">URL of the OPC UA server.</param>
        /// <param name="username">User name used to connect.</param>
        /// <param name="password">Password used to connect.</param>
        /// <param name="securityMode">Messages encodification policy.</param>
        /// <param name="securityPolicy">Messages encriptation policy.</param>
        /// <param name="keepAliveInterval">Interval to keep the session active.</param>
        public ConnectionParameters(
            Uri url,
            string username,
            string password,
            int securityMode,
            int securityPolicy,
            int keepAliveInterval
        )
        {
            Url = url.ToString();
            Username = username;
            Password = password;
            // Codes 1 to 3 map to the protocol modes; any other value, including 0, yields Invalid
            // rather than failing here.
            SecurityMode = securityMode switch
            {
                1 => MessageSecurityMode.None,
                2 => MessageSecurityMode.Sign,
                3 => MessageSecurityMode.SignAndEncrypt,
                _ => MessageSecurityMode.Invalid,
            };
            // Codes 1 to 4 select a policy URI; any unknown code falls back to the None policy, so
            // a bad setting silently drops encryption rather than throwing.
            SecurityPolicy = securityPolicy switch
            {
                1 => "http://opcfoundation.org/UA/SecurityPolicy#None",
                2 => "http://opcfoundation.org/UA/SecurityPolicy#Basic128Rsa15",
                3 => "http://opcfoundation.org/UA/SecurityPolicy#Basic256",
                4 => "http://opcfoundation.org/UA/SecurityPolicy#Basic256Sha256",
                _ => "http://opcfoundation.org/UA/SecurityPolicy#None",
            };
            KeepAliveInterval = keepAliveInterval;
        }

        /// <summary>
        /// Auxiliar function to load the certificate from file.
        /// </summary>
        /// <param name="certificatePath">The path to the certificate</param>
        public void LoadCertificate(string certificatePath)
        {
            var dir = new DirectoryInfo(certificatePath);
            // Only files with the .der extension in this directory are considered; other
            // certificate formats are ignored.
            var certificates = dir.GetFiles("*.der");

            // With no certificate file present, Certificate is left as it was.
            if (certificates.Length == 0)
            {
                return;
            }

            // A single file is loaded without a catch, so an unreadable certificate throws here
            // instead of being skipped.
            if (certificates.Length == 1)
            {
                Certificate = new X509Certificate2(certificates[0].FullName);
                return;
            }

            // Try to load each certificate until a valid is found.
            for (int i = 0; i < certificates.Length; i++)
            {
                try {
                    Certificate = new X509Certificate2(certificates[i].FullName);
                } catch (System.Security.Cryptography.CryptographicException)
                {
                    continue;
                }
                break;
            }
        }
    };
}
