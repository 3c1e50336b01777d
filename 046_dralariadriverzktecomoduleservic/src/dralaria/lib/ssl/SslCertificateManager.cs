using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace dralaria.lib.ssl.certificate.manager.module;

/// <summary>
/// A certificate and the chain it was issued in; Leaf is the server's own certificate.
/// </summary>
public record X509CertificateChain(X509Certificate2 Leaf);

public static class SslCertificateManager
{
    /// <summary>
    /// A self-signed server certificate for the subject, valid for a year from now.
    /// </summary>
    public static X509CertificateChain CreateCertificateChain(string subject)
    {
        using RSA key = RSA.Create(2048);
        CertificateRequest request = new($"CN={subject}", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
        return new X509CertificateChain(X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null));
    }
}
