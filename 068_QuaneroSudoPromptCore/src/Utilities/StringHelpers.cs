/*
 * Holds the string checks and escaping used by the validator and the macOS script writer, with the
 * name patterns compiled as source-generated regexes.
 */
using System.Text.RegularExpressions;

namespace Quanero.SudoPrompt.Core.Utilities;

internal static partial class StringHelper
{
    /// <summary>
    /// Allows only ASCII letters, digits, spaces and plus signs, so "My App+2" passes and "My-App"
    /// fails.
    /// </summary>
    [GeneratedRegex(@"^[a-zA-Z0-9 +]+$")]
    private static partial Regex ValidNameRegex();

    // First char must be a letter or underscore, followed by alphanumeric or underscore
    [GeneratedRegex(@"^[a-zA-Z_][a-zA-Z0-9_]*$")]
    private static partial Regex ValidEnvironmentVariableNameRegex();

    public static string EscapeDoubleQuotes(string input)
    {
        ArgumentNullException.ThrowIfNull(input);
        // Puts a backslash before each double quote: a"b becomes a\"b.
        return input.Replace("\"", "\\\"");
    }

    public static bool ValidName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return false;

        // Names are limited to 70 characters
        if (name.Length > 70)
            return false;

        return ValidNameRegex().IsMatch(name);
    }

    public static bool ValidEnvironmentVariableName(string name)
    {
        if (string.IsNullOrEmpty(name))
            return false;

        return ValidEnvironmentVariableNameRegex().IsMatch(name);
    }

    public static bool ContainsNewline(string? value)
    {
        return value != null && (value.Contains('\r') || value.Contains('\n'));
    }
}
