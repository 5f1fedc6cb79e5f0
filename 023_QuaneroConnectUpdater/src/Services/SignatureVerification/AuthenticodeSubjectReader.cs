/*
 * Reads the subject distinguished name of the certificate embedded in an Authenticode-signed file,
 * on Windows only. GetSignerSubject first checks the file's content type and throws
 * CryptographicException if it is not Authenticode. Only then does it load the certificate from
 * the file, returning Subject and disposing the certificate.
 */
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Quanero.ConnectUpdater.Services.SignatureVerification;

/// <summary>
/// Authenticode signer-subject reader.
/// Calls X509Certificate2 directly; no child process, no stdout pipe.
/// </summary>
[SupportedOSPlatform("windows")]
public class AuthenticodeSubjectReader : IAuthenticodeSubjectReader
{
    /// <inheritdoc />
    public string GetSignerSubject(string installerPath)
    {
        if (X509Certificate2.GetCertContentType(installerPath) != X509ContentType.Authenticode)
            throw new CryptographicException("Installer is not Authenticode-signed.");

        using var cert = LoadAuthenticodeCertificate(installerPath);
        return cert.Subject;
    }

    private static X509Certificate2 LoadAuthenticodeCertificate(string installerPath)
        => new(installerPath);
}
