/*
 * Per-user work item pairing a required Variation with optional, settable FontMetaData.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.FontStorage.Contracts.Models;

public class FontStorageProcessingItem
{
    public required Variation Variation { get; set; }
    public FontMetaData? FontMetaData { get; set; }
    public required string UserId { get; init; }
}
