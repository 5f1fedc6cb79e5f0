/*
 * Root of the download-url result, holding the single GetSyncedVariations field that wraps the
 * returned nodes.
 */
#nullable enable

using System.CodeDom.Compiler;
using StrawberryShake;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    public partial interface IGetDownloadUrlResult
    {
        global::Quanero.Strawberry.GraphClient.IGetDownloadUrl_GetSyncedVariations GetSyncedVariations { get; }
    }
}
