using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using PropertyChanged;
using Realms;
using System;
using System.Runtime.CompilerServices;

namespace Quanero.Database.Contracts.Dto.Unified
{
    [MapTo("FontCleanupProgress")]
    public partial class FontCleanUpProgressDto : IRealmObject
    {
        /// <summary>
        /// As the primary key, the user ID allows at most one stored progress row per user.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        public string UserId { get; set; } = "Unknown";

        [DoNotNotify]
        public string WorkspaceName { get; set; } = string.Empty;

        /// <summary>
        /// Stored as the enum member name rather than a number. It defaults to the name of
        /// NotStarted when the parameterless constructor is used.
        /// </summary>
        [DoNotNotify]
        public string Status { get; set; } = FontCleanupStatus.NotStarted.ToString();

        [DoNotNotify]
        public int TotalFonts { get; set; }

        [DoNotNotify]
        public int CleanedFonts { get; set; }

        [DoNotNotify]
        public int SkippedFonts { get; set; }

        [DoNotNotify]
        public int FailedFonts { get; set; }

        [DoNotNotify]
        public int RemainingFonts { get; set; }

        /// <summary>
        /// Also stored as a member name, defaulting to NothingModified.
        /// </summary>
        [DoNotNotify]
        public string ErrorCode { get; set; } = FontCleanUpErrorCode.NothingModified.ToString();

        [DoNotNotify]
        public DateTimeOffset StartedAt { get; set; }

        [DoNotNotify]
        public DateTimeOffset? CompletedAt { get; set; }

        /// <summary>
        /// Realm needs a parameterless constructor to materialize stored objects. The property
        /// initializers supply the defaults here.
        /// </summary>
        public FontCleanUpProgressDto()
        {

        }

        public FontCleanUpProgressDto(FontCleanUpProgress data)
        {
            this.UserId = data.UserId;
            this.WorkspaceName = data.WorkspaceName;
            this.Status = data.Status.ToString();
            this.TotalFonts = data.TotalFonts;
            this.CleanedFonts = data.CleanedFonts;
            this.SkippedFonts = data.SkippedFonts;
            this.FailedFonts = data.FailedFonts;
            this.RemainingFonts = data.RemainingFonts;
            this.ErrorCode = data.ErrorCode.ToString();
            this.StartedAt = data.StartedAt;
            this.CompletedAt = data.CompletedAt;
        }

        public static FontCleanUpProgressDto FromDomain(FontCleanUpProgress domainEntity) 
            => new(domainEntity);

        /// <summary>
        /// Enum.Parse is case-sensitive and throws ArgumentException if Status or ErrorCode holds
        /// text that names no enum member.
        /// </summary>
        public FontCleanUpProgress ToDomain() => new FontCleanUpProgress(
            UserId: this.UserId,
            WorkspaceName: this.WorkspaceName,
            Status: Enum.Parse<FontCleanupStatus>(this.Status),
            TotalFonts: this.TotalFonts,
            CleanedFonts: this.CleanedFonts,
            SkippedFonts: this.SkippedFonts,
            FailedFonts: this.FailedFonts,
            RemainingFonts: this.RemainingFonts,
            ErrorCode: Enum.Parse<FontCleanUpErrorCode>(this.ErrorCode),
            StartedAt: this.StartedAt,
            CompletedAt: this.CompletedAt
        );
    }
}
