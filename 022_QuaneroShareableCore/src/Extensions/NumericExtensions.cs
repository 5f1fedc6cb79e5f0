/*
 * Formats a byte count as a KB, MB or GB string with a fixed number of decimals and a dot
 * separator.
 */
using System.Globalization;

namespace Quanero.Shareable.Core.Extensions;

public static class NumericExtensions {
	extension(long bytes) {
		public string ToFileSizeString(int decimalPlaces = 2) {
			if (bytes <= 0L) return "0 B";

			string format = $"F{decimalPlaces}";

			// Counts under 1024 still show as KB: 512 gives "0.50 KB", and 1536 gives "1.50 KB".
			return bytes switch {
				< 1_048_576L => (bytes / 1024.0).ToString(format, CultureInfo.InvariantCulture) + " KB",
				< 104_857_600L => (bytes / 1_048_576.0).ToString(format, CultureInfo.InvariantCulture) + " MB",
				< 1_073_741_824L => (bytes / 1_048_576.0).ToString(format, CultureInfo.InvariantCulture) + " MB",
				_ => (bytes / 1_073_741_824.0).ToString(format, CultureInfo.InvariantCulture) + " GB"
			};
		}
	}
}
