/*
 * Converts GraphQL client result objects for font families, their styles and each style's
 * variations into the contract models. HandleFamilyNodes picks the concrete family kind and passes
 * its styles connection to MapStylesConnection. That method maps each node through MapStyle, which
 * builds classification, access status and a variations connection. Each variation is read through
 * dynamic member access in MapVariationCore, and paging data goes through MapPageInfo. All members
 * are static and share no state, so the methods can be called in any order.
 */
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.GraphQLClient.Wrappers;

public static class StrawberryClientToQuaneroWrapper
{
    /// <summary>
    /// A family matching neither interface still yields a Family, with empty Id and Name and null
    /// Foundry and Styles. The two type checks are independent: if one object matched both, the
    /// imported branch runs second and overwrites id, name and styles, while foundry keeps the
    /// inventory value.
    /// </summary>
    public static Family HandleFamilyNodes(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes family)
    {
        // Starting from empty strings rather than null means an unmatched family kind gives empty
        // Id and Name.
        string? id = string.Empty;
        string? name = string.Empty;
        string? foundry = null;
        StylesConnection? styles = null;

        if (family is Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_InventoryFamily inventoryFamily)
        {
            id = inventoryFamily.Id;
            name = inventoryFamily.Name;
            // Only the inventory kind carries a foundry, and the name is null when Foundry itself
            // is absent.
            foundry = inventoryFamily.Foundry?.Name;
            styles = MapStylesConnection(inventoryFamily.Styles);
        }
        if (family is Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_ImportedFamily importedFamily)
        {
            id = importedFamily.Id;
            name = importedFamily.Name;
            styles = MapStylesConnection(importedFamily.Styles);
        }

        return new Family
        {
           Id = id,
           Name = name,
           Foundry = foundry,
           Styles = styles
        };

    }

    /// <summary>
    /// A null connection maps to null, and a null Nodes list stays null rather than becoming empty.
    /// This overload and the next have identical bodies, and each binds to the MapStyle overload
    /// matching its own node type.
    /// </summary>
    public static StylesConnection? MapStylesConnection(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles? styles)
    {
        if (styles == null)
        {
            return null;
        }

        // The Where/Select pair drops null results and tells the compiler the rest are non-null.
        // For example, three nodes with one null give a two-item list, while TotalCount still
        // comes from the source, so Nodes.Count can be lower than TotalCount.
        var styleNodes = styles.Nodes?
            .Select(MapStyle).Where(style => style is not null).Select(style => style!)
            .ToList();

        return new StylesConnection
        {
            Nodes = styleNodes,
            PageInfo = MapPageInfo(styles.PageInfo),
            TotalCount = styles.TotalCount
        };
    }

    /// <summary>
    /// Same mapping as the overload above, for the second generated styles connection type.
    /// </summary>
    public static StylesConnection? MapStylesConnection(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_1? styles)
    {
        if (styles == null)
        {
            return null;
        }

        var styleNodes = styles.Nodes?
            .Select(MapStyle).Where(style => style is not null).Select(style => style!)
            .ToList();

        return new StylesConnection
        {
            Nodes = styleNodes,
            PageInfo = MapPageInfo(styles.PageInfo),
            TotalCount = styles.TotalCount
        };
    }



    /// <summary>
    /// Only the imported kind sets Is3pf to true and fills Accesses and IsAccessRequested. For an
    /// inventory style these stay false and null, and an unmatched node kind gives empty Id and
    /// Name.
    /// </summary>
    public static Quanero.GraphQLClient.Contracts.Models.Style? MapStyle(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes styleNode)
    {
        if (styleNode is null)
        {
            return null;
        }

        string? id = string.Empty;
        string? name = string.Empty;
        ClassificationInfo? classification = null;
        VariationsConnection? variations = null;
        List<string>? accesses = null;
        bool? isAccessRequested = null;
        bool is3PF = false;


        // In this overload the inventory check runs first, so if both checks matched, the imported
        // branch would overwrite the shared fields.
        if (styleNode is Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 inventoryStyle)
        {
            classification = FormatClassification(inventoryStyle.Classification);
            variations = MapVariationsConnection(inventoryStyle);
            id = inventoryStyle.Id;
            name = inventoryStyle.Name;
        }
        if (styleNode is Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle importedStyle)
        {
            classification = FormatClassification(importedStyle.Classification);
            variations = MapVariationsConnection(importedStyle);
            id = importedStyle.Id;
            name = importedStyle.Name;
            (accesses, isAccessRequested) = MapAccessRequestStatus(importedStyle.AccessRequestStatus);
            is3PF = true;
        }

        return new Quanero.GraphQLClient.Contracts.Models.Style
        {
            Id = id,
            Name = name,
            Classification = classification,
            Variations = variations,
            Accesses = accesses,
            IsAccessRequested = isAccessRequested,
            Is3pf = is3PF
        };
    }

    /// <summary>
    /// Same output as the overload above, but with the checks in the opposite order.
    /// </summary>
    public static Quanero.GraphQLClient.Contracts.Models.Style? MapStyle(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1 styleNode)
    {
        if (styleNode is null)
        {
            return null;
        }

        string? id = string.Empty;
        string? name = string.Empty;
        ClassificationInfo? classification = null;
        VariationsConnection? variations = null;
        List<string>? accesses = null;
        bool? isAccessRequested = null;
        bool is3PF = false;


        if (styleNode is Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle importedStyle)
        {
            classification = FormatClassification(importedStyle.Classification);
            variations = MapVariationsConnection(importedStyle);
            id = importedStyle.Id;
            name = importedStyle.Name;
            (accesses, isAccessRequested) = MapAccessRequestStatus(importedStyle.AccessRequestStatus);
            is3PF = true;
        }
        // Running after the imported branch, this block overwrites classification, variations, id
        // and name if both checks matched. Accesses, isAccessRequested and is3PF set by the
        // imported branch are left as they are.
        if (styleNode is Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 inventoryStyle)
        {
            classification = FormatClassification(inventoryStyle.Classification);
            variations = MapVariationsConnection(inventoryStyle);
            id = inventoryStyle.Id;
            name = inventoryStyle.Name;
        }

        return new Quanero.GraphQLClient.Contracts.Models.Style
        {
            Id = id,
            Name = name,
            Classification = classification,
            Variations = variations,
            Accesses = accesses,
            IsAccessRequested = isAccessRequested,
            Is3pf = is3PF
        };
    }

    /// <summary>
    /// A null status gives (null, null). A null Accesses list gives a null first item, while
    /// IsAccessRequested is still passed through.
    /// </summary>
    private static (List<string>?, bool?) MapAccessRequestStatus(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? accessRequestStatus)
    {
        if (accessRequestStatus == null)
        {
            return (null, null);
        }

        return (
            accessRequestStatus.Accesses?.Select(FormatAccesses).ToList(),
            accessRequestStatus.IsAccessRequested
        );

    }

    /// <summary>
    /// The three known members map to fixed upper-case strings. Any other value falls back to the
    /// enum's own ToString name, so the output format differs for it.
    /// </summary>
    private static string FormatAccesses(Quanero.Strawberry.GraphClient.BYOFFontAccess accesses)
    {
        switch (accesses)
        {
            case Quanero.Strawberry.GraphClient.BYOFFontAccess.CanRequest:
                return "CAN_REQUEST";
            case Quanero.Strawberry.GraphClient.BYOFFontAccess.FullAccess:
                return "FULL_ACCESS";
            case Quanero.Strawberry.GraphClient.BYOFFontAccess.RestrictedAccess:
                 return "RESTRICTED_ACCESS";
            default:
                return accesses.ToString();
        }
    }


    /// <summary>
    /// Returns null for a null style or a null Variations connection. Each node is mapped with the
    /// owning style's Id attached, and null results are filtered out as for styles.
    /// </summary>
    public static VariationsConnection? MapVariationsConnection(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 style)
    {
        if (style == null) return null;

        var theVariations = style.Variations;

        if (theVariations == null) return null;

        // The lambda captures the style so MapVariation can stamp its Id on every variation.
        var variationNodes = theVariations.Nodes?
            .Select(node => MapVariation(style, node))
            .Where(variation => variation is not null).Select(variation => variation!)
            .ToList();


        return new VariationsConnection
        {
            Nodes = variationNodes,
            PageInfo = MapPageInfo(theVariations.PageInfo),
            TotalCount = theVariations.TotalCount
        };

    }

    public static VariationsConnection? MapVariationsConnection(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle style)
    {
        if (style == null) return null;

        var theVariations = style.Variations;

        if (theVariations == null) return null;

        var variationNodes = theVariations.Nodes?
            .Select(node => MapVariation(style, node))
            .Where(variation => variation is not null).Select(variation => variation!)
            .ToList();


        return new VariationsConnection
        {
            Nodes = variationNodes,
            PageInfo = MapPageInfo(theVariations.PageInfo),
            TotalCount = theVariations.TotalCount
        };

    }

    /// <summary>
    /// The node is typed object because MapVariationCore reads its members dynamically. This
    /// overload and the next differ only in which style type supplies the Id.
    /// </summary>
    public static Quanero.GraphQLClient.Contracts.Models.Variation? MapVariation(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1 style, object variation)
    {
        return MapVariationCore(variation, style.Id);
    }

    public static Quanero.GraphQLClient.Contracts.Models.Variation? MapVariation(Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle style, object variation)
    {
        return MapVariationCore(variation, style.Id);
    }

    /// <summary>
    /// Members are bound at runtime, so a member the node lacks throws. Only the five optional
    /// members below are guarded by try/catch. Every member read in the object initializer, such as
    /// PsName or Channel, must exist or the call throws.
    /// </summary>
    private static Quanero.GraphQLClient.Contracts.Models.Variation? MapVariationCore(dynamic variation, string? styleId)
    {
        if (variation == null)
            return null;

        string? activationState = null;
        // Kept in its own try so a missing ActivatedStatus does not also discard the four values
        // below.
        try { activationState = (string?)variation.ActivatedStatus?.ActivationState; } catch { }

        string? fd = null, fmt = null, fdi = null;
        int? fontSenseVersionSequence = null;
        // All four reads share one try, so the first failure leaves it and every later one null.
        // For example, a missing TypographyFamilyName keeps fd but leaves fmt, fdi and
        // fontSenseVersionSequence null.
        try
        {
            fd = (string?)variation.TypographicSubFamilyName;
            fmt = (string?)variation.TypographyFamilyName;
            fdi = (string?)variation.VariationIdentifier?.ToString();
            fontSenseVersionSequence = (int?)variation.VersionSequence;
        }
        catch { }

        // The raw Md5 goes to the constructor, possibly null, while the Md5 property gets an
        // empty-string fallback. Most strings default to empty, but GlyphCount,
        // VariationIdentifier and VersionSequence stay nullable. ExpiryDate is cast to
        // DateTimeOffset and taken as UTC, so 10:00 at +02:00 becomes 08:00.
        var result = new Quanero.GraphQLClient.Contracts.Models.Variation(variation.Md5)
        {
            Id = (string?)variation.Id ?? string.Empty,
            Name = (string?)variation.Name ?? string.Empty,
            Md5 = (string?)variation.Md5 ?? string.Empty,
            PsName = (string?)variation.PsName ?? string.Empty,
            FontSenseId = (string?)variation.FontSenseId ?? string.Empty,
            Format = (string?)variation.Format ?? string.Empty,
            IsCustom = (bool?)variation.IsCustom ?? false,
            GlobalCustomerId = ((string?)variation.GlobalCustomerId?.ToString()) ?? string.Empty,
            Version = (string?)variation.Version ?? string.Empty,
            ExpiryDate = variation.ExpiryDate != null
                ? (DateTime?)((DateTimeOffset)variation.ExpiryDate).UtcDateTime
                : null,
            IsUnavailable = (bool?)variation.IsUnavailable ?? false,
            PimId = (string?)variation.PimId ?? string.Empty,
            GlyphCount = (int?)variation.GlyphCount,
            Variety = (string?)variation.Variety ?? string.Empty,
            UpgradeNote = (string?)variation.UpgradeNote ?? string.Empty,
            MaterialNumber = (string?)variation.MaterialNumber ?? string.Empty,
            Channel = (string?)variation.Channel ?? string.Empty,
            TypographicSubFamilyName = fd ?? string.Empty,
            TypographyFamilyName = fmt ?? string.Empty,
            ActivationState = activationState ?? string.Empty,
            VariationIdentifier = fdi,
            VersionSequence = fontSenseVersionSequence
        };

        // A null style Id becomes an empty string, matching the other string fallbacks.
        result.StyleId = styleId ?? string.Empty;

        return result;
    }

    /// <summary>
    /// Weight, Stretch and Style are read dynamically and turned into text with ToString, so enum
    /// values become their member names. Each absent value becomes an empty string, and a null
    /// classification returns null.
    /// </summary>
    public static ClassificationInfo? FormatClassification(dynamic? classification)
    {
        if (classification == null)
        {
            return null;
        }

        var result = new ClassificationInfo();
        result.Weight = ((string?)classification.Weight?.ToString()) ?? string.Empty;
        result.Stretch = ((string?)classification.Stretch?.ToString()) ?? string.Empty;
        result.Style = ((string?)classification.Style?.ToString()) ?? string.Empty;

        return result;
    }

    /// <summary>
    /// The three members are cast straight to int and bool, so a non-null pageInfo must carry
    /// non-null PageNum, PageSize and HasNextPage or the cast throws. Only a null pageInfo as a
    /// whole maps to null.
    /// </summary>
    public static PageInfo? MapPageInfo(dynamic pageInfo)
    {
        if (pageInfo == null)
        {
            return null;
        }

        var result = new PageInfo();
        result.PageNumber = (int)pageInfo.PageNum!;
        result.PageSize = (int)pageInfo.PageSize!;
        result.HasNextPage = (bool)pageInfo.HasNextPage!;

        return result;
    }

}
