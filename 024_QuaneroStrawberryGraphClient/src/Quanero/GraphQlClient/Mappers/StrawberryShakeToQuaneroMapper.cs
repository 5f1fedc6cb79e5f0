/*
 * Converts GraphQL client query results (font families, user font lists, synced variations,
 * similar fonts and font differences) into the application's response and Variation models. The
 * family path runs in two stages: MapFamilyDataToFontMetaDataResponse builds a
 * FontMetaDataResponse from the query result, then ParseFamilyMetaDataFromFamilyData flattens its
 * families, styles and variations into one list of Variation objects. The other public methods
 * each map one query result in a single pass. They mostly skip null entries and replace null
 * collections with empty lists, and several keys (Md5, EndCursor, activation state) decide whether
 * an item is kept or how it is flagged. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQLClient.Wrappers;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQLClient.Mappers
{
    public static partial class StrawberryShakeToQuaneroMapper
    {
        private const string ActivatedState = "Activated";

        public static IDictionary<string, object> MapFamilyDataToVariationMetaData(
            object node)
        {
            // The node is stored as the single value, so each call returns a fresh dictionary with
            // exactly one entry.
            return new Dictionary<string, object>
            {
                // only one node important for graphql, object with key empty string to signal family
                { string.Empty, node }
            };
        }

        public static FontMetaDataResponse? MapFamilyDataToFontMetaDataResponse(
            IGetVariationsMetaData_GetFamilies getFamilies)
        {
            if (getFamilies == null)
                return null;

            // Results of HandleFamilyNodes are filtered with OfType<Family>, which drops nulls and
            // anything that is not a Family; a null Nodes collection gives an empty list.
            var nodes = getFamilies.Nodes?.Select(
                StrawberryClientToQuaneroWrapper.HandleFamilyNodes)
                .OfType<Family>()
                .ToList() ?? new List<Family>();
            // A missing PageInfo produces page 0, size 0 and no next page rather than a null
            // PageInfo; TotalCount is copied both here and onto the response.
            var pageInfo = new PageInfo
            {
                PageNumber = getFamilies.PageInfo?.PageNum ?? 0,
                PageSize = getFamilies.PageInfo?.PageSize ?? 0,
                HasNextPage = getFamilies.PageInfo?.HasNextPage ?? false,
                TotalCount = getFamilies.TotalCount,
            };
            return new FontMetaDataResponse
            {
                Nodes = nodes,
                PageInfo = pageInfo,
                TotalCount = getFamilies.TotalCount,
                TotalStyleCount = getFamilies.TotalStyleCount,
                TotalVariationCount = getFamilies.TotalVariationCount,
            };
        }

        public static IList<Variation> ParseFamilyMetaDataFromFamilyData(
            FontMetaDataResponse? response)
        {
            // A null response yields an empty list, never null, so callers can enumerate the
            // result directly.
            if (response != null)
            {
                return ExtractFontMetaDataFromResponse(response);
            }

            return new List<Variation>();
        }

        public static IList<Variation> MapUserFontListDataToVariations(
            IGetUserFontList_GetStylesOfAllFontLists stylesOfAllFontLists)
        {
            // Flattens every style's variations into one list; the style id is computed once per
            // style and passed to each of its variations. Null Styles, Nodes or Variations
            // collections contribute nothing.
            return stylesOfAllFontLists.Styles?.Nodes?.SelectMany(style =>
            {
                string styleId = GetUserFontListStyleId(style);
                return style.Variations?.Nodes?.Select(variation =>
                    MapUserFontListStyleToVariation(variation, styleId)) ?? [];
            }).ToList() ?? new List<Variation>();
        }

        /// <summary>
        /// Because pageInfo is dynamic, member lookup happens at run time: an object without
        /// PageNum, PageSize or HasNextPage, or with values that cannot convert to the PageInfo
        /// property types, throws when this runs rather than at compile time.
        /// </summary>
        public static PageInfo? MapPageInfo(dynamic? pageInfo)
        {
            if (pageInfo == null)
            {
                return null;
            }

            return new PageInfo
            {
                PageNumber = pageInfo.PageNum,
                PageSize = pageInfo.PageSize,
                HasNextPage = pageInfo.HasNextPage
            };
        }

        private static List<Variation> ExtractFontMetaDataFromResponse(
            FontMetaDataResponse response)
        {
            // Flattens three levels, family to style to variation, keeping their order; for
            // example, two families with one style of three variations each give six results. Null
            // Styles or Variations are treated as empty.
            return response.Nodes?.SelectMany(node =>
            {
                return node.Styles?.SelectMany(style =>
                {
                    return (style.Variations == null ? [] : style.Variations)
                    .Select(variation =>
                    {
                        return AddFontMetaDataResultsOnVariations(variation, style, node);
                    });
                }) ?? [];
            }).ToList() ?? new List<Variation>();
        }

        private static Variation AddFontMetaDataResultsOnVariations(
            Variation variation,
            Style style,
            Family node)
        {
            // Builds a new Variation combining the variation's own fields with its style's and
            // family's, so the input objects are not changed. Null strings become string.Empty,
            // StyleName and Style both take Classification.Style, and a null IsVariable becomes
            // false. The constructor receives the raw Md5, which may be null, while the Md5
            // property is then set to a non-null value.
            var variationAndStyleInfo = new Variation(variation.Md5)
            {
                FontSenseId = variation.FontSenseId ?? string.Empty,
                Id = variation.Id ?? string.Empty,
                Md5 = variation.Md5 ?? string.Empty,
                PsName = variation.PsName ?? string.Empty,
                FamilyId = node.Id ?? string.Empty,
                Name = variation.Name ?? string.Empty,
                FontName = style.Name ?? string.Empty,
                StyleName = style.Classification?.Style ?? string.Empty,
                StyleId = style.Id ?? string.Empty,
                FamilyName = node.Name ?? string.Empty,
                Foundry = node.Foundry ?? string.Empty,
                Style = style.Classification?.Style ?? string.Empty,
                Weight = style.Classification?.Weight ?? string.Empty,
                Stretch = style.Classification?.Stretch ?? string.Empty,
                Format = variation.Format ?? string.Empty,
                Version = variation.Version ?? string.Empty,
                ExpiryDate = variation.ExpiryDate,
                IsUnavailable = variation.IsUnavailable,
                Accesses = style.Accesses,
                IsAccessRequested = style.IsAccessRequested,
                Is3pf = style.Is3pf,
                IsVariable = style.IsVariable.GetValueOrDefault(),
                PimId = variation.PimId,
                GlyphCount = variation.GlyphCount,
                Variety = variation.Variety,
                UpgradeNote = variation.UpgradeNote,
                MaterialNumber = variation.MaterialNumber,
                Channel = variation.Channel,
                TypographicSubFamilyName = variation.TypographicSubFamilyName,
                TypographyFamilyName = variation.TypographyFamilyName,
                ActivationState = variation.ActivationState,
                VariationIdentifier = variation.VariationIdentifier,
                VersionSequence = variation.VersionSequence
            };
            return variationAndStyleInfo;
        }

        /// <summary>
        /// Maps GetSyncedVariations data to SyncedVariationsResponse
        /// </summary>
        public static SyncedVariationsResponse? MapGetSyncedVariationsDataToSyncedVariationsResponse(
            IGetSyncedVariations_GetSyncedVariations data)
        {
            // int.TryParse succeeds only for a plain integer cursor; for example "42" gives 42,
            // while any other text or a null cursor gives 0.
            var response = new SyncedVariationsResponse
            {
                // Cursor values is not accurate, GraphQL abscenece library only provides start and end cursor values which graphql_cursor is base64 encoded
                Cursor = int.TryParse(data.PageInfo?.EndCursor, out int cursor) ? cursor : 0,
                HasNextPage = data.PageInfo?.HasNextPage ?? false,
                TotalCount = data.TotalCount,
                Variations = new List<SyncedVariation>()
            };

            // Process nodes if available
            if (data.Nodes != null && data.Nodes.Count > 0)
            {
                foreach (var node in data.Nodes)
                {
                    // Null nodes and nodes with a null or empty Md5 are skipped, so Variations can
                    // hold fewer entries than Nodes.
                    if (node != null && !string.IsNullOrEmpty(node.Md5))
                    {
                        // Activation states are sometimes null in service
                        var isSynced = false;
                        // Both type checks run in turn, so a node matching both interfaces takes
                        // the inventory result; a node of neither type stays unsynced.
                        if (node is IGetSyncedVariations_GetSyncedVariations_Nodes_ImportedDesktopVariation imported)
                        {
                            isSynced = IsActivationState(imported.ActivatedStatus?.ActivationState, ActivatedState);
                        }
                        if (node is IGetSyncedVariations_GetSyncedVariations_Nodes_InventoryDesktopVariation inventory)
                        {
                            isSynced = IsActivationState(inventory.ActivatedStatus?.ActivationState, ActivatedState);
                        }

                        // Every entry carries the same page-level CursorId. CorrelationId is a new
                        // GUID per entry, so mapping the same data twice gives different ids.
                        response.Variations.Add(new SyncedVariation
                        {
                            // On the desktop side we don't need FontId/UUID because variation id is DTVariation id
                            FontId = string.Empty,
                            FontMd5 = node.Md5,
                            IsSynced = isSynced,
                            CursorId = response.Cursor,
                            CorrelationId = Guid.NewGuid().ToString()
                        });
                    }
                }
            }

            return response;
        }

        public static SimilarFontsResponse MapSimilarFontsResponse(
            IGetSimilarFonts_GetSimilarFonts data)
        {
            // Throws ArgumentNullException on null input. The list capacity is preset from the
            // node count, although skipped nodes can leave it partly unused.
            ArgumentNullException.ThrowIfNull(data);

            var variations = new List<Variation>(data.Nodes?.Count ?? 0);

            if (data.Nodes != null)
            {
                foreach (var node in data.Nodes)
                {
                    if (node == null)
                    {
                        continue;
                    }

                    // Only desktop or web variations with a non-blank Md5 are mapped. Any other
                    // node type, or a blank Md5, yields null and is dropped; this guard is what
                    // the Md5! in the factory methods relies on.
                    var variation = node switch
                    {
                        IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation desktop
                            when !string.IsNullOrWhiteSpace(desktop.Md5) => CreateDesktopVariation(desktop),
                        IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation web
                            when !string.IsNullOrWhiteSpace(web.Md5) => CreateWebVariation(web),
                        _ => null
                    };

                    if (variation != null)
                    {
                        variations.Add(variation);
                    }
                }
            }

            var response = new SimilarFontsResponse
            {
                Variations = variations,
                TotalCount = data.TotalCount
            };

            // Unlike the family mapping, a missing PageInfo here leaves the response's PageInfo
            // null instead of filling in zero defaults.
            response.PageInfo = data.PageInfo is { } pageInfo
            ? new PageInfo
            {
                PageNumber = pageInfo.PageNum,
                PageSize = pageInfo.PageSize,
                HasNextPage = pageInfo.HasNextPage
            }
            : null;

            return response;
        }

        public static IList<FontDifferencePair> MapFontDifferenceResponse(
            IReadOnlyList<IGetFontDifference_FontDifference> pairs)
        {
            // Null pairs are skipped. A null Changes list becomes an empty list, and null change
            // entries are filtered out before mapping, with null ChangeType or Category becoming
            // string.Empty.
            ArgumentNullException.ThrowIfNull(pairs);

            var result = new List<FontDifferencePair>(pairs.Count);

            foreach (var pair in pairs)
            {
                if (pair == null)
                {
                    continue;
                }

                result.Add(new FontDifferencePair
                {
                    Severity = pair.Severity,
                    FromMd5 = pair.FromMd5,
                    ToMd5 = pair.ToMd5,
                    Changes = pair.Changes?
                        .Where(change => change != null)
                        .Select((change) => new FontDifferenceChange
                        {
                            ChangeType = change.ChangeType ?? string.Empty,
                            Category = change.Category ?? string.Empty,
                            Field = change.Field // It is important to pass the field as it is of type object as PsName can be array or value or something else
                        })
                        .ToList() ?? new List<FontDifferenceChange>()
                });
            }

            return result;
        }

        private static Variation CreateDesktopVariation(
            IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryDesktopVariation desktop)
        {
            // Desktop and web mapping differ only in the style helpers used for FontName,
            // FamilyName and StyleId. Fields other than Md5 are copied as they are, including
            // nulls.
            return new Variation(desktop.Md5!)
            {
                Id = desktop.Id,
                Name = desktop.Name,
                PsName = desktop.PsName,
                Format = desktop.Format,
                Version = desktop.Version,
                FontName = GetFontNameFromStyle(desktop.Style),
                FamilyName = GetFamilyNameFromStyle(desktop.Style),
                StyleId = GetStyleIdFromStyle(desktop.Style),
                TypographyFamilyName = desktop.TypographyFamilyName,
                TypographicSubFamilyName = desktop.TypographicSubFamilyName,
                Accesses = MapSimilarFontsUserAccess(desktop.UserAccess?.Accesses)
            };
        }

        private static Variation CreateWebVariation(
            IGetSimilarFonts_GetSimilarFonts_Nodes_InventoryWebVariation web)
        {
            // Mirrors CreateDesktopVariation for web nodes, reading style data through the
            // web-style helpers.
            return new Variation(web.Md5!)
            {
                Id = web.Id,
                Name = web.Name,
                PsName = web.PsName,
                Format = web.Format,
                Version = web.Version,
                FontName = GetFontNameFromWebStyle(web.Style),
                FamilyName = GetFamilyNameFromWebStyle(web.Style),
                StyleId = GetStyleIdFromWebStyle(web.Style),
                TypographyFamilyName = web.TypographyFamilyName,
                TypographicSubFamilyName = web.TypographicSubFamilyName,
                Accesses = MapSimilarFontsUserAccess(web.UserAccess?.Accesses)
            };
        }

        private static List<string> MapSimilarFontsUserAccess(
            IReadOnlyList<BYOFFontAccess>? accesses)
        {
            // A null or empty access list yields a new empty list, so Accesses is never null on
            // similar-font variations.
            if (accesses == null || accesses.Count == 0)
            {
                return new List<string>();
            }

            return accesses.Select(FormatBYOFFontAccess).ToList();
        }

        private static string? GetFontNameFromStyle(
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style? style)
        {
            // Returns a name only when the style is an InventoryStyle; any other style type, or
            // null, gives null.
            return style is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle inventoryStyle
                ? inventoryStyle.Name
                : null;
        }

        private static string? GetFamilyNameFromStyle(
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style? style)
        {
            // Both conditions must hold: the style must be an InventoryStyle and its Family an
            // InventoryFamily; otherwise the family name is null.
            return style is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle inventoryStyle
                && inventoryStyle.Family is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily inventoryFamily
                ? inventoryFamily.Name
                : null;
        }

        private static string? GetStyleIdFromStyle(
            IGetSimilarFonts_GetSimilarFonts_Nodes_Style? style)
        {
            // Like GetFontNameFromStyle, this yields an id only for an InventoryStyle and null for
            // anything else.
            return style is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle inventoryStyle
                ? inventoryStyle.Id
                : null;
        }
    }
}
