/*
 * Turns stored GraphQL response data for profile and project queries into the typed result objects
 * that callers read. Each ResultInfo class wraps the root state record of one operation and
 * reports no entity ids and version 0. The matching ResultFactory receives that info in Create,
 * checks that it is its own info type, and then walks the record from the top down through private
 * Map methods, one per selection level. Each Map method checks the record's __typename, unwraps
 * required fields and builds the result class for that level. Map methods whose names start with
 * MapNonNullable expect a present input, while the others return null when given null.
 */
#pragma warning disable 1591, 0219

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Holds the root asset record for the font project styles operation, with the same shape as
    /// the other info classes below: one constructor argument, one read-only property, no entity
    /// ids and a fixed version.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetFontProjectAllStylesResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        /// <summary>
        /// Stores the reference as given, without a null check, so a null asset is carried through
        /// unchanged.
        /// </summary>
        public GetFontProjectAllStylesResultInfo(Quanero.Strawberry.GraphClient.State.ILibraryAssetData getAsset)
        {
            GetAsset = getAsset;
        }

        /// <summary>
        /// The raw state record; the info itself does no mapping, which is left to a factory.
        /// </summary>
        public Quanero.Strawberry.GraphClient.State.ILibraryAssetData GetAsset { get; }

        /// <summary>
        /// A new array is not allocated on each read; Array.Empty hands back a shared empty
        /// instance. Because the list is empty, this info names no store entities, so none are
        /// tracked for it.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds
        {
            get
            {   
                return global::System.Array.Empty<global::StrawberryShake.EntityId>();
            }
        }

        /// <summary>
        /// Fixed at zero whatever version was asked for.
        /// </summary>
        public ulong Version => 0;

        /// <summary>
        /// Builds a new info over the same asset reference. The version argument is not stored, so
        /// the new info also reports Version 0.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new GetFontProjectAllStylesResultInfo(GetAsset);
    }
    
    
    /// <summary>
    /// Builds the result for the profile query. Create accepts only a GetProfileDataResultInfo and
    /// maps its UserProfileData record, together with its user, role, customer, teams and
    /// preference, into the interface-typed result classes. The factory holds no state, so one
    /// instance can serve any number of calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetProfileDataResultFactory : global::StrawberryShake.IOperationResultDataFactory<Quanero.Strawberry.GraphClient.GetProfileDataResult>
    {
        public GetProfileDataResultFactory()
        {
        }

        /// <summary>
        /// Reports the interface type rather than the concrete GetProfileDataResult class, which is
        /// what the non-generic interface callers see.
        /// </summary>
        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(Quanero.Strawberry.GraphClient.IGetProfileDataResult);

        /// <summary>
        /// The typed entry point. It maps finfo.GetProfile through the non-nullable profile mapper,
        /// so a profile record must be present. Any other info type is rejected.
        /// </summary>
        public Quanero.Strawberry.GraphClient.GetProfileDataResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            // The pattern match both tests the runtime type and binds finfo; a null dataInfo fails
            // the test and lands in the else branch.
            if(dataInfo is GetProfileDataResultInfo finfo)
            {
                return new GetProfileDataResult(MapNonNullableIGetProfileData_GetProfile(finfo.GetProfile));
            }
            else
            {
                // An info for another operation, or null, ends here with this message.
                throw new global::System.ArgumentException("GetProfileDataResultInfo expected.");
            }
        }
        
        /// <summary>
        /// Maps the root profile. The __typename read happens first, so a null record fails there
        /// before any field is looked at.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile MapNonNullableIGetProfileData_GetProfile(Quanero.Strawberry.GraphClient.State.UserProfileData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile result = default;

            // The comparison is ordinal and exact, so "userprofile" or a subtype name does not
            // match and falls to NotSupportedException.
            if (data.__typename.Equals("UserProfile", global::System.StringComparison.Ordinal))
            {
                // Arguments are evaluated left to right. Id, ByofEulaAccepted and
                // TempUserExpiryDate are passed as they are. IsActive and Customer must be present
                // or ArgumentNullException is thrown. User, Role, Teams and Preference go through
                // mappers that return null for null. For example, a record with IsActive null
                // throws before the user is mapped.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_UserProfile(data.Id, data.IsActive is {} __IsActive ? __IsActive : throw new global::System.ArgumentNullException(), data.ByofEulaAccepted, MapIGetProfileData_GetProfile_User(data.User), data.TempUserExpiryDate, MapIGetProfileData_GetProfile_Role(data.Role), MapNonNullableIGetProfileData_GetProfile_Customer(data.Customer ?? throw new global::System.ArgumentNullException()), MapIGetProfileData_GetProfile_TeamsNonNullableArray(data.Teams), MapIGetProfileData_GetProfile_Preference(data.Preference));
            }
            else
            {                
                // Reached for any __typename other than "UserProfile", including a concrete type
                // name that the record was never expected to carry.
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional user: returns null for a missing record. Otherwise it requires the "User"
        /// typename and an Email.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_User MapIGetProfileData_GetProfile_User(Quanero.Strawberry.GraphClient.State.UserData data)
        {
            // Returning null here is what lets the profile carry no user.
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_User result = null;
            
            if (data.__typename.Equals("User", global::System.StringComparison.Ordinal))
            {
                // Only Email is required; FirstName, Id, LastName, JobTitle and OnboardingRequired
                // are passed on even when null.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_User_User(data.Email ?? throw new global::System.ArgumentNullException(), data.FirstName, data.Id, data.LastName, data.JobTitle, data.OnboardingRequired);
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional role: returns null for a missing record. A present role must have a Name, an
        /// Id, and both permission lists.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role MapIGetProfileData_GetProfile_Role(Quanero.Strawberry.GraphClient.State.RoleData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role result = null;
            
            if (data.__typename.Equals("Role", global::System.StringComparison.Ordinal))
            {
                // Checks run in argument order: Name, then Id, then Permissions is checked and
                // mapped, then PermissionGroups is checked and mapped. For example, with Name
                // present, Id null and PermissionGroups null, the exception comes from Id, and
                // neither list is touched.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Role_Role(data.Name is {} __Name ? __Name : throw new global::System.ArgumentNullException(), (data.Id) ?? throw new global::System.ArgumentNullException(), MapNonNullableIGetProfileData_GetProfile_Role_PermissionsNonNullableArray(data.Permissions ?? throw new global::System.ArgumentNullException()), MapNonNullableIGetProfileData_GetProfile_Role_PermissionGroupsNonNullableArray(data.PermissionGroups ?? throw new global::System.ArgumentNullException()));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }

        /// <summary>
        /// Copies the permission list into a new List, one result per element, in the same order.
        /// An empty input gives an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_Permissions> MapNonNullableIGetProfileData_GetProfile_Role_PermissionsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.PermissionData> list)
        {
            // This check duplicates the caller's ?? throw, so a null list fails here too if the
            // mapper is called from elsewhere.
            if (list == null)
            {
                throw new global::System.ArgumentNullException();
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_Permissions>();
            // Each element goes through the non-nullable mapper, so every element must itself be a
            // present "Permission" record.
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProfileData_GetProfile_Role_Permissions(item));
            }
            return items;
        }
        
        /// <summary>
        /// Builds a permission result holding only the Id, which must have a value.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_Permissions MapNonNullableIGetProfileData_GetProfile_Role_Permissions(Quanero.Strawberry.GraphClient.State.PermissionData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_Permissions result = default;

            if (data.__typename.Equals("Permission", global::System.StringComparison.Ordinal))
            {
                // The parentheses around data.Id do not change anything; ?? throws when the Id has
                // no value.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Role_Permissions_Permission((data.Id) ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }


        /// <summary>
        /// Same copying rules as the permission list, for permission groups: input order is kept,
        /// an empty list gives an empty list, and a null list throws.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_PermissionGroups> MapNonNullableIGetProfileData_GetProfile_Role_PermissionGroupsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.PermissionGroupData> list)
        {
            if (list == null)
            {
                throw new global::System.ArgumentNullException();
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_PermissionGroups>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProfileData_GetProfile_Role_PermissionGroups(item));
            }
            return items;
        }
        
        /// <summary>
        /// A permission group carries only its Name, which is required.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_PermissionGroups MapNonNullableIGetProfileData_GetProfile_Role_PermissionGroups(Quanero.Strawberry.GraphClient.State.PermissionGroupData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Role_PermissionGroups result = default;

            if (data.__typename.Equals("PermissionGroup", global::System.StringComparison.Ordinal))
            {
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Role_PermissionGroups_PermissionGroup(data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Maps the customer, which the profile requires. Entitlement may be absent, but Settings
        /// must be present.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer MapNonNullableIGetProfileData_GetProfile_Customer(Quanero.Strawberry.GraphClient.State.CustomerData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer result = default;

            if (data.__typename.Equals("Customer", global::System.StringComparison.Ordinal))
            {
                // Id, Name, Settings, IsTrial and ProductType are required; IsTrial and
                // ProductType are unwrapped through "is {}" patterns. CustomLogoUrl, DisplayName
                // and CustomLogoUploadedAt may stay null. The entitlement is mapped before
                // Settings is checked, so a bad entitlement typename wins over a missing Settings.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Customer_Customer(data.Id ?? throw new global::System.ArgumentNullException(), data.Name ?? throw new global::System.ArgumentNullException(), MapIGetProfileData_GetProfile_Customer_Entitlement(data.Entitlement), MapNonNullableIGetProfileData_GetProfile_Customer_Settings(data.Settings ?? throw new global::System.ArgumentNullException()), data.IsTrial is {} __IsTrial ? __IsTrial : throw new global::System.ArgumentNullException(), data.ProductType is {} __ProductType ? __ProductType : throw new global::System.ArgumentNullException(), data.CustomLogoUrl, data.DisplayName, data.CustomLogoUploadedAt);
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional entitlement: returns null for a missing record. A present one must have its
        /// limits and main flags set.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer_Entitlement MapIGetProfileData_GetProfile_Customer_Entitlement(Quanero.Strawberry.GraphClient.State.EntitlementData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer_Entitlement result = null;
            
            if (data.__typename.Equals("Entitlement", global::System.StringComparison.Ordinal))
            {
                // Nine values are required and three pass through. For example, with
                // SeatsAvailable, AllowImportedFonts and IsLicenseManagementEnabled set but
                // AllowDownload null, the fourth check throws. IsAISearchEnabled,
                // IsWhatTheFontEnabled and IsFontBridgeEnabled are passed as they are, while
                // FontBridgeSeatCount after them is still required.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Customer_Entitlement_Entitlement((data.SeatsAvailable) ?? throw new global::System.ArgumentNullException(), (data.AllowImportedFonts) ?? throw new global::System.ArgumentNullException(), (data.IsLicenseManagementEnabled) ?? throw new global::System.ArgumentNullException(), (data.AllowDownload) ?? throw new global::System.ArgumentNullException(), (data.AllowWebFontAccess) ?? throw new global::System.ArgumentNullException(), (data.PageViewLimit) ?? throw new global::System.ArgumentNullException(), (data.WebImpressionLimit) ?? throw new global::System.ArgumentNullException(), (data.AllowSelfHostingKits) ?? throw new global::System.ArgumentNullException(), data.IsAISearchEnabled, data.IsWhatTheFontEnabled, data.IsFontBridgeEnabled, (data.FontBridgeSeatCount) ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Maps customer settings for the profile query. This selection has five fields, unlike the
        /// single-field settings mapper of the project management factory below.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer_Settings MapNonNullableIGetProfileData_GetProfile_Customer_Settings(Quanero.Strawberry.GraphClient.State.CustomerSettingsData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Customer_Settings result = default;

            if (data.__typename.Equals("CustomerSettings", global::System.StringComparison.Ordinal))
            {
                // IsProjectManagementEnabled, ShareIntentForProduction and
                // MarkUnmarkFontsAsProduction are required; AllowFontFormatSelectionInFontList and
                // IsSSOEnabled pass through.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Customer_Settings_CustomerSettings(data.AllowFontFormatSelectionInFontList, (data.IsProjectManagementEnabled) ?? throw new global::System.ArgumentNullException(), data.IsSSOEnabled, (data.ShareIntentForProduction) ?? throw new global::System.ArgumentNullException(), (data.MarkUnmarkFontsAsProduction) ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }

        /// <summary>
        /// Unlike the role lists, a null teams list is allowed and gives null rather than an empty
        /// list. Elements keep their order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Teams> MapIGetProfileData_GetProfile_TeamsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.TeamData> list)
        {
            // Null here means "no teams field", which callers can tell apart from an empty list.
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Teams>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProfileData_GetProfile_Teams(item));
            }
            return items;
        }
        
        /// <summary>
        /// A team result keeps only the Id, which is required.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Teams MapNonNullableIGetProfileData_GetProfile_Teams(Quanero.Strawberry.GraphClient.State.TeamData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Teams result = default;

            if (data.__typename.Equals("Team", global::System.StringComparison.Ordinal))
            {
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Teams_Team(data.Id ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional preference: returns null for a missing record. AppPreference is passed as is
        /// and the notification preferences are mapped separately.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference MapIGetProfileData_GetProfile_Preference(Quanero.Strawberry.GraphClient.State.UserPreferenceData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference result = null;
            
            if (data.__typename.Equals("UserPreference", global::System.StringComparison.Ordinal))
            {
                // AppPreference needs no mapping. NotificationPreferences may be null, in which
                // case the mapper returns null.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Preference_UserPreference(data.AppPreference, MapIGetProfileData_GetProfile_Preference_NotificationPreferences(data.NotificationPreferences));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional notification preferences: returns null for a missing record. A present record
        /// must have Rows.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences MapIGetProfileData_GetProfile_Preference_NotificationPreferences(Quanero.Strawberry.GraphClient.State.PreferencesData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences result = null;
            
            if (data.__typename.Equals("Preferences", global::System.StringComparison.Ordinal))
            {
                // Rows is required, although it may be empty. A null Rows throws here, before the
                // row list mapper runs.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Preference_NotificationPreferences_Preferences(MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_RowsNonNullableArray(data.Rows ?? throw new global::System.ArgumentNullException()));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }

        /// <summary>
        /// Copies the preference rows in order; a null list throws and an empty one gives an empty
        /// list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows> MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_RowsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.PreferenceRowData> list)
        {
            if (list == null)
            {
                throw new global::System.ArgumentNullException();
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows(item));
            }
            return items;
        }
        
        /// <summary>
        /// Maps one preference row, with its channels and optional sub-toggles.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows(Quanero.Strawberry.GraphClient.State.PreferenceRowData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows result = default;

            if (data.__typename.Equals("PreferenceRow", global::System.StringComparison.Ordinal))
            {
                // CategoryName, Channels, PreferenceCode, SubCategoryName and WhatsIncluded are
                // required. SubToggles may be null. The order decides the error: with CategoryName
                // present and Channels null, the throw happens before PreferenceCode is checked.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_PreferenceRow(data.CategoryName ?? throw new global::System.ArgumentNullException(), MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_ChannelsNonNullableArray(data.Channels ?? throw new global::System.ArgumentNullException()), data.PreferenceCode ?? throw new global::System.ArgumentNullException(), data.SubCategoryName ?? throw new global::System.ArgumentNullException(), MapIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubTogglesNonNullableArray(data.SubToggles), data.WhatsIncluded ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }


        /// <summary>
        /// Copies the channel list in order; a null list throws and each element must be a present
        /// "PreferenceChannel".
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels> MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_ChannelsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.PreferenceChannelData> list)
        {
            if (list == null)
            {
                throw new global::System.ArgumentNullException();
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels(item));
            }
            return items;
        }
        
        /// <summary>
        /// A channel needs all three of its values: Applicable, Channel and State.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels(Quanero.Strawberry.GraphClient.State.PreferenceChannelData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels result = default;

            if (data.__typename.Equals("PreferenceChannel", global::System.StringComparison.Ordinal))
            {
                // Each nullable value is unwrapped with ?? throw, so the result class receives
                // non-null values only.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels_PreferenceChannel((data.Applicable) ?? throw new global::System.ArgumentNullException(), (data.Channel) ?? throw new global::System.ArgumentNullException(), (data.State) ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }


        /// <summary>
        /// Sub-toggles are optional at list level: null gives null. A present list is copied
        /// element by element, in order.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles> MapIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubTogglesNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData> list)
        {
            if (list == null)
            {
                return null;
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles(item));
            }
            return items;
        }
        
        /// <summary>
        /// A sub-toggle needs EventCode, State and TriggerCode.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles MapNonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles(Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData data)
        {
            Quanero.Strawberry.GraphClient.IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles result = default;

            if (data.__typename.Equals("PreferenceSubToggle", global::System.StringComparison.Ordinal))
            {
                // Checks run EventCode, then State, then TriggerCode; the first missing one
                // decides the exception.
                result = new Quanero.Strawberry.GraphClient.GetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles_PreferenceSubToggle(data.EventCode ?? throw new global::System.ArgumentNullException(), (data.State) ?? throw new global::System.ArgumentNullException(), data.TriggerCode ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        /// <summary>
        /// The non-generic interface entry point; it forwards to the typed Create and returns its
        /// result as object, so both paths apply the same checks.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
    
    /// <summary>
    /// Holds the UserProfileData record for the profile query, to be read by
    /// GetProfileDataResultFactory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetProfileDataResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetProfileDataResultInfo(Quanero.Strawberry.GraphClient.State.UserProfileData getProfile)
        {
            GetProfile = getProfile;
        }

        /// <summary>
        /// The same record type is also held by GetProjectManagementStatusResultInfo; the two
        /// factories pick different fields from it.
        /// </summary>
        public Quanero.Strawberry.GraphClient.State.UserProfileData GetProfile { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds
        {
            get
            {   
                return global::System.Array.Empty<global::StrawberryShake.EntityId>();
            }
        }

        public ulong Version => 0;

        /// <summary>
        /// Wraps the same profile reference in a new info; the version passed in is not kept.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new GetProfileDataResultInfo(GetProfile);
    }
    
    
    /// <summary>
    /// Builds the result for the project-by-document query. Unlike the profile factories, its root
    /// mapper accepts null, so a missing link yields a result that holds null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetProjectByDocumentIdResultFactory : global::StrawberryShake.IOperationResultDataFactory<Quanero.Strawberry.GraphClient.GetProjectByDocumentIdResult>
    {
        public GetProjectByDocumentIdResultFactory()
        {
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(Quanero.Strawberry.GraphClient.IGetProjectByDocumentIdResult);

        /// <summary>
        /// Accepts only GetProjectByDocumentIdResultInfo; any other info type, or null, throws
        /// ArgumentException.
        /// </summary>
        public Quanero.Strawberry.GraphClient.GetProjectByDocumentIdResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            if(dataInfo is GetProjectByDocumentIdResultInfo finfo)
            {
                return new GetProjectByDocumentIdResult(MapIGetProjectByDocumentId_GetProjectByDocumentId(finfo.GetProjectByDocumentId));
            }
            else
            {
                throw new global::System.ArgumentException("GetProjectByDocumentIdResultInfo expected.");
            }
        }
        
        /// <summary>
        /// Optional root: returns null for a missing link. A present link needs an Id and a
        /// DocumentId.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectByDocumentId_GetProjectByDocumentId MapIGetProjectByDocumentId_GetProjectByDocumentId(Quanero.Strawberry.GraphClient.State.ProjectDocumentLinkData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProjectByDocumentId_GetProjectByDocumentId result = null;
            
            if (data.__typename.Equals("ProjectDocumentLink", global::System.StringComparison.Ordinal))
            {
                // DocumentName and Project may be null. Id and DocumentId are checked before the
                // project is mapped.
                result = new Quanero.Strawberry.GraphClient.GetProjectByDocumentId_GetProjectByDocumentId_ProjectDocumentLink(data.Id ?? throw new global::System.ArgumentNullException(), data.DocumentId ?? throw new global::System.ArgumentNullException(), data.DocumentName, MapIGetProjectByDocumentId_GetProjectByDocumentId_Project(data.Project));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional project: returns null for a missing record. A present "FontProject" needs both
        /// Id and Name.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectByDocumentId_GetProjectByDocumentId_Project MapIGetProjectByDocumentId_GetProjectByDocumentId_Project(Quanero.Strawberry.GraphClient.State.FontProjectData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProjectByDocumentId_GetProjectByDocumentId_Project result = null;
            
            if (data.__typename.Equals("FontProject", global::System.StringComparison.Ordinal))
            {
                // Id is checked before Name, so when both are missing the exception comes from Id.
                result = new Quanero.Strawberry.GraphClient.GetProjectByDocumentId_GetProjectByDocumentId_Project_FontProject(data.Id ?? throw new global::System.ArgumentNullException(), data.Name ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        /// <summary>
        /// Forwards the non-generic call to the typed Create, so both paths share the same checks.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
    
    /// <summary>
    /// Holds the ProjectDocumentLinkData record for the project-by-document query; the reference
    /// may be null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetProjectByDocumentIdResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetProjectByDocumentIdResultInfo(Quanero.Strawberry.GraphClient.State.ProjectDocumentLinkData getProjectByDocumentId)
        {
            GetProjectByDocumentId = getProjectByDocumentId;
        }

        public Quanero.Strawberry.GraphClient.State.ProjectDocumentLinkData GetProjectByDocumentId { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds
        {
            get
            {   
                return global::System.Array.Empty<global::StrawberryShake.EntityId>();
            }
        }

        public ulong Version => 0;

        /// <summary>
        /// Builds a new info over the same link reference; Version stays 0 on the result.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new GetProjectByDocumentIdResultInfo(GetProjectByDocumentId);
    }
    
    
    /// <summary>
    /// Builds the result for the project management status query from the same UserProfileData
    /// shape as the profile query, but it selects only the profile Id, the role permissions and the
    /// customer's project management flag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetProjectManagementStatusResultFactory : global::StrawberryShake.IOperationResultDataFactory<Quanero.Strawberry.GraphClient.GetProjectManagementStatusResult>
    {
        public GetProjectManagementStatusResultFactory()
        {
        }

        global::System.Type global::StrawberryShake.IOperationResultDataFactory.ResultType => typeof(Quanero.Strawberry.GraphClient.IGetProjectManagementStatusResult);

        /// <summary>
        /// Maps finfo.GetProfile through the non-nullable mapper, so the profile record must be
        /// present.
        /// </summary>
        public Quanero.Strawberry.GraphClient.GetProjectManagementStatusResult Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot = null)
        {
            if(dataInfo is GetProjectManagementStatusResultInfo finfo)
            {
                return new GetProjectManagementStatusResult(MapNonNullableIGetProjectManagementStatus_GetProfile(finfo.GetProfile));
            }
            else
            {
                throw new global::System.ArgumentException("GetProjectManagementStatusResultInfo expected.");
            }
        }
        
        /// <summary>
        /// Root mapper for this query: it requires the "UserProfile" typename and a Customer, while
        /// the role may be absent.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile MapNonNullableIGetProjectManagementStatus_GetProfile(Quanero.Strawberry.GraphClient.State.UserProfileData data)
        {
            Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile result = default;

            if (data.__typename.Equals("UserProfile", global::System.StringComparison.Ordinal))
            {
                // data.Id is passed unchecked. The role is mapped before the Customer null check,
                // so a role error is reported first.
                result = new Quanero.Strawberry.GraphClient.GetProjectManagementStatus_GetProfile_UserProfile(data.Id, MapIGetProjectManagementStatus_GetProfile_Role(data.Role), MapNonNullableIGetProjectManagementStatus_GetProfile_Customer(data.Customer ?? throw new global::System.ArgumentNullException()));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Optional role: returns null for a missing record. A present role must carry Permissions,
        /// but Name and Id are not read here.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role MapIGetProjectManagementStatus_GetProfile_Role(Quanero.Strawberry.GraphClient.State.RoleData data)
        {
            if (data == null)
            {
                return null;
            }
            Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role result = null;
            
            if (data.__typename.Equals("Role", global::System.StringComparison.Ordinal))
            {
                // The only field of this role result is the mapped permission list; a null
                // Permissions throws before mapping starts.
                result = new Quanero.Strawberry.GraphClient.GetProjectManagementStatus_GetProfile_Role_Role(MapNonNullableIGetProjectManagementStatus_GetProfile_Role_PermissionsNonNullableArray(data.Permissions ?? throw new global::System.ArgumentNullException()));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }

        /// <summary>
        /// Copies permissions in order into a new list; a null list throws and an empty list gives
        /// an empty list.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role_Permissions> MapNonNullableIGetProjectManagementStatus_GetProfile_Role_PermissionsNonNullableArray(global::System.Collections.Generic.IReadOnlyList<Quanero.Strawberry.GraphClient.State.PermissionData> list)
        {
            if (list == null)
            {
                throw new global::System.ArgumentNullException();
            }
            var items = new global::System.Collections.Generic.List<Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role_Permissions>();
            foreach (var item in list)
            {
                items.Add(MapNonNullableIGetProjectManagementStatus_GetProfile_Role_Permissions(item));
            }
            return items;
        }
        
        /// <summary>
        /// Builds a permission result from its required Id; any typename other than "Permission" is
        /// rejected.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role_Permissions MapNonNullableIGetProjectManagementStatus_GetProfile_Role_Permissions(Quanero.Strawberry.GraphClient.State.PermissionData data)
        {
            Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Role_Permissions result = default;

            if (data.__typename.Equals("Permission", global::System.StringComparison.Ordinal))
            {
                result = new Quanero.Strawberry.GraphClient.GetProjectManagementStatus_GetProfile_Role_Permissions_Permission((data.Id) ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// The customer result here wraps only its settings, and Settings must be present.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Customer MapNonNullableIGetProjectManagementStatus_GetProfile_Customer(Quanero.Strawberry.GraphClient.State.CustomerData data)
        {
            Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Customer result = default;

            if (data.__typename.Equals("Customer", global::System.StringComparison.Ordinal))
            {
                // Name, Id and the other customer fields are not read here, so a missing Name does
                // not fail this query, unlike the profile query.
                result = new Quanero.Strawberry.GraphClient.GetProjectManagementStatus_GetProfile_Customer_Customer(MapNonNullableIGetProjectManagementStatus_GetProfile_Customer_Settings(data.Settings ?? throw new global::System.ArgumentNullException()));
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        
        /// <summary>
        /// Settings for this query carry only IsProjectManagementEnabled.
        /// </summary>
        private Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Customer_Settings MapNonNullableIGetProjectManagementStatus_GetProfile_Customer_Settings(Quanero.Strawberry.GraphClient.State.CustomerSettingsData data)
        {
            Quanero.Strawberry.GraphClient.IGetProjectManagementStatus_GetProfile_Customer_Settings result = default;

            if (data.__typename.Equals("CustomerSettings", global::System.StringComparison.Ordinal))
            {
                // A null IsProjectManagementEnabled throws, so the result always holds a definite
                // flag.
                result = new Quanero.Strawberry.GraphClient.GetProjectManagementStatus_GetProfile_Customer_Settings_CustomerSettings((data.IsProjectManagementEnabled) ?? throw new global::System.ArgumentNullException());
            }
            else
            {                
                throw new global::System.NotSupportedException();
            }
            return result;
        }
        /// <summary>
        /// Non-generic forwarder to the typed Create; the result is returned as object.
        /// </summary>
        object global::StrawberryShake.IOperationResultDataFactory.Create(global::StrawberryShake.IOperationResultDataInfo dataInfo, global::StrawberryShake.IEntityStoreSnapshot snapshot)
        {
            return Create(dataInfo, snapshot);
        }
    }
    
    /// <summary>
    /// Holds the UserProfileData record for the project management status query, for
    /// GetProjectManagementStatusResultFactory to map.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
    public class GetProjectManagementStatusResultInfo : global::StrawberryShake.IOperationResultDataInfo
    {
        public GetProjectManagementStatusResultInfo(Quanero.Strawberry.GraphClient.State.UserProfileData getProfile)
        {
            GetProfile = getProfile;
        }

        public Quanero.Strawberry.GraphClient.State.UserProfileData GetProfile { get; }

        public global::System.Collections.Generic.IReadOnlyCollection<global::StrawberryShake.EntityId> EntityIds
        {
            get
            {   
                return global::System.Array.Empty<global::StrawberryShake.EntityId>();
            }
        }

        public ulong Version => 0;

        /// <summary>
        /// Builds a new info over the same profile reference; the version argument is not stored.
        /// </summary>
        public global::StrawberryShake.IOperationResultDataInfo WithVersion(ulong version) =>
            new GetProjectManagementStatusResultInfo(GetProfile);
    }
}
