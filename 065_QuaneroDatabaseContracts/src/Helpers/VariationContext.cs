namespace Quanero.Database.Contracts.Helpers
{
    /// <summary>
    /// Represents the style variation parameters extracted from an activation context dictionary.
    /// </summary>
    /// <param name="StyleId">The style ID, or null if not specified.</param>
    /// <param name="Is3pf">The 3PF flag, or null if not specified.</param>
    public readonly record struct VariationContext(string? StyleId, bool? Is3pf);
}
