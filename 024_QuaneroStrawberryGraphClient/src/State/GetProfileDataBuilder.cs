/*
 * Turns the JSON payload of a profile query into a tree of state data records. BuildData takes the
 * getProfile property and hands it to a chain of private Deserialize_ methods, each handling one
 * object, list or leaf shape of the selection. Object readers dispatch on the __typename property
 * and build the matching Data record. List readers enumerate an array and call the item reader for
 * each element. Leaf readers convert a scalar or enum through one of the parsers that the
 * constructor resolves once and keeps in readonly fields. Methods whose names contain NonNullable
 * throw when a value is missing or JSON null, so one absent required field stops the whole build,
 * while the other readers return null instead.
 */
using System;
using System.Collections.Generic;
using Quanero.Strawberry.GraphClient;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using System.Text.Json;
using System.Runtime.CompilerServices;

#nullable enable

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetProfileDataBuilder
        : global::StrawberryShake.OperationResultBuilder<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult>
    {
        /// <summary>
        /// Each parser field is resolved once in the constructor and reused by every leaf reader.
        /// The first type argument is the raw JSON-side type read from the element (string, bool,
        /// double or int), and the second is the CLR value the record field receives, for example a
        /// UUID string parsed to a Guid.
        /// </summary>
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ProductType> _productTypeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.AppPreferenceType> _appPreferenceTypeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.Channel> _channelParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ChannelState> _channelStateParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.Guid> _uUIDParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Boolean, global::System.Boolean> _booleanParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.DateTimeOffset> _dateTimeParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _stringParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.String, global::System.String> _iDParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Double, global::System.Double> _floatParser;
        private readonly global::StrawberryShake.Serialization.ILeafValueParser<global::System.Int32, global::System.Int32> _intParser;
        /// <summary>
        /// Fails fast at construction: every parser is looked up by its GraphQL type name before
        /// any response is read, so a missing serializer registration surfaces here rather than
        /// partway through deserializing a payload.
        /// </summary>
        public GetProfileDataBuilder(
            global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult> resultDataFactory,
            global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // A null factory throws ArgumentNullException at once; the captured factory backs the
            // ResultDataFactory override declared below.
            ResultDataFactory = resultDataFactory ?? throw new System.ArgumentNullException(nameof(resultDataFactory));
            // The string key must match the name the resolver registered the parser under. If
            // GetLeafValueParser yields null, the ?? turns that into an ArgumentException naming
            // the type, and the lookups after it never run.
            this._productTypeParser = serializerResolver.GetLeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ProductType>("ProductType") ?? throw new global::System.ArgumentException("No serializer for type `ProductType` found.");
            this._appPreferenceTypeParser = serializerResolver.GetLeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.AppPreferenceType>("AppPreferenceType") ?? throw new global::System.ArgumentException("No serializer for type `AppPreferenceType` found.");
            this._channelParser = serializerResolver.GetLeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.Channel>("Channel") ?? throw new global::System.ArgumentException("No serializer for type `Channel` found.");
            this._channelStateParser = serializerResolver.GetLeafValueParser<global::System.String, global::Quanero.Strawberry.GraphClient.ChannelState>("ChannelState") ?? throw new global::System.ArgumentException("No serializer for type `ChannelState` found.");
            this._uUIDParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.Guid>("UUID") ?? throw new global::System.ArgumentException("No serializer for type `UUID` found.");
            this._booleanParser = serializerResolver.GetLeafValueParser<global::System.Boolean, global::System.Boolean>("Boolean") ?? throw new global::System.ArgumentException("No serializer for type `Boolean` found.");
            this._dateTimeParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.DateTimeOffset>("DateTime") ?? throw new global::System.ArgumentException("No serializer for type `DateTime` found.");
            this._stringParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("String") ?? throw new global::System.ArgumentException("No serializer for type `String` found.");
            this._iDParser = serializerResolver.GetLeafValueParser<global::System.String, global::System.String>("ID") ?? throw new global::System.ArgumentException("No serializer for type `ID` found.");
            this._floatParser = serializerResolver.GetLeafValueParser<global::System.Double, global::System.Double>("Float") ?? throw new global::System.ArgumentException("No serializer for type `Float` found.");
            this._intParser = serializerResolver.GetLeafValueParser<global::System.Int32, global::System.Int32>("Int") ?? throw new global::System.ArgumentException("No serializer for type `Int` found.");
        }

        /// <summary>
        /// Overrides the base class member with the factory captured in the constructor; it is
        /// get-only, so it cannot be replaced after construction.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataFactory<global::Quanero.Strawberry.GraphClient.IGetProfileDataResult> ResultDataFactory { get; }

        /// <summary>
        /// Reads the getProfile property of the given element and wraps the resulting record in a
        /// GetProfileDataResultInfo; any exception thrown by the reader chain below propagates out
        /// of BuildData unchanged.
        /// </summary>
        protected override global::StrawberryShake.IOperationResultDataInfo BuildData(
            global::System.Text.Json.JsonElement obj)
        {
            // Only getProfile is read, so any other top-level properties of the element are
            // ignored.
            return new global::Quanero.Strawberry.GraphClient.State.GetProfileDataResultInfo
            (
                Deserialize_NonNullableIGetProfileData_GetProfile(obj.GetPropertyOrNull("getProfile"))
            );
        }

        /// <summary>
        /// Root reader: getProfile is required, so unlike the optional object readers further down,
        /// it throws instead of returning null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.UserProfileData Deserialize_NonNullableIGetProfileData_GetProfile(global::System.Text.Json.JsonElement? obj)
        {
            // An obj with no value and a JSON null are both rejected, each with an
            // ArgumentNullException that names no parameter.
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            // The __typename property is mandatory on every object this class reads.
            // JsonElement.GetProperty throws KeyNotFoundException when it is absent and also
            // throws if the element is not a JSON object. Its string value selects the record type
            // to build.
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                // Only the exact, case-sensitive name UserProfile is accepted. The arguments below
                // are evaluated in the order written, so the first field that fails stops the
                // reading of the ones after it.
                case "UserProfile":
                    return new global::Quanero.Strawberry.GraphClient.State.UserProfileData
                    (
                        __typename: typeName ?? "UserProfile",
                        id: Deserialize_Guid(obj.GetPropertyOrNull("id")),
                        isActive: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isActive")),
                        byofEulaAccepted: Deserialize_Boolean(obj.GetPropertyOrNull("byofEulaAccepted")),
                        user: Deserialize_IGetProfileData_GetProfile_User(obj.GetPropertyOrNull("user")),
                        tempUserExpiryDate: Deserialize_DateTimeOffset(obj.GetPropertyOrNull("tempUserExpiryDate")),
                        role: Deserialize_IGetProfileData_GetProfile_Role(obj.GetPropertyOrNull("role")),
                        customer: Deserialize_NonNullableIGetProfileData_GetProfile_Customer(obj.GetPropertyOrNull("customer")),
                        teams: Deserialize_IGetProfileData_GetProfile_TeamsNonNullableArray(obj.GetPropertyOrNull("teams")),
                        preference: Deserialize_IGetProfileData_GetProfile_Preference(obj.GetPropertyOrNull("preference"))
                    );

                // Any other __typename lands here and throws NotSupportedException, including a
                // JSON null __typename, for which GetString returns null. A new concrete type in
                // the response needs its own case before it can be read.
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Optional UUID reader shared by the profile id and the user id: both a missing element
        /// and JSON null return a null Guid?.
        /// </summary>
        private global::System.Guid? Deserialize_Guid(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            // The null-forgiving ! relies on the Null kind having been excluded. A JSON number or
            // any other non-string here makes GetString throw InvalidOperationException before the
            // parser runs.
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? default : _uUIDParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Required bool reader used for isActive, isTrial, the required entitlement and settings
        /// flags, and channel applicability. GetBoolean accepts only JSON true or false and throws
        /// InvalidOperationException for anything else, such as a quoted string.
        /// </summary>
        private global::System.Boolean Deserialize_NonNullableBoolean(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            // The throw expression inside the conditional makes JSON null fail the same way as a
            // missing property, so callers see one exception type for both.
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Optional bool reader: a byofEulaAccepted of null gives null and true gives true; only a
        /// non-boolean value still throws, from GetBoolean.
        /// </summary>
        private global::System.Boolean? Deserialize_Boolean(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? default : _booleanParser.Parse(obj.Value.GetBoolean());
        }

        /// <summary>
        /// Optional nested user: a missing or null user yields a null UserData instead of an error.
        /// Once an object is present, its __typename must be User and its email must be present,
        /// because email uses the throwing string reader.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.UserData? Deserialize_IGetProfileData_GetProfile_User(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "User":
                    return new global::Quanero.Strawberry.GraphClient.State.UserData
                    (
                        __typename: typeName ?? "User",
                        email: Deserialize_NonNullableString(obj.GetPropertyOrNull("email")),
                        firstName: Deserialize_String(obj.GetPropertyOrNull("firstName")),
                        id: Deserialize_Guid(obj.GetPropertyOrNull("id")),
                        lastName: Deserialize_String(obj.GetPropertyOrNull("lastName")),
                        jobTitle: Deserialize_String(obj.GetPropertyOrNull("jobTitle")),
                        onboardingRequired: Deserialize_Boolean(obj.GetPropertyOrNull("onboardingRequired"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required string reader reused for many fields and array items, among them email, role
        /// and permission group names, customer and team ids, and preference codes. It rejects
        /// absence and JSON null alike.
        /// </summary>
        private global::System.String Deserialize_NonNullableString(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            // Values go through the String leaf parser rather than being returned straight from
            // GetString, so every string in the tree passes through the same parser instance.
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _stringParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Optional string reader for firstName, lastName, jobTitle, customLogoUrl and displayName;
        /// it returns null for absence or JSON null.
        /// </summary>
        private global::System.String? Deserialize_String(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? default : _stringParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Optional timestamp reader, used for tempUserExpiryDate.
        /// </summary>
        private global::System.DateTimeOffset? Deserialize_DateTimeOffset(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            // The DateTime scalar arrives as a JSON string, and the DateTime parser turns it into
            // the DateTimeOffset; a JSON number here would make GetString throw before any
            // parsing.
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? default : _dateTimeParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Optional role: null when absent. An existing role must carry a name, an id and both
        /// permission arrays, and each of these throws if it is missing.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.RoleData? Deserialize_IGetProfileData_GetProfile_Role(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "Role":
                    return new global::Quanero.Strawberry.GraphClient.State.RoleData
                    (
                        __typename: typeName ?? "Role",
                        name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                        id: Deserialize_NonNullableGuid(obj.GetPropertyOrNull("id")),
                        permissions: Deserialize_NonNullableIGetProfileData_GetProfile_Role_PermissionsNonNullableArray(obj.GetPropertyOrNull("permissions")),
                        permissionGroups: Deserialize_NonNullableIGetProfileData_GetProfile_Role_PermissionGroupsNonNullableArray(obj.GetPropertyOrNull("permissionGroups"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required UUID reader, called in this class only for the role id. It parses strings to
        /// Guid the same way as Deserialize_Guid, but JSON null throws.
        /// </summary>
        private global::System.Guid Deserialize_NonNullableGuid(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _uUIDParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Required permissions array: absent or null throws, but an empty array [] is valid and
        /// yields an empty list, so a role with no permissions still deserializes.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PermissionData> Deserialize_NonNullableIGetProfileData_GetProfile_Role_PermissionsNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            // A new List is filled in array order and returned as IReadOnlyList, so item positions
            // match the JSON array.
            var results_item = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.PermissionData>();
            // EnumerateArray throws InvalidOperationException if permissions is an object or
            // scalar instead of an array. Each element goes to the item reader, which throws for a
            // null entry, so one bad item fails the whole list.
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                results_item.Add(Deserialize_NonNullableIGetProfileData_GetProfile_Role_Permissions(item_item));
            }
            return results_item;
        }

        /// <summary>
        /// Item reader for one permission; its only field is an integer id, read with the required
        /// Int32 reader.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PermissionData Deserialize_NonNullableIGetProfileData_GetProfile_Role_Permissions(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "Permission":
                    return new global::Quanero.Strawberry.GraphClient.State.PermissionData
                    (
                        __typename: typeName ?? "Permission",
                        id: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("id"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required int reader for permission ids and for the entitlement seat counts and limits.
        /// </summary>
        private global::System.Int32 Deserialize_NonNullableInt32(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            // GetInt32 throws FormatException when the number has a fraction or lies outside the
            // Int32 range, for example 1.5 or 2147483648. It throws InvalidOperationException when
            // the value is not a JSON number at all.
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _intParser.Parse(obj.Value.GetInt32());
        }

        /// <summary>
        /// Same shape as the permissions list: the list is required, an empty list is allowed, and
        /// every item is required and must be typed PermissionGroup.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PermissionGroupData> Deserialize_NonNullableIGetProfileData_GetProfile_Role_PermissionGroupsNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var results_item = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.PermissionGroupData>();
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                results_item.Add(Deserialize_NonNullableIGetProfileData_GetProfile_Role_PermissionGroups(item_item));
            }
            return results_item;
        }

        /// <summary>
        /// A permission group carries only its required name.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PermissionGroupData Deserialize_NonNullableIGetProfileData_GetProfile_Role_PermissionGroups(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "PermissionGroup":
                    return new global::Quanero.Strawberry.GraphClient.State.PermissionGroupData
                    (
                        __typename: typeName ?? "PermissionGroup",
                        name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required customer: unlike user, role and preference, a missing or null customer throws,
        /// so no profile result is built without one.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.CustomerData Deserialize_NonNullableIGetProfileData_GetProfile_Customer(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "Customer":
                    // The customer id is read as a plain required string, not as a UUID.
                    // entitlement is optional, while settings, isTrial and productType are
                    // required.
                    return new global::Quanero.Strawberry.GraphClient.State.CustomerData
                    (
                        __typename: typeName ?? "Customer",
                        id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id")),
                        name: Deserialize_NonNullableString(obj.GetPropertyOrNull("name")),
                        entitlement: Deserialize_IGetProfileData_GetProfile_Customer_Entitlement(obj.GetPropertyOrNull("entitlement")),
                        settings: Deserialize_NonNullableIGetProfileData_GetProfile_Customer_Settings(obj.GetPropertyOrNull("settings")),
                        isTrial: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isTrial")),
                        productType: Deserialize_NonNullableProductType(obj.GetPropertyOrNull("productType")),
                        customLogoUrl: Deserialize_String(obj.GetPropertyOrNull("customLogoUrl")),
                        displayName: Deserialize_String(obj.GetPropertyOrNull("displayName")),
                        customLogoUploadedAt: Deserialize_Double(obj.GetPropertyOrNull("customLogoUploadedAt"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Optional entitlement: null when absent. Once it is present, most of its members are
        /// required; only the three feature flags isAISearchEnabled, isWhatTheFontEnabled and
        /// isFontBridgeEnabled may be missing or null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.EntitlementData? Deserialize_IGetProfileData_GetProfile_Customer_Entitlement(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "Entitlement":
                    return new global::Quanero.Strawberry.GraphClient.State.EntitlementData
                    (
                        __typename: typeName ?? "Entitlement",
                        seatsAvailable: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("seatsAvailable")),
                        allowImportedFonts: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("allowImportedFonts")),
                        isLicenseManagementEnabled: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isLicenseManagementEnabled")),
                        allowDownload: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("allowDownload")),
                        allowWebFontAccess: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("allowWebFontAccess")),
                        pageViewLimit: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("pageViewLimit")),
                        webImpressionLimit: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("webImpressionLimit")),
                        allowSelfHostingKits: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("allowSelfHostingKits")),
                        isAISearchEnabled: Deserialize_Boolean(obj.GetPropertyOrNull("isAISearchEnabled")),
                        isWhatTheFontEnabled: Deserialize_Boolean(obj.GetPropertyOrNull("isWhatTheFontEnabled")),
                        isFontBridgeEnabled: Deserialize_Boolean(obj.GetPropertyOrNull("isFontBridgeEnabled")),
                        fontBridgeSeatCount: Deserialize_NonNullableInt32(obj.GetPropertyOrNull("fontBridgeSeatCount"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required settings object. allowFontFormatSelectionInFontList and isSSOEnabled are
        /// optional bools; the other three flags throw when missing or null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.CustomerSettingsData Deserialize_NonNullableIGetProfileData_GetProfile_Customer_Settings(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "CustomerSettings":
                    return new global::Quanero.Strawberry.GraphClient.State.CustomerSettingsData
                    (
                        __typename: typeName ?? "CustomerSettings",
                        allowFontFormatSelectionInFontList: Deserialize_Boolean(obj.GetPropertyOrNull("allowFontFormatSelectionInFontList")),
                        isProjectManagementEnabled: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("isProjectManagementEnabled")),
                        isSSOEnabled: Deserialize_Boolean(obj.GetPropertyOrNull("isSSOEnabled")),
                        shareIntentForProduction: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("shareIntentForProduction")),
                        markUnmarkFontsAsProduction: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("markUnmarkFontsAsProduction"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required enum reader: the JSON string is handed to the ProductType parser, which
        /// produces the ProductType value, so the handling of an unrecognised name rests with that
        /// parser.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.ProductType Deserialize_NonNullableProductType(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _productTypeParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Optional float reader, called only for customLogoUploadedAt. The Float arrives as a JSON
        /// number and is read with GetDouble, so a value quoted as a string throws
        /// InvalidOperationException.
        /// </summary>
        private global::System.Double? Deserialize_Double(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? default : _floatParser.Parse(obj.Value.GetDouble());
        }

        /// <summary>
        /// The teams list is optional as a whole, but its items are not. A missing or null teams
        /// value gives null, [] gives an empty list, and a null item inside the array throws.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.TeamData>? Deserialize_IGetProfileData_GetProfile_TeamsNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            // Items are appended in array order, and the list is returned even when it stays
            // empty.
            var results_item = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.TeamData>();
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                results_item.Add(Deserialize_NonNullableIGetProfileData_GetProfile_Teams(item_item));
            }
            return results_item;
        }

        /// <summary>
        /// Team items carry only a required string id.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.TeamData Deserialize_NonNullableIGetProfileData_GetProfile_Teams(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "Team":
                    return new global::Quanero.Strawberry.GraphClient.State.TeamData
                    (
                        __typename: typeName ?? "Team",
                        id: Deserialize_NonNullableString(obj.GetPropertyOrNull("id"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Optional preference: null when absent. When present, both of its members are optional,
        /// so an object holding only its __typename is enough.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.UserPreferenceData? Deserialize_IGetProfileData_GetProfile_Preference(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "UserPreference":
                    return new global::Quanero.Strawberry.GraphClient.State.UserPreferenceData
                    (
                        __typename: typeName ?? "UserPreference",
                        appPreference: Deserialize_AppPreferenceType(obj.GetPropertyOrNull("appPreference")),
                        notificationPreferences: Deserialize_IGetProfileData_GetProfile_Preference_NotificationPreferences(obj.GetPropertyOrNull("notificationPreferences"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Optional enum reader: absence or JSON null yields a null AppPreferenceType?; otherwise
        /// the string goes through the AppPreferenceType parser.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.AppPreferenceType? Deserialize_AppPreferenceType(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? default : _appPreferenceTypeParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Optional notification preferences object; once it is present, its rows array becomes
        /// required.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PreferencesData? Deserialize_IGetProfileData_GetProfile_Preference_NotificationPreferences(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return null;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return null;
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "Preferences":
                    return new global::Quanero.Strawberry.GraphClient.State.PreferencesData
                    (
                        __typename: typeName ?? "Preferences",
                        rows: Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_RowsNonNullableArray(obj.GetPropertyOrNull("rows"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required rows array: absent or null throws, [] yields an empty list, and each element is
        /// read as a PreferenceRow.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceRowData> Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_RowsNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var results_item = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.PreferenceRowData>();
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                results_item.Add(Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows(item_item));
            }
            return results_item;
        }

        /// <summary>
        /// Each row needs categoryName, channels, preferenceCode, subCategoryName and
        /// whatsIncluded; only subToggles may be missing or null.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PreferenceRowData Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "PreferenceRow":
                    return new global::Quanero.Strawberry.GraphClient.State.PreferenceRowData
                    (
                        __typename: typeName ?? "PreferenceRow",
                        categoryName: Deserialize_NonNullableString(obj.GetPropertyOrNull("categoryName")),
                        channels: Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_ChannelsNonNullableArray(obj.GetPropertyOrNull("channels")),
                        preferenceCode: Deserialize_NonNullableString(obj.GetPropertyOrNull("preferenceCode")),
                        subCategoryName: Deserialize_NonNullableString(obj.GetPropertyOrNull("subCategoryName")),
                        subToggles: Deserialize_IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubTogglesNonNullableArray(obj.GetPropertyOrNull("subToggles")),
                        whatsIncluded: Deserialize_NonNullableStringNonNullableArray(obj.GetPropertyOrNull("whatsIncluded"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// The row's channels array is required and is built in JSON order; a null element inside
        /// it throws in the item reader.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceChannelData> Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_ChannelsNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var results_item = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.PreferenceChannelData>();
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                results_item.Add(Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels(item_item));
            }
            return results_item;
        }

        /// <summary>
        /// A channel entry needs all three of its members, the applicable flag and the Channel and
        /// ChannelState enums, and each is read by a throwing reader.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PreferenceChannelData Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_Channels(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "PreferenceChannel":
                    return new global::Quanero.Strawberry.GraphClient.State.PreferenceChannelData
                    (
                        __typename: typeName ?? "PreferenceChannel",
                        applicable: Deserialize_NonNullableBoolean(obj.GetPropertyOrNull("applicable")),
                        channel: Deserialize_NonNullableChannel(obj.GetPropertyOrNull("channel")),
                        state: Deserialize_NonNullableChannelState(obj.GetPropertyOrNull("state"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required Channel enum, read from a JSON string through the Channel parser.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.Channel Deserialize_NonNullableChannel(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _channelParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Required ChannelState reader, shared by preference channels and sub-toggles, so both
        /// must carry a state.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.ChannelState Deserialize_NonNullableChannelState(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            return obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? throw new System.ArgumentNullException() : _channelStateParser.Parse(obj.Value.GetString()!);
        }

        /// <summary>
        /// Optional subToggles array: null when absent or JSON null; otherwise every element must
        /// be a non-null PreferenceSubToggle object.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData>? Deserialize_IGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubTogglesNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                return default;
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                return default;
            }
            var results_item = new global::System.Collections.Generic.List<global::Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData>();
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                results_item.Add(Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles(item_item));
            }
            return results_item;
        }

        /// <summary>
        /// Each sub-toggle requires eventCode, state and triggerCode, so a sub-toggle missing any
        /// of them fails the whole profile.
        /// </summary>
        private global::Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData Deserialize_NonNullableIGetProfileData_GetProfile_Preference_NotificationPreferences_Rows_SubToggles(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            global::System.String? typeName = obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null ? null : obj.Value.GetProperty("__typename").GetString();
            switch (typeName)
            {
                case "PreferenceSubToggle":
                    return new global::Quanero.Strawberry.GraphClient.State.PreferenceSubToggleData
                    (
                        __typename: typeName ?? "PreferenceSubToggle",
                        eventCode: Deserialize_NonNullableString(obj.GetPropertyOrNull("eventCode")),
                        state: Deserialize_NonNullableChannelState(obj.GetPropertyOrNull("state")),
                        triggerCode: Deserialize_NonNullableString(obj.GetPropertyOrNull("triggerCode"))
                    );

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Required array of plain strings for whatsIncluded. Both the array and each of its
        /// elements must be present, so an array whose second element is JSON null throws on that
        /// element.
        /// </summary>
        private global::System.Collections.Generic.IReadOnlyList<global::System.String> Deserialize_NonNullableStringNonNullableArray(global::System.Text.Json.JsonElement? obj)
        {
            if (!obj.HasValue)
            {
                throw new System.ArgumentNullException();
            }
            if (obj.Value.ValueKind == global::System.Text.Json.JsonValueKind.Null)
            {
                throw new System.ArgumentNullException();
            }
            var results_item = new global::System.Collections.Generic.List<global::System.String>();
            foreach (global::System.Text.Json.JsonElement item_item in obj.Value.EnumerateArray())
            {
                // Items go straight to the required string reader, so a number inside the array
                // throws from GetString instead of being converted.
                results_item.Add(Deserialize_NonNullableString(item_item));
            }
            return results_item;
        }
    }
}
