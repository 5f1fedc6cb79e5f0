namespace Quanero.ConnectService.Actors.Messages;

/// <summary>
/// Asks IntegrateFontVault to initialise the user's font cache once their sync has no fonts left.
/// </summary>
public sealed record PrepareFontVaultIntegration(string GlobalUserId);

/// <summary>
/// Asks IntegrateFontVault to drop the user's font cache.
/// </summary>
public sealed record DestroyFontVaultCache(string GlobalUserId);
