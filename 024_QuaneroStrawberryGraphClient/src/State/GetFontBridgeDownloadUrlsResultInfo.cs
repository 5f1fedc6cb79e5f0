/*
 * Holds the synced-variations connection data of a font-bridge download-URL result as an
 * IOperationResultDataInfo. It reports no entity IDs and a fixed version of 0, so the result
 * carries no links to stored entities.
 */
using System;
using System.Collections.Generic;
using StrawberryShake;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontBridgeDownloadUrlsResultInfo : IOperationResultDataInfo
    {
        public GetFontBridgeDownloadUrlsResultInfo(VariationCursorConnectionData getSyncedVariations)
        {
            GetSyncedVariations = getSyncedVariations;
        }

        public VariationCursorConnectionData GetSyncedVariations { get; }

        public IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds => Array.Empty<global::StrawberryShake.EntityId>();

        public ulong Version => 0UL;

        /// <summary>
        /// The version argument is ignored: the copy wraps the same GetSyncedVariations object and
        /// still reports Version 0.
        /// </summary>
        public IOperationResultDataInfo WithVersion(ulong version)
        {
           return new GetFontBridgeDownloadUrlsResultInfo(GetSyncedVariations);
        }
    }
} 
