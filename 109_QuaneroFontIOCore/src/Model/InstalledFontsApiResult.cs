using System;

namespace Quanero.FontIO.Core.Model
{
    /// <summary>
    /// This class represents the result after invoking the API to fetch installed fonts metadata.
    /// This response consist of struct describing fonts metadata. Error is present in case API produces any error
    /// </summary>
    public class InstalledFontsApiResult
    {
        public string InstalledFonts { get; }
        public Exception Error { get; set; }

        public InstalledFontsApiResult(string installedFonts)
        {
            InstalledFonts = installedFonts;
        }

        public InstalledFontsApiResult(Exception error)
        {
            Error = error;
            // The error result has an empty string; the parser treats an empty string the same as
            // an error and returns an empty response.
            InstalledFonts = string.Empty;
        }
    }
}
