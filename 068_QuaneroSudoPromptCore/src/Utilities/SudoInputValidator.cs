/*
 * Checks the command and options before execution and fills in a default prompt name.
 * ValidateAndApplyDefaults runs the name, icon and environment checks in that order and returns
 * the options to use, which may be a new copy carrying a name taken from the current process.
 */
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.SudoPrompt.Core.Utilities;

public class SudoInputValidator : ISudoInputValidator
{
    private readonly IProcessHelper _processHelper;

    public SudoInputValidator(IProcessHelper processHelper)
    {
        _processHelper = processHelper;
    }

    /// <summary>
    /// Rejects null, empty or whitespace commands and any whose text after leading whitespace
    /// starts with "sudo" in any letter case, e.g. "  SUDO ls".
    /// </summary>
    public void ValidateCommand(string command)
    {
        ArgumentNullException.ThrowIfNull(command);

        if (string.IsNullOrWhiteSpace(command))
        {
            throw new ArgumentException("Command should be a string.", nameof(command));
        }

        if (command.TrimStart().StartsWith("sudo", StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Command should not be prefixed with \"sudo\".", nameof(command));
        }
    }

    public SudoOptions ValidateAndApplyDefaults(SudoOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);

        options = ValidateAndSetName(options);

        ValidateIconPath(options.Icns);

        ValidateEnvironmentVariables(options.Env);

        return options;
    }

    private SudoOptions ValidateAndSetName(SudoOptions options)
    {
        // A supplied name is checked but never altered; only a null or empty name falls through to
        // the process-name default.
        if (!string.IsNullOrEmpty(options.Name))
        {
            ValidateNameFormat(options.Name);
            return options;
        }

        return SetDefaultName(options);
    }

    private static void ValidateNameFormat(string name)
    {
        if (!StringHelper.ValidName(name))
        {
            throw new ArgumentException(
                "options.Name must be alphanumeric only (spaces and + are allowed) and <= 70 characters.",
                nameof(name));
        }
    }

    private SudoOptions SetDefaultName(SudoOptions options)
    {
        var processName = _processHelper.GetCurrentProcess().ProcessName;

        // Check if process name is already valid
        if (StringHelper.ValidName(processName))
        {
            // The with expression produces a new options value, so the caller's own instance keeps
            // its empty name.
            return options with { Name = processName };
        }

        // Try to sanitize and validate
        var sanitizedName = SanitizeProcessName(processName);
        // If neither the raw nor the sanitized process name passes, the caller must supply Name;
        // e.g. "tool(1)" keeps its parentheses and fails.
        if (!string.IsNullOrWhiteSpace(sanitizedName) && StringHelper.ValidName(sanitizedName))
        {
            return options with { Name = sanitizedName };
        }

        throw new InvalidOperationException(
            "Process name cannot be sanitized to a valid name. Please provide a custom Name.");
    }

    private static void ValidateIconPath(string? icns)
    {
        // Only a nonempty but whitespace-only path such as "  " is rejected; null and empty both
        // mean no icon.
        if (!string.IsNullOrEmpty(icns) && string.IsNullOrWhiteSpace(icns))
        {
            throw new ArgumentException("options.Icns must not be empty if provided.", nameof(icns));
        }
    }

    private static void ValidateEnvironmentVariables(Dictionary<string, string>? env)
    {
        if (env == null) return;
        // Null Env means no variables, but an empty dictionary is rejected.
        if (env.Count == 0)
        {
            throw new ArgumentException("options.Env must not be empty if provided.", nameof(env));
        }

        foreach (var (key, value) in env)
        {
            ValidateEnvironmentVariable(key, value);
        }
    }

    private static void ValidateEnvironmentVariable(string key, string value)
    {
        if (!StringHelper.ValidEnvironmentVariableName(key))
        {
            throw new ArgumentException($"options.Env has an invalid environment variable name: {key}", nameof(key));
        }

        // Allow empty values (they're valid), but reject newlines
        if (StringHelper.ContainsNewline(value))
        {
            throw new ArgumentException($"options.Env has an invalid environment variable value: {value}", nameof(value));
        }
    }

    /// <summary>
    /// Turns dots, hyphens and underscores into spaces, cuts to 70 characters and trims, e.g.
    /// "my-tool.app" becomes "my tool app"; any other disallowed character is left for ValidName to
    /// reject.
    /// </summary>
    private static string SanitizeProcessName(string processName)
    {
        if (string.IsNullOrWhiteSpace(processName))
            return string.Empty;

        // Replace common separators (. - _) with spaces
        var sanitized = processName
            .Replace('.', ' ')
            .Replace('-', ' ')
            .Replace('_', ' ');

        // Limit to 70 characters
        if (sanitized.Length > 70)
        {
            sanitized = sanitized.Substring(0, 70);
        }

        return sanitized.Trim();
    }
}
