using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.FontIO.Core.Model
{
    /// <summary>
    /// This class represents the result after invoking the API to fetch metadata info for font assets.
    /// This response consist of struct describing fonts metadata. Error is present in case API produces any error
    /// </summary>
    public class GetFontsMetadataApiResult
    {
        public IImmutableList<string> FontsMetadata { get; }
        public Exception Error { get; set; }

        public GetFontsMetadataApiResult(IList<string> fontsMetadata)
        {
            // The constructor copies the list into an immutable list, so later changes to the
            // caller's list do not show here.
            FontsMetadata = fontsMetadata.ToImmutableList();
        }

        public GetFontsMetadataApiResult(Exception error)
        {
            Error = error;
            // The error result carries an empty list, never null, so callers can enumerate
            // FontsMetadata without checking Error first.
            FontsMetadata = ImmutableList<string>.Empty;
        }
    }
}
