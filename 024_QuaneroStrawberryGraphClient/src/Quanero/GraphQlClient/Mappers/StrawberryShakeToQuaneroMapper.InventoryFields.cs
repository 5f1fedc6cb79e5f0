/*
 * Maps one variation object, read through dynamic binding, into an inventory record made of
 * identity, format, metadata and status groups filled from its same-named properties.
 */
namespace Quanero.GraphQLClient.Mappers
{
    public static partial class StrawberryShakeToQuaneroMapper
    {
        /// <summary>
        /// Every property read on variation is bound at runtime, so a renamed or absent member
        /// fails only when this runs, not at compile time.
        /// </summary>
        private static InventoryDesktopVariationFields ToInventoryFields(dynamic variation)
        {
            // Arguments are positional, so their order must match each constructor's parameters;
            // swapped same-typed values would go unnoticed.
            DesktopVariationIdentityFields identityFields = new DesktopVariationIdentityFields(
                variation.Md5,
                variation.PsName,
                variation.Id,
                variation.PimId,
                variation.Name,
                variation.FontSenseId);

            DesktopVariationFormatFields formatFields = new DesktopVariationFormatFields(
                variation.Format,
                variation.Version,
                variation.GlyphCount,
                variation.Variety,
                variation.UpgradeNote,
                variation.MaterialNumber,
                variation.IsCustom);

            InventoryVariationMetadataFields metadataFields = new InventoryVariationMetadataFields(
                variation.GlobalCustomerId,
                variation.TypographicSubFamilyName,
                variation.TypographyFamilyName,
                variation.Channel,
                variation.ExpiryDate,
                variation.VariationIdentifier,
                variation.VersionSequence);

            return new InventoryDesktopVariationFields(
                identityFields,
                formatFields,
                metadataFields,
                new VariationStatusFields(variation.ActivatedStatus?.ActivationState, variation.IsUnavailable));
        }
    }
}
