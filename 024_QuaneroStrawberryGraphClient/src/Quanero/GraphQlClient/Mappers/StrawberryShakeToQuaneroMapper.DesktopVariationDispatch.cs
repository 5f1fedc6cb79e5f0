/*
 * Turns desktop variation nodes from the font-project styles query into project font variations
 * and appends them to a list the caller owns. The shape of each node decides whether it takes the
 * inventory mapping or the imported mapping. Access options for imported styles are built from a
 * status object that is read dynamically at runtime.
 */
using System.Collections.Generic;
using System.Linq;
using Quanero.GraphQLClient.Contracts;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.GraphQLClient.Mappers;

public static partial class StrawberryShakeToQuaneroMapper
{
    /// <summary>
    /// Both members are bound at runtime. A null status gives null for Accesses and for
    /// IsAccessRequested, so it does not throw.
    /// </summary>
    private static DesktopVariationAccessOptions CreateImportedStyleAccessOptions(dynamic? accessRequestStatus)
        => CreateImportedStyleAccessOptionsCore(
            accessRequestStatus?.Accesses,
            accessRequestStatus?.IsAccessRequested);

    private static DesktopVariationAccessOptions CreateImportedStyleAccessOptionsCore(
        IReadOnlyList<Quanero.Strawberry.GraphClient.BYOFFontAccess>? accesses,
        bool? isAccessRequested)
    {
        // Null accesses stay null rather than becoming an empty list. Each access is formatted in
        // its original order.
        var mappedAccesses = accesses?.Select(FormatBYOFFontAccess).ToList();
        return new DesktopVariationAccessOptions(true, mappedAccesses, isAccessRequested);
    }

    /// <summary>
    /// The hierarchy and access values are passed unchanged to whichever core mapper is chosen. At
    /// most one variation is added per call.
    /// </summary>
    private static void AppendDesktopVariation(
        List<ProjectFontVariation> variations,
        dynamic variation,
        DesktopVariationHierarchyContext hierarchy,
        DesktopVariationAccessOptions access = default)
    {
        // The cast to object makes the switch test the runtime type with ordinary pattern
        // matching. A node that matches no case is skipped and adds nothing.
        switch ((object)variation)
        {
            // Each numbered interface has its own case, and the To*Fields converters reduce them
            // to common fields so that one core mapper serves them all. The first matching case
            // wins.
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_3 inventory:
                variations.Add(MapInventoryDesktopVariationCore(hierarchy, ToInventoryFields(inventory), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_3 imported:
                variations.Add(MapImportedDesktopVariationCore(hierarchy, ToImportedFields(imported), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2 inventory:
                variations.Add(MapInventoryDesktopVariationCore(hierarchy, ToInventoryFields(inventory), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2 imported:
                variations.Add(MapImportedDesktopVariationCore(hierarchy, ToImportedFields(imported), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation inventory:
                variations.Add(MapInventoryDesktopVariationCore(hierarchy, ToInventoryFields(inventory), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation imported:
                variations.Add(MapImportedDesktopVariationCore(hierarchy, ToImportedFields(imported), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_1 inventory:
                variations.Add(MapInventoryDesktopVariationCore(hierarchy, ToInventoryFields(inventory), access));
                break;
            case Quanero.Strawberry.GraphClient.IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_1 imported:
                variations.Add(MapImportedDesktopVariationCore(hierarchy, ToImportedFields(imported), access));
                break;
        }
    }
}
