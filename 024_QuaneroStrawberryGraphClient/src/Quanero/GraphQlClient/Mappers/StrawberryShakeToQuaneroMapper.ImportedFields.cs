/*
 * Builds an imported desktop variation record from a dynamically typed projection by grouping its
 * properties into identity, format, imported-metadata and status parts. Because the parameter is
 * dynamic, each property read is bound at run time, so a property the object lacks fails at run
 * time rather than at compile time.
 */
using System;
using Quanero.GraphQLClient;

namespace Quanero.GraphQLClient.Mappers
{
    /// <summary>
    /// Maps StrawberryShake projections to QUANERO contracts.
    /// </summary>
    public static partial class StrawberryShakeToQuaneroMapper
    {
        /// <summary>
        /// A null ActivatedStatus gives a null activation state instead of throwing. All other
        /// values are passed by position, so each argument's order must match its constructor's
        /// parameter order.
        /// </summary>
        private static ImportedDesktopVariationFields ToImportedFields(dynamic variation) =>
            new(
                new DesktopVariationIdentityFields(
                    variation.Md5,
                    variation.PsName,
                    variation.Id,
                    variation.PimId,
                    variation.Name,
                    variation.FontSenseId),
                new DesktopVariationFormatFields(
                    variation.Format,
                    variation.Version,
                    variation.GlyphCount,
                    variation.Variety,
                    variation.UpgradeNote,
                    variation.MaterialNumber,
                    variation.IsCustom),
                new ImportedVariationMetadataFields(variation.GlobalCustomerId, variation.Channel, variation.ExpiryDate, variation.ImportScope),
                new VariationStatusFields(variation.ActivatedStatus?.ActivationState, variation.IsUnavailable));
    }
}
