using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Quanero.Strawberry.GraphClient
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile
    {
        global::System.Nullable<global::System.Guid> Id { get; }
        global::System.Boolean IsActive { get; }
        global::System.Nullable<global::System.Boolean> ByofEulaAccepted { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_User User { get; }
        global::System.Nullable<global::System.DateTimeOffset> TempUserExpiryDate { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role Role { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer Customer { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Teams> Teams { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference Preference { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Customer
    {
        global::System.String Id { get; }
        global::System.String Name { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer_Entitlement Entitlement { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer_Settings Settings { get; }
        global::System.Boolean IsTrial { get; }
        global::Quanero.Strawberry.GraphClient.ProductType ProductType { get; }
        global::System.String CustomLogoUrl { get; }
        global::System.String DisplayName { get; }
        global::System.Nullable<global::System.Double> CustomLogoUploadedAt { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Customer_Entitlement
    {
        global::System.Int32 SeatsAvailable { get; }
        global::System.Boolean AllowImportedFonts { get; }
        global::System.Boolean IsLicenseManagementEnabled { get; }
        global::System.Boolean AllowDownload { get; }
        global::System.Boolean AllowWebFontAccess { get; }
        global::System.Int32 PageViewLimit { get; }
        global::System.Int32 WebImpressionLimit { get; }
        global::System.Boolean AllowSelfHostingKits { get; }
        global::System.Nullable<global::System.Boolean> IsAISearchEnabled { get; }
        global::System.Nullable<global::System.Boolean> IsWhatTheFontEnabled { get; }
        global::System.Nullable<global::System.Boolean> IsFontBridgeEnabled { get; }
        global::System.Int32 FontBridgeSeatCount { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Customer_Settings
    {
        global::System.Nullable<global::System.Boolean> AllowFontFormatSelectionInFontList { get; }
        global::System.Boolean IsProjectManagementEnabled { get; }
        global::System.Nullable<global::System.Boolean> IsSSOEnabled { get; }
        global::System.Boolean ShareIntentForProduction { get; }
        global::System.Boolean MarkUnmarkFontsAsProduction { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Preference
    {
        global::System.Nullable<global::Quanero.Strawberry.GraphClient.AppPreferenceType> AppPreference { get; }
        global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences NotificationPreferences { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Preference_NotificationPreferences
    {
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows> Rows { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows
    {
        global::System.String CategoryName { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels> Channels { get; }
        global::System.String PreferenceCode { get; }
        global::System.String SubCategoryName { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles> SubToggles { get; }
        global::System.Collections.Generic.IReadOnlyList<global::System.String> WhatsIncluded { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels
    {
        global::System.Boolean Applicable { get; }
        global::Quanero.Strawberry.GraphClient.Channel Channel { get; }
        global::Quanero.Strawberry.GraphClient.ChannelState State { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles
    {
        global::System.String EventCode { get; }
        global::Quanero.Strawberry.GraphClient.ChannelState State { get; }
        global::System.String TriggerCode { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Role
    {
        global::System.String Name { get; }
        global::System.Guid Id { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_Permissions> Permissions { get; }
        global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_PermissionGroups> PermissionGroups { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Role_PermissionGroups
    {
        global::System.String Name { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Role_Permissions
    {
        global::System.Int32 Id { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_Teams
    {
        global::System.String Id { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IGetProfileData_GetProfile_User
    {
        global::System.String Email { get; }
        global::System.String FirstName { get; }
        global::System.Nullable<global::System.Guid> Id { get; }
        global::System.String LastName { get; }
        global::System.String JobTitle { get; }
        global::System.Nullable<global::System.Boolean> OnboardingRequired { get; }
    }
}
