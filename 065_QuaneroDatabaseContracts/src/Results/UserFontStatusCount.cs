/*
 * Holds five counts: a total, plus activated, deactivated, failed-activated and failed-deactivated
 * counts.
 */
namespace Quanero.Database.Contracts.Results;

public record UserFontStatusCount(
    int TotalCount,
    int FailedActivatedCount,
    int FailedDeactivatedCount,
    int ActivatedCount,
    int DeactivatedCount
);
