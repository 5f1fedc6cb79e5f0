/*
 * Checks a macOS installer package by running pkgutil --check-signature and then requiring the
 * leaf certificate line of its output to contain a configured substring. The process exit code,
 * the parsed chain and the shared SignerNameMatcher together decide the result. An empty path, a
 * non-zero exit, a missing leaf line, a name mismatch or any exception yields false, while
 * cancellation is rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Services.SignatureVerification;

public class InstallerSignatureVerifierMac : IInstallerSignatureVerifier
{
    private IProcessHelper _processHelper;
    private ILogger<InstallerSignatureVerifierMac> _logger;
    /// <summary>
    /// An absolute path, so no PATH lookup takes part in choosing the tool.
    /// </summary>
    private const string PkgUtilPath = "/usr/sbin/pkgutil";
    private readonly string _requiredSignerName;

    public InstallerSignatureVerifierMac(
        IProcessHelper processHelper,
        IOptions<InstallConfigOptions> installOptions,
        ILogger<InstallerSignatureVerifierMac> logger)
    {
        _processHelper = processHelper;
        _logger = logger;
        // Read once at construction and kept for the life of this instance.
        _requiredSignerName = installOptions.Value.RequiredSignerNameContains;
    }

    public async Task<bool> VerifyVallaniaSignerAsync(string installerPath, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(installerPath))
        {
            _logger.LogError("Installer path is empty; cannot verify PKG signature");
            return false;
        }

        try
        {
            var (exitCode, stdout, stderr) = await
                _processHelper.ExecProcessAsync(PkgUtilPath, ["--check-signature", installerPath], null, cancellationToken);
            // A non-zero exit is treated as unverified without parsing the output at all.
            if (exitCode != 0)
            {
                _logger.LogError("pkgutil --check-signature failed for {InstallerPath}. ExitCode: {ExitCode}. Output: {Output}. Error: {Error}",
                    installerPath, exitCode, stdout, stderr);
                return false;
            }

            // The match is case-insensitive and is made against the leaf certificate line only.
            var signerLine = GetLeafCertificateLine(stdout);
            // A null leaf line, meaning no certificate chain was found, fails the check just like
            // a name mismatch.
            if (signerLine == null || !SignerNameMatcher.ContainsRequiredName(signerLine, _requiredSignerName))
            {
                _logger.LogError("PKG signer does not contain required name '{RequiredName}'. Output: {Output}", _requiredSignerName, stdout);
                return false;
            }

            _logger.LogInformation("PKG signer verified: authority contains '{RequiredName}'", _requiredSignerName);
            return true;
        }
        catch (OperationCanceledException)
        {
            // Cancellation propagates so callers can tell it apart from a failed check, which
            // returns false.
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception verifying PKG signature for {InstallerPath}", installerPath);
            return false;
        }
    }

    /// <summary>
    /// Returns the text after "1. " on the first numbered line following the last "Certificate
    /// Chain:" header, or null if there is none; for "Certificate Chain:\n 1. Name A\n 2. Name B"
    /// it yields "Name A".
    /// </summary>
    private static string? GetLeafCertificateLine(string output)
    {
        string? leaf = null;
        var inChain = false;
        foreach (var rawLine in (output ?? string.Empty).Split('\n'))
        {
            var line = rawLine.Trim();
            if (line.StartsWith("Certificate Chain:", StringComparison.Ordinal))
            {
                inChain = true;
                // A later header restarts the search, so the leaf comes from the last chain
                // printed.
                leaf = null;
            }
            else if (inChain && leaf == null && line.StartsWith("1. ", StringComparison.Ordinal))
            {
                leaf = line.Substring(3);
            }
        }
        return leaf;
    }
}
