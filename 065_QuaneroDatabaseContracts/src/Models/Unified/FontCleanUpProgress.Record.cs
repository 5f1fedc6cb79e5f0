/*
 * Declares the immutable domain form of font clean-up progress. It holds typed enums for status
 * and error code and a completion time that may be null.
 */
using Quanero.Database.Contracts.Enums;
using System;

namespace Quanero.Database.Contracts.Models.Unified
{
    public record FontCleanUpProgress(
        string UserId,
        string WorkspaceName,
        FontCleanupStatus Status,
        int TotalFonts,
        int CleanedFonts,
        int SkippedFonts,
        int FailedFonts,
        int RemainingFonts,
        FontCleanUpErrorCode ErrorCode,
        DateTimeOffset StartedAt,
        DateTimeOffset? CompletedAt
    );
}
