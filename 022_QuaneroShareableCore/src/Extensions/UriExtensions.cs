using System.Web;

namespace Quanero.Shareable.Core.Extensions;

public static class UriExtensions {
	extension(Uri uri) {
		public string? GetQueryParameterOrDefault(string paramName, string? defaultValue = null) {
			// ParseQueryString URL-decodes values; a missing or empty parameter returns
			// defaultValue.
			string? queryParam = HttpUtility.ParseQueryString(uri.Query)[paramName];
			return !string.IsNullOrEmpty(queryParam) ? queryParam : defaultValue;
		}
	}
}
