using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.FontIO.Core.Model
{
    /// <summary>
    /// This class represents the result after invoking the API to get all installed fonts.
    /// This response consist of struct describing installed fonts. Error is present in case API produces any error
    /// </summary>
    public class GetAvailableFontsApiResult
    {
        public IImmutableList<string> InstalledFonts { get; }
        public Exception Error { get; set; }

        public GetAvailableFontsApiResult(IList<string> installedFonts)
        {
            // The constructor copies the list into an immutable list, so later changes to the
            // caller's list do not show here.
            InstalledFonts = installedFonts.ToImmutableList();
        }

        public GetAvailableFontsApiResult(Exception error)
        {
            Error = error;
            // The error result carries an empty list, never null, so callers can enumerate
            // InstalledFonts without checking Error first.
            InstalledFonts = ImmutableList<string>.Empty;
        }
    }
}
