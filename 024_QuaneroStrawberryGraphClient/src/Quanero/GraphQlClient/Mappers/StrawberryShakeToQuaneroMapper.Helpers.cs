using Newtonsoft.Json;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Strawberry.GraphClient;

namespace Quanero.GraphQLClient.Mappers;

/// <summary>
/// Mapper members the other parts call that had no body anywhere: profile, variation
/// (de)activation results, user font list styles, similar-font web styles and error details.
/// </summary>
public static partial class StrawberryShakeToQuaneroMapper
{
    public static UserProfile MapUserDataResultToUserProfile(IGetProfileData_GetProfile profile)
    {
        return new UserProfile
        {
            Id = profile.Id ?? Guid.Empty,
            Role = profile.Role is null
                ? null
                : new UserProfileRole
                {
                    Id = profile.Role.Id.ToString(),
                    Name = profile.Role.Name,
                    Permissions = profile.Role.Permissions?.Select(p => new UserProfilePermission { Id = p.Id }).ToList()
                },
            Customer = profile.Customer is null
                ? null
                : new UserProfileCustomer
                {
                    Id = profile.Customer.Id,
                    Name = profile.Customer.Name,
                    IsTrial = profile.Customer.IsTrial,
                    Settings = profile.Customer.Settings is null
                        ? null
                        : new UserProfileCustomerSettings { IsProjectManagementEnabled = profile.Customer.Settings.IsProjectManagementEnabled }
                },
            User = profile.User is null
                ? null
                : new UserProfileUser
                {
                    Id = profile.User.Id ?? Guid.Empty,
                    Email = profile.User.Email,
                    FirstName = profile.User.FirstName,
                    LastName = profile.User.LastName
                },
            RawJson = System.Text.Json.JsonSerializer.Serialize(profile, _profileRawJsonOptions)
        };
    }

    /// <summary>
    /// The MD5s of the variations the server reports as activated. Null data gives an empty list.
    /// </summary>
    public static IList<string> MapActivateVariationSuccessfulMd5s(IActivateVariation_ActivateVariation? data)
    {
        if (data?.Styles?.Nodes is null)
        {
            return new List<string>();
        }

        return data.Styles.Nodes
            .SelectMany(style => style.Variations?.Nodes ?? [])
            .Where(v => !string.IsNullOrEmpty(v.Md5) && IsActivationState(v.ActivatedStatus?.ActivationState, ActivatedState))
            .Select(v => v.Md5!)
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// The MD5s of the variations the server returned as no longer activated. Null data gives an
    /// empty list.
    /// </summary>
    public static IList<string> MapDeactivateVariationSuccessfulMd5s(IDeactivateVariation_DeactivateVariation? data)
    {
        if (data?.Styles?.Nodes is null)
        {
            return new List<string>();
        }

        return data.Styles.Nodes
            .SelectMany(style => style.Variations?.Nodes ?? [])
            .Where(v => !string.IsNullOrEmpty(v.Md5) && !IsActivationState(v.ActivatedStatus?.ActivationState, ActivatedState))
            .Select(v => v.Md5!)
            .Distinct()
            .ToList();
    }

    private static bool IsActivationState(string? activationState, string expected)
        => string.Equals(activationState, expected, StringComparison.OrdinalIgnoreCase);

    private static string GetUserFontListStyleId(IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes style)
    {
        return style switch
        {
            IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_InventoryStyle inventory => inventory.Id ?? string.Empty,
            IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_ImportedStyle imported => imported.Id ?? string.Empty,
            _ => string.Empty
        };
    }

    private static Variation MapUserFontListStyleToVariation(
        IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes variation,
        string styleId)
    {
        var (md5, psName, is3pf) = variation switch
        {
            IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation inventory => (inventory.Md5, inventory.PsName, false),
            IGetUserFontList_GetStylesOfAllFontLists_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation imported => (imported.Md5, imported.PsName, true),
            _ => (null, null, false)
        };

        return new Variation(md5)
        {
            PsName = psName,
            StyleId = styleId,
            Is3pf = is3pf
        };
    }

    private static string? GetFontNameFromWebStyle(IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? style)
    {
        return style is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1 inventoryStyle
            ? inventoryStyle.Name
            : null;
    }

    private static string? GetFamilyNameFromWebStyle(IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? style)
    {
        return style is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1 inventoryStyle
            && inventoryStyle.Family is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_Family_InventoryFamily_1 inventoryFamily
            ? inventoryFamily.Name
            : null;
    }

    private static string? GetStyleIdFromWebStyle(IGetSimilarFonts_GetSimilarFonts_Nodes_Style_1? style)
    {
        return style is IGetSimilarFonts_GetSimilarFonts_Nodes_Style_InventoryStyle_1 inventoryStyle
            ? inventoryStyle.Id
            : null;
    }

    private static ProjectFontError MapProjectFontError<TError>(TError error)
        where TError : class
    {
        dynamic detail = error;
        return new ProjectFontError
        {
            Code = (string?)detail.Code,
            Field = (string?)detail.Field,
            Message = (string?)detail.Message
        };
    }
}
