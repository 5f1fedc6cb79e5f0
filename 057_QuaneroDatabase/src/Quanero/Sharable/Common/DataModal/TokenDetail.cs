namespace Quanero.Sharable.Common.DataModal;

/// <summary>
/// A stored access token and its record id.
/// </summary>
public record TokenDetail(string AccessToken, string Id);
