/*
 * Turns a style node, read through dynamic GraphQL results, into desktop variation entries
 * appended to a list the caller owns. AppendStyleVariations builds one hierarchy context from the
 * style's id, name and classification plus the family context. It then hands that context and a
 * single set of access options to AppendDesktopVariation for each variation node.
 */
using System.Collections.Generic;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.GraphQLClient.Mappers;

public static partial class StrawberryShakeToQuaneroMapper
{
    private static void AppendStyleVariations(
        dynamic style,
        FamilyHierarchyContext family,
        List<ProjectFontVariation> variations,
        bool isImportedStyle)
    {
        DesktopVariationHierarchyContext hierarchy = CreateStyleHierarchy(
            style.Id,
            style.Name,
            CreateStyleClassification(style.Classification),
            family);
        // Only imported styles get access options derived from their request status; others pass
        // the default value.
        DesktopVariationAccessOptions accessOptions = isImportedStyle
            ? CreateImportedStyleAccessOptions(style.AccessRequestStatus)
            : default(DesktopVariationAccessOptions);

        // A style without variation nodes appends nothing and leaves the list unchanged.
        if (style.Variations?.Nodes == null)
        {
            return;
        }

        foreach (object variation in style.Variations.Nodes)
        {
            AppendDesktopVariation(variations, variation, hierarchy, accessOptions);
        }
    }

    private static FamilyHierarchyContext CreateFamilyContext(
        string? familyId,
        string? familyName,
        string? foundry)
    {
        // Missing id and name become empty strings, but foundry stays nullable.
        return new FamilyHierarchyContext(familyId ?? string.Empty, familyName ?? string.Empty, foundry);
    }

    private static StyleClassificationSource CreateStyleClassification(dynamic? classification)
    {
        if (classification == null)
        {
            // A missing classification yields all-null weight, width and style instead of failing.
            return new StyleClassificationSource(null, null, null);
        }

        return new StyleClassificationSource(
            classification.Weight,
            classification.Stretch,
            classification.Style);
    }

    private static DesktopVariationHierarchyContext CreateStyleHierarchy(
        string? styleId,
        string? styleName,
        StyleClassificationSource classification,
        FamilyHierarchyContext family)
    {
        // Formattable weights use the invariant culture, so 400.5 stays "400.5" under any locale;
        // other weights use plain ToString.
        return new DesktopVariationHierarchyContext(
            styleId ?? string.Empty,
            styleName ?? string.Empty,
            classification.Weight is IFormattable weight
                ? weight.ToString(null, System.Globalization.CultureInfo.InvariantCulture)
                : classification.Weight?.ToString(),
            classification.FontWidth,
            classification.FontStyle,
            family);
    }
}
