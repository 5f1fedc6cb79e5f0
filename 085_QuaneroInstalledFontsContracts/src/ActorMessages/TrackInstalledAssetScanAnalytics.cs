/*
 * Message carrying a scan's total installed-asset count and its per-provider counts for analytics.
 */
namespace Quanero.InstalledFonts.Contracts.ActorMessages;

using System.Collections.Generic;
using Quanero.Database.Contracts.Enums;

public sealed record TrackInstalledAssetScanAnalytics(int TotalCount, IReadOnlyDictionary<FontProvider, int> CountsByProvider);
