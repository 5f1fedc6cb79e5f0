/*
 * Defines the immutable message records passed between the updater's actors: requests to check,
 * download and install, and the results and notices that come back. Some records are positional,
 * and others spell out a constructor and a Deconstruct method that match the positional form, so
 * all of them construct, deconstruct and compare by value the same way.
 */
using Quanero.ConnectUpdater.Models;
using System;

namespace Quanero.ConnectUpdater.Actors.Messages;
public static class UpdaterMessages
{
    public sealed record StartCheckUpdate();
    /// <summary>
    /// AdminAllowed defaults to true and DeprecatingPolicy to null, so a sender that passes only
    /// the five strings gets those values.
    /// </summary>
    public sealed record StartDownload(
        string Url,
        string TargetPath,
        string Checksum,
        string Version,
        string ReleaseNote,
        bool AdminAllowed = true,
        DeprecatingPolicy? DeprecatingPolicy = null
    );
    /// <summary>
    /// With the null! default, ErrorMessage holds null when omitted even though it is declared
    /// non-nullable, so readers must check for null.
    /// </summary>
    public sealed record DownloadCompleted(
        bool Success,
        string ErrorMessage = null!
    );
    public sealed record TerminateApplication(
        string Reason = ""
    );

    /// <summary>
    /// Only IsUpdateAvailable is required, and every other field defaults to null. The zip and
    /// package checksums travel separately, and UpdateEnabledAt stays an unparsed string.
    /// </summary>
    public sealed record ApplicationUpdateInfo(
        bool IsUpdateAvailable,
        string Version = null!,
        string ReleaseNote = null!,
        string DownloadUrl = null!,
        string ZipChecksum = null!,
        string PkgChecksum = null!,
        string ErrorMessage = null!,
        DeprecatingPolicy? DeprecatingPolicy = null,
        string UpdateEnabledAt = null!
    );

    public sealed record NotifyUpdateAvailable
    {
        public bool IsAvailable { get; init; }
        public string Version { get; init; }
        public string ReleaseNote { get; init; }

        /// <summary>
        /// Omitting Version and ReleaseNote leaves them null, for example new
        /// NotifyUpdateAvailable(false).
        /// </summary>
        public NotifyUpdateAvailable(bool IsAvailable, string Version = null, string ReleaseNote = null)
        {
            this.IsAvailable = IsAvailable;
            this.Version = Version;
            this.ReleaseNote = ReleaseNote;
        }

        /// <summary>
        /// The out parameters follow the constructor's order, so var (ok, v, n) = msg yields
        /// IsAvailable, Version, ReleaseNote.
        /// </summary>
        public void Deconstruct(out bool IsAvailable, out string Version, out string ReleaseNote)
        {
            IsAvailable = this.IsAvailable;
            Version = this.Version;
            ReleaseNote = this.ReleaseNote;
        }
    }

    public sealed record NotifyDownloadComplete
    {
        public bool Success { get; init; }
        public string? Version { get; init; }
        public string? ReleaseNote { get; init; }
        public string? ErrorMessage { get; init; }

        public bool AdminAllowed { get; init; }
        public DeprecatingPolicy? DeprecatingPolicy { get; init; }

        /// <summary>
        /// AdminAllowed and DeprecatingPolicy use the same defaults as StartDownload (true and
        /// null), so those values pass through unchanged when copied across.
        /// </summary>
        public NotifyDownloadComplete(
            bool Success,
            string? Version = null,
            string? ReleaseNote = null,
            string? ErrorMessage = null,
            bool AdminAllowed = true,
            DeprecatingPolicy? DeprecatingPolicy = null)
        {
            this.Success = Success;
            this.Version = Version;
            this.ReleaseNote = ReleaseNote;
            this.ErrorMessage = ErrorMessage;
            this.AdminAllowed = AdminAllowed;
            this.DeprecatingPolicy = DeprecatingPolicy;
        }

        /// <summary>
        /// If a property is added, it must be added here and in the constructor in the same
        /// position, or positional deconstruction stops matching construction.
        /// </summary>
        public void Deconstruct(
            out bool Success,
            out string? Version,
            out string? ReleaseNote,
            out string? ErrorMessage,
            out bool AdminAllowed,
            out DeprecatingPolicy? DeprecatingPolicy)
        {
            Success = this.Success;
            Version = this.Version;
            ReleaseNote = this.ReleaseNote;
            ErrorMessage = this.ErrorMessage;
            AdminAllowed = this.AdminAllowed;
            DeprecatingPolicy = this.DeprecatingPolicy;
        }
    }

    public sealed record NotifyDownloadError
    {
        public string ErrorMessage { get; init; }
        public string? Version { get; init; }

        public NotifyDownloadError(string ErrorMessage, string? Version = null)
        {
            this.ErrorMessage = ErrorMessage;
            this.Version = Version;
        }

        public void Deconstruct(out string ErrorMessage, out string? Version)
        {
            ErrorMessage = this.ErrorMessage;
            Version = this.Version;
        }
    }

    /// <summary>
    /// StartInstall has no members, so any two instances compare equal.
    /// </summary>
    public sealed record StartInstall();

    public sealed record NotifyInstallResult
    {
        public bool Success { get; init; }
        public int ErrorCode { get; init; }
        public string ErrorMessage { get; init; }

        /// <summary>
        /// Passing only Success leaves ErrorCode at 0 and ErrorMessage at null.
        /// </summary>
        public NotifyInstallResult(bool Success, int ErrorCode = 0, string ErrorMessage = null)
        {
            this.Success = Success;
            this.ErrorCode = ErrorCode;
            this.ErrorMessage = ErrorMessage;
        }

        public void Deconstruct(out bool Success, out int ErrorCode, out string ErrorMessage)
        {
            Success = this.Success;
            ErrorCode = this.ErrorCode;
            ErrorMessage = this.ErrorMessage;
        }
    }
}
