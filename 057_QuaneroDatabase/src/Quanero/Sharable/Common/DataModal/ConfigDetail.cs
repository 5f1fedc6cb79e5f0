namespace Quanero.Sharable.Common.DataModal;

/// <summary>
/// Plug-in configuration stored per token: whether fonts may be installed and where downloads go.
/// </summary>
public record ConfigDetail(string Token, bool IsInstallAllowed, string DownloadFolder);
