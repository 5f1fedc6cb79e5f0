/*
 * Immutable page-context record; every property is optional and can be set only in an object
 * initializer.
 */
namespace Quanero.Analytics.Contracts.Models;

public sealed record AnalyticsPageInfo
{
    public string? PageName { get; init; }
    public string? PageSection { get; init; }
    public string? WebCountry { get; init; }
    public string? WebLanguage { get; init; }
    public string? PageUrl { get; init; }
}
