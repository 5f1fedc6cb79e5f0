/*
 * Asynchronously checks an installer's signer, returning true or false, with cancellation.
 */
namespace Quanero.ConnectUpdater.Services.SignatureVerification;

public interface IInstallerSignatureVerifier
{
    Task<bool> VerifyVallaniaSignerAsync(string installerPath, CancellationToken cancellationToken);
}
