/*
 * Reply to the asset state search. The error constructor sets AssetList to an empty list rather
 * than null, so it can be enumerated. The list constructor leaves Error null and stores the list
 * as given.
 */
using System;
using System.Collections.Immutable;
using Quanero.Sharable.Common.DataModal.Database;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message.Response.Asset
{
    public class ResponseFindAssetsWithGivenLocalAndRemoteStates
    {
        public ResponseFindAssetsWithGivenLocalAndRemoteStates(IImmutableList<AssetDetails> list)
        {
            AssetList = list;
        }

        public ResponseFindAssetsWithGivenLocalAndRemoteStates(Exception error)
        {
            Error = error;
            AssetList = ImmutableList<AssetDetails>.Empty;
        }

        public IImmutableList<AssetDetails> AssetList { get; }
        public Exception Error { get; }
    }
}
