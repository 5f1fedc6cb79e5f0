/*
 * Replaces "{Name}" placeholders in strings with values computed once in the constructor:
 * application folders, an assembly attribute, the executable's base directory, platform file
 * extensions, an architecture label and user data folders. Placeholder names are matched
 * case-insensitively. Unknown placeholders, and those whose value is null, are left in the text as
 * typed. ResolveAsFilePath also passes a non-empty result through the file system helper's path
 * resolution.
 */
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using System.Text;
using System.Text.RegularExpressions;

namespace Quanero.Shareable.Core;

public partial class PlaceholderResolver : IPlaceholderResolver
{
    public PlaceholderResolver(IApplicationPathHelper applicationPathHelper, IAssemblyAttributeHelper assemblyAttributeHelper,
        IFileSystemHelper fileSystemHelper, IPathHelper pathHelper, ISystemInfo systemInfo)
    {
        _fileSystemHelper = fileSystemHelper;
        // Values are captured eagerly, so later environment changes are not seen. A platform
        // missing from the lookup tables yields an empty string rather than null, so on Linux
        // "{Architecture}" is removed from the text instead of kept.
        _resolvers = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase)
        {
            // Application folders
            ["{UserLogDir}"] = applicationPathHelper.GetFolder(ApplicationFolder.UserLogs),
            ["{SystemLogDir}"] = applicationPathHelper.GetFolder(ApplicationFolder.SystemLogs),

            // Assembly attributes
            ["{DistRoot}"] = assemblyAttributeHelper.GetAttribute("DistRoot"),

            // Executable directory
            ["{ExecDir}"] = AppContext.BaseDirectory,

            // Platform-specific executable extensions
            ["{ExeExt}"] = _exeExts.GetValueOrDefault(systemInfo.Platform, string.Empty),

            // Platform-specific dynamic library extensions
            ["{DllExt}"] = _dllExts.GetValueOrDefault(systemInfo.Platform, string.Empty),

            // Platform and CPU architecture
            ["{Architecture}"] = _architectureNames.GetValueOrDefault((systemInfo.Platform, systemInfo.CpuArchitecture), string.Empty),

            // User data directories
            ["{RoamingAppData}"] = GetFolderSafe(() => pathHelper.GetFolderPath(WinFolder.RoamingApplicationData)),
            ["{UserApplicationSupport}"] = GetFolderSafe(() => pathHelper.GetFolderPath(MacFolder.UserApplicationSupport)),
            ["{InstallDir}"] = applicationPathHelper.GetFolder(ApplicationFolder.Applications),
            ["{FontsDir}"] = applicationPathHelper.GetFolder(ApplicationFolder.Fonts),
        };
    }

    /// <summary>
    /// Collects the matches that have a non-null value, then splices them in. For example, on
    /// Windows "{ExeExt}x{DllExt}" becomes ".exex.dll".
    /// </summary>
    public string Resolve(string input)
    {
        MatchCollection matches = _placeholderPattern.Matches(input);
        if (matches.Count == 0)
        {
            return input;
        }

        // Build replacement list
        List<(int Index, int Length, string Replacement)> replacements = new();

        foreach (Match match in matches)
        {
            // Lookup goes through the OrdinalIgnoreCase comparer, so "{execdir}" matches the
            // "{ExecDir}" entry.
            if (_resolvers.TryGetValue(match.Value, out string? replacement)
                && replacement is not null)
            {
                replacements.Add((match.Index, match.Length, replacement));
            }
        }

        if (replacements.Count == 0)
        {
            return input;
        }

        // Apply replacements in reverse order
        StringBuilder sb = new StringBuilder(input);
        // Matches arrive in ascending, non-overlapping order, so working backwards keeps earlier
        // indices valid. In the example above, index 9 (length 8) becomes ".dll" first, giving
        // "{ExeExt}x.dll", and then index 0 becomes ".exe".
        for (int i = replacements.Count - 1; i >= 0; i--)
        {
            (int idx, int len, string rep) = replacements[i];
            sb.Remove(idx, len);
            sb.Insert(idx, rep);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Matches a brace, one or more non-'}' characters and a closing brace, so "{}" never matches.
    /// Because '{' is allowed inside, "{a{b}" matches as a whole, finds no resolver and stays
    /// unchanged.
    /// </summary>
    [GeneratedRegex(@"\{[^}]+\}", RegexOptions.Compiled)]
    private static partial Regex PlaceholderPattern();

    /// <summary>
    /// An empty resolution is returned without calling the file system helper, which lets the path
    /// be supplied later from configuration.
    /// </summary>
    public string ResolveAsFilePath(string input)
    {
        string pathString = Resolve(input);
        // if input was null, we may be able to resolve the file later (configured in config file).
        // therefore only call the file system facade when we have something to resolve,
        // so we don't throw exceptions.
        if (!string.IsNullOrEmpty(pathString))
        {
            pathString = _fileSystemHelper.ResolvePath(Resolve(input));
        }

        return pathString;
    }

    /// <summary>
    /// Every exception from the folder lookup, not just NotImplementedException, becomes null, and
    /// a null entry leaves its placeholder in the text.
    /// </summary>
    private static string? GetFolderSafe(Func<string> getFolderFunc)
    {
        try
        {
            return getFolderFunc();
        }
        catch (NotImplementedException)
        {
            // Folder not available on this platform
            return null;
        }
        catch
        {
            return null;
        }
    }

    private readonly Dictionary<string, string?> _resolvers;

    private static readonly Regex _placeholderPattern = PlaceholderPattern();

    /// <summary>
    /// Mac and Linux executables have no extension, so "{ExeExt}" resolves to an empty string
    /// there.
    /// </summary>
    private static readonly Dictionary<Platform, string> _exeExts = new Dictionary<Platform, string>
    {
        [Platform.Windows] = ".exe",
        [Platform.MacOsX] = string.Empty,
        [Platform.Linux] = string.Empty,
    };

    private static readonly Dictionary<Platform, string> _dllExts = new Dictionary<Platform, string>
    {
        [Platform.Windows] = ".dll",
        [Platform.MacOsX] = ".dylib",
        [Platform.Linux] = ".so",
    };

    /// <summary>
    /// Both Mac Intel architectures share "intel" and both Arm variants share "arm"; Linux and
    /// Windows Arm have no entry and resolve to an empty string.
    /// </summary>
    private static readonly Dictionary<(Platform platform, CpuArch architecture), string> _architectureNames =
        new Dictionary<(Platform, CpuArch), string>
        {
            [(Platform.Windows, CpuArch.X86)] = "x86",
            [(Platform.Windows, CpuArch.X64)] = "windows-x64",
            [(Platform.MacOsX, CpuArch.X86)] = "intel",
            [(Platform.MacOsX, CpuArch.X64)] = "intel",
            [(Platform.MacOsX, CpuArch.Arm)] = "arm",
            [(Platform.MacOsX, CpuArch.Arm64)] = "arm",
        };
    private IFileSystemHelper _fileSystemHelper;
}
