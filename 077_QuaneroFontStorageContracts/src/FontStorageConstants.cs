/*
 * Settable process-wide defaults: 30-second ask timeout and 60-second request budget.
 */
namespace Quanero.FontStorage.Contracts;

public static class FontStorageConstants
{
    public static TimeSpan DefaultAskTimeout { get; set; } = TimeSpan.FromSeconds(30);
    public static TimeSpan DefaultRequestBudget { get; set; } = TimeSpan.FromSeconds(60);
}
