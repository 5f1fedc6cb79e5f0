/*
 * Converts the results of generated GraphQL client mutations that activate or deactivate font
 * families and styles into the program's contract models. Each mutation has its own generated
 * interface types, so each gets a connection mapper and a node mapper. These mappers converge on
 * shared builders: variations go through MapInventoryDesktopVariationConnection, and families and
 * styles go through CreateInventoryFamilyNode and CreateInventoryStyleNode. At every level, OfType
 * keeps only the inventory node variants and skips any other union member. A null connection maps
 * to null, and a null node list gives a null Nodes property rather than an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Newtonsoft.Json;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQLClient.Mappers;

public static partial class StrawberryShakeToQuaneroMapper
{

    /// <summary>
    /// Camel-case serializer options held in one static instance so callers reuse it instead of
    /// building new options, which would also rebuild System.Text.Json's per-instance metadata
    /// cache.
    /// </summary>
    private static readonly JsonSerializerOptions _profileRawJsonOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
    };

    private readonly partial record struct FamilyHierarchyContext(
        string? FamilyId,
        string? FamilyName,
        string? Foundry);

    /// <summary>
    /// Wraps a raw activation state string as given; a null state is kept as null inside a non-null
    /// status object.
    /// </summary>
    private static ProjectFontActivatedStatus CreateVariationActivatedStatus(string? activationState) =>
        new()
        {
            ActivationState = activationState,
        };

    /// <summary>
    /// ActivatedStatus is built only when hasActivatedStatus is true, so a variation whose status
    /// object exists but whose state is null still gets a status. A variation with no status object
    /// gets null, and any activationState passed with it is ignored.
    /// </summary>
    private static ProjectFontVariationNode CreateInventoryDesktopVariationNode(
        string id,
        string md5,
        bool hasActivatedStatus,
        string? activationState) =>
        new()
        {
            Id = id,
            Md5 = md5,
            ActivatedStatus = hasActivatedStatus ? CreateVariationActivatedStatus(activationState) : null,
        };

    /// <summary>
    /// The accessor delegates let one helper serve each mutation's separately generated variation
    /// type. Null ids and hashes become empty strings. For example, a variation with Id null, Md5
    /// "abc" and no ActivatedStatus yields a node with Id "", Md5 "abc" and ActivatedStatus null. A
    /// null input list yields a null connection, and an empty list yields a connection with an
    /// empty Nodes list.
    /// </summary>
    private static ProjectFontVariationConnection? MapInventoryDesktopVariationConnection<TVariation>(
        IReadOnlyList<TVariation>? nodes,
        Func<TVariation, string?> getId,
        Func<TVariation, string?> getMd5,
        Func<TVariation, bool> hasActivatedStatus,
        Func<TVariation, string?> getActivationState) =>
        nodes is null
            ? null
            : new ProjectFontVariationConnection
            {
                Nodes = new List<ProjectFontVariationNode>(nodes.Select(v => CreateInventoryDesktopVariationNode(
                    getId(v) ?? string.Empty,
                    getMd5(v) ?? string.Empty,
                    hasActivatedStatus(v),
                    getActivationState(v)))),
            };

    /// <summary>
    /// This is the only family mapper here that copies the three totals, and it takes them straight
    /// from the response. The deactivate mapper leaves them unset.
    /// </summary>
    private static ProjectFontFamilyConnection? MapActivateFamilyConnection(IActivateFamily_ActivateFamily_Families? families) =>
        families is null
            ? null
            : new ProjectFontFamilyConnection
            {
                TotalCount = families.TotalCount,
                TotalStyleCount = families.TotalStyleCount,
                TotalVariationCount = families.TotalVariationCount,
                Nodes = families.Nodes?.OfType<IActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily>()
                    .Select(MapActivateFamilyNode)
                    .ToList(),
            };

    /// <summary>
    /// Returns a null style connection when either Styles or its Nodes is missing. The family's
    /// ActivatedStatus is passed through unchanged.
    /// </summary>
    private static ProjectFontFamilyNode MapActivateFamilyNode(IActivateFamily_ActivateFamily_Families_Nodes_InventoryFamily family) =>
        CreateInventoryFamilyNode(
            family.Id,
            family.ActivatedStatus,
            family.Styles?.Nodes is null
                ? null
                : new ProjectFontStyleConnection
                {
                    Nodes = family.Styles.Nodes
                        .OfType<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle>()
                        .Select(MapActivateFamilyStyleNode)
                        .ToList(),
                });

    /// <summary>
    /// Styles reached through a family pass no style-level activated status, unlike the
    /// single-style mappers further down. A missing Variations or Nodes gives a null variation
    /// connection.
    /// </summary>
    private static ProjectFontStyleNode MapActivateFamilyStyleNode(
        IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_InventoryStyle style) =>
        CreateInventoryStyleNode(
            style.Id,
            MapInventoryDesktopVariationConnection<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>(
                style.Variations?.Nodes?.OfType<IActivateFamily_ActivateFamily_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>().ToList(),
                v => v.Id,
                v => v.Md5,
                v => v.ActivatedStatus != null,
                v => v.ActivatedStatus?.ActivationState));

    /// <summary>
    /// Maps only Nodes; the response's totals are not copied.
    /// </summary>
    private static ProjectFontFamilyConnection? MapDeactivateFamiliesConnection(IDeactivateFamilies_DeactivateFamilies_Families? families) =>
        families is null
            ? null
            : new ProjectFontFamilyConnection
            {
                Nodes = families.Nodes?.OfType<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily>()
                    .Select(MapDeactivateFamiliesNode)
                    .ToList(),
            };

    /// <summary>
    /// Same shape as MapActivateFamilyNode, but over the deactivate mutation's generated types.
    /// </summary>
    private static ProjectFontFamilyNode MapDeactivateFamiliesNode(IDeactivateFamilies_DeactivateFamilies_Families_Nodes_InventoryFamily family) =>
        CreateInventoryFamilyNode(
            family.Id,
            family.ActivatedStatus,
            family.Styles?.Nodes is null
                ? null
                : new ProjectFontStyleConnection
                {
                    Nodes = family.Styles.Nodes
                        .OfType<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle>()
                        .Select(MapDeactivateFamiliesStyleNode)
                        .ToList(),
                });

    /// <summary>
    /// Like the activate family path, this passes no style-level status to
    /// CreateInventoryStyleNode.
    /// </summary>
    private static ProjectFontStyleNode MapDeactivateFamiliesStyleNode(
        IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_InventoryStyle style) =>
        CreateInventoryStyleNode(
            style.Id,
            MapInventoryDesktopVariationConnection<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>(
                style.Variations?.Nodes?.OfType<IDeactivateFamilies_DeactivateFamilies_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>().ToList(),
                v => v.Id,
                v => v.Md5,
                v => v.ActivatedStatus != null,
                v => v.ActivatedStatus?.ActivationState));

    /// <summary>
    /// Maps the styles returned by the style activation mutation, keeping only inventory style
    /// nodes.
    /// </summary>
    private static ProjectFontStyleConnection? MapActivateStyleConnection(IActivateStyle_ActivateStyle_Styles? styles) =>
        styles is null
            ? null
            : new ProjectFontStyleConnection
            {
                Nodes = styles.Nodes?.OfType<IActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle>()
                    .Select(MapActivateStyleNode)
                    .ToList(),
            };

    /// <summary>
    /// Unlike the family paths, this passes the style's own ActivatedStatus as the third argument
    /// to CreateInventoryStyleNode.
    /// </summary>
    private static ProjectFontStyleNode MapActivateStyleNode(
        IActivateStyle_ActivateStyle_Styles_Nodes_InventoryStyle style) =>
        CreateInventoryStyleNode(
            style.Id,
            MapInventoryDesktopVariationConnection<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>(
                style.Variations?.Nodes?.OfType<IActivateStyle_ActivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>().ToList(),
                v => v.Id,
                v => v.Md5,
                v => v.ActivatedStatus != null,
                v => v.ActivatedStatus?.ActivationState),
            style.ActivatedStatus);

    /// <summary>
    /// Mirrors MapActivateStyleConnection for the deactivate mutation's types.
    /// </summary>
    private static ProjectFontStyleConnection? MapDeactivateStyleConnection(IDeactivateStyle_DeactivateStyle_Styles? styles) =>
        styles is null
            ? null
            : new ProjectFontStyleConnection
            {
                Nodes = styles.Nodes?.OfType<IDeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle>()
                    .Select(MapDeactivateStyleNode)
                    .ToList(),
            };

    /// <summary>
    /// Also passes the style's ActivatedStatus, matching MapActivateStyleNode.
    /// </summary>
    private static ProjectFontStyleNode MapDeactivateStyleNode(
        IDeactivateStyle_DeactivateStyle_Styles_Nodes_InventoryStyle style) =>
        CreateInventoryStyleNode(
            style.Id,
            MapInventoryDesktopVariationConnection<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>(
                style.Variations?.Nodes?.OfType<IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>().ToList(),
                v => v.Id,
                v => v.Md5,
                v => v.ActivatedStatus != null,
                v => v.ActivatedStatus?.ActivationState),
            style.ActivatedStatus);

    /// <summary>
    /// Maps the three named members to upper snake-case strings. Any other value falls back to the
    /// enum's ToString(), so an undefined numeric value such as 7 formats as "7".
    /// </summary>
    private static string FormatBYOFFontAccess(BYOFFontAccess access) => access switch
    {
        BYOFFontAccess.CanRequest => "CAN_REQUEST",
        BYOFFontAccess.FullAccess => "FULL_ACCESS",
        BYOFFontAccess.RestrictedAccess => "RESTRICTED_ACCESS",
        _ => access.ToString(),
    };
}
