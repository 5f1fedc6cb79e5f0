/*
 * Checks a Windows installer's Authenticode signer by reading its subject through the subject
 * reader and requiring it to contain the configured name via SignerNameMatcher. The work is
 * synchronous and wrapped in completed tasks. An empty path, a mismatch or any exception yields
 * false, while cancellation propagates.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.ConnectUpdater.Configuration.Options;


namespace Quanero.ConnectUpdater.Services.SignatureVerification;

public class InstallerSignatureVerifierWin : IInstallerSignatureVerifier
{
    private IAuthenticodeSubjectReader _subjectReader;
    private ILogger<InstallerSignatureVerifierWin> _logger;
    private readonly string _requiredSignerName;

    public InstallerSignatureVerifierWin(
        IAuthenticodeSubjectReader subjectReader,
        IOptions<InstallConfigOptions> installOptions,
        ILogger<InstallerSignatureVerifierWin> logger)
    {
        _subjectReader = subjectReader;
        _logger = logger;
        _requiredSignerName = installOptions.Value.RequiredSignerNameContains;
    }

    public Task<bool> VerifyVallaniaSignerAsync(string installerPath, CancellationToken cancellationToken)
    {
        // Cancellation is checked only here, before any work; the subject read does not take the
        // token.
        cancellationToken.ThrowIfCancellationRequested();

        if (string.IsNullOrWhiteSpace(installerPath))
        {
            _logger.LogError("Installer path is empty; cannot verify MSI signature");
            return Task.FromResult(false);
        }

        try
        {
            // A null or blank subject is rejected by the matcher, so it fails verification like a
            // mismatch.
            var subject = _subjectReader.GetSignerSubject(installerPath);
            if (!SignerNameMatcher.ContainsRequiredName(subject, _requiredSignerName))
            {
                _logger.LogError("MSI signer does not contain required name '{RequiredName}'. Subject: {Subject}", _requiredSignerName, subject);
                return Task.FromResult(false);
            }

            _logger.LogInformation("MSI signer verified: subject contains '{RequiredName}'", _requiredSignerName);
            return Task.FromResult(true);
        }
        catch (OperationCanceledException)
        {
            // Rethrown so cancellation is not reported as a failed verification.
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception verifying MSI signature for {InstallerPath}", installerPath);
            return Task.FromResult(false);
        }
    }
}
