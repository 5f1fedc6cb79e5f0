/*
 * Holds the bridge settings: optional allowed path prefixes kept separately for Mac and Windows,
 * and timeouts in seconds of 30 for path-existence checks and 300 each for copy and delete.
 */
namespace Quanero.SystemIOBridge.Contracts.Config;

public class SystemIOBridgeConfig
{
    public AllowedPathPrefixesConfig? AllowedPathPrefixes { get; init; }
    public int PathExistsTimeoutSeconds { get; init; } = 30;
    public int CopyTimeoutSeconds { get; init; } = 300;
    public int DeleteTimeoutSeconds { get; init; } = 300;
}

public class AllowedPathPrefixesConfig
{
    public List<string> Mac { get; init; } = [];
    public List<string> Win { get; init; } = [];
}
