namespace Quanero.FontBudgetManagement.Contracts.Enums;

/// <summary>
/// Members have no explicit values: MaxPerformance is 0 and the default, and reordering renumbers
/// them.
/// </summary>
public enum OperatingMode
{
    /// <summary>
    /// Max performance
    /// </summary>
    MaxPerformance,

    /// <summary>
    /// Balanced between performance and capacity
    /// </summary>
    Balanced,

    /// <summary>
    /// Max Capacity, lowest performance
    /// </summary>
    MaxCapacity,

    /// <summary>
    /// No mode given; has no budget.
    /// </summary>
    Unknown
}
