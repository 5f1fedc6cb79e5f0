/*
 * Reads the signer subject string from an installer file's Authenticode signature.
 */
namespace Quanero.ConnectUpdater.Services.SignatureVerification;

public interface IAuthenticodeSubjectReader
{
    string GetSignerSubject(string installerPath);
}
