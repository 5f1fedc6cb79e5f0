namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Defines how multiple predicate conditions are combined.
/// </summary>
public enum PredicateLogic
{
    /// <summary> All predicates must return true. </summary>
    And,

    /// <summary> At least one predicate must return true. </summary>
    Or,

    // Other spellings used by callers; same values as above.
    AndAlso = And,
    OrElse = Or,
}
