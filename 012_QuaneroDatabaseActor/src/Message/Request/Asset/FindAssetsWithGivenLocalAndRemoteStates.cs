/*
 * Request for assets whose local state and remote state each fall in a given set, with a size
 * limit.
 */
using System;
using System.Collections.Immutable;
using Quanero.Sharable.Common.Enums.Database;

#pragma warning disable CS1591

namespace Quanero.Database.Actor.Message.Request.Asset
{
    public class FindAssetsWithGivenLocalAndRemoteStates
    {
        public FindAssetsWithGivenLocalAndRemoteStates(int sizeLimt, IImmutableSet<ASSET_LOCAL_STATE> localStates, IImmutableSet<ASSET_REMOTE_STATE> remoteStates)
        {
            Limit = sizeLimt;
            LocalStates = localStates;
            RemoteStates = remoteStates;
        }

        /// <summary>
        /// When remote states are omitted, every ASSET_REMOTE_STATE value is filled in, so only the
        /// local-state set narrows the search.
        /// </summary>
        public FindAssetsWithGivenLocalAndRemoteStates(int sizeLimt, IImmutableSet<ASSET_LOCAL_STATE> localStates)
        {
            Limit = sizeLimt;
            LocalStates = localStates;
            RemoteStates = Enum.GetValues<ASSET_REMOTE_STATE>().ToImmutableHashSet();
        }

        /// <summary>
        /// This mirrors the previous overload: every ASSET_LOCAL_STATE value is filled in, leaving
        /// remote state as the only filter.
        /// </summary>
        public FindAssetsWithGivenLocalAndRemoteStates(int sizeLimt, IImmutableSet<ASSET_REMOTE_STATE> remoteStates)
        {
            Limit = sizeLimt;
            LocalStates = Enum.GetValues<ASSET_LOCAL_STATE>().ToImmutableHashSet();
            RemoteStates = remoteStates;
        }

        public IImmutableSet<ASSET_LOCAL_STATE> LocalStates { get; }
        public IImmutableSet<ASSET_REMOTE_STATE> RemoteStates { get; }
        /// <summary>
        /// The limit is stored as given; zero or negative values are not rejected here.
        /// </summary>
        public int Limit { get; }
    }
}
