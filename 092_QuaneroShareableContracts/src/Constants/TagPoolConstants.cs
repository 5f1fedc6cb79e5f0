namespace Quanero.Shareable.Contracts.Constants;

/// <summary>
/// Constants used by the TagPool supervision system.
/// </summary>
public static class TagPoolConstants
{
    /// <summary>
    /// The tag used for messages that have no explicit tag assigned.
    /// </summary>
    public const string DefaultTag = "__default__";
}
