namespace Quanero.HttpClient.Contracts.Enums;

/// <summary>
/// Defines how duplicate header values should be handled.
/// </summary>
public enum HeaderMergeStrategy
{
    /// <summary>
    /// The first header value wins; subsequent values with the same key are ignored.
    /// </summary>
    KeepFirst,

    /// <summary>
    /// The last header value wins; it overwrites any earlier value with the same key.
    /// </summary>
    Overwrite
}
