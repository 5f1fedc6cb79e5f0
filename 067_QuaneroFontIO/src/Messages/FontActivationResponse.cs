/*
 * A message carrying per-asset font activation results. The list passed in is stored as given, so
 * later changes by the sender are visible to readers.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal.FontIO;
using Quanero.Sharable.ConfigHelper;
using Newtonsoft.Json;

namespace Quanero.FontIO.Messages
{
    public class FontActivationResponse
    {
        public IList<FontActivationResponseAsset> Assets { get; }

        public FontActivationResponse(IList<FontActivationResponseAsset> assets)
        {
            this.Assets = assets;
        }
    }
}
