/*
 * Substitutes a fallback for blank strings.
 */
namespace Quanero.Shareable.Core.Extensions;

public static class StringExtensions {
	extension(string? value) {
		// Null, empty and whitespace values yield fallback, which may itself be null.
		public string CoalesceWith(string? fallback) => !string.IsNullOrWhiteSpace(value)
			? value
			: fallback!;
	}
}
