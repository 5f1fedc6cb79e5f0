/*
 * Holds a customer's details as an immutable record: identity strings, nested entitlement and
 * settings records, a trial flag, a product type and custom logo values. Every value is optional;
 * only the GraphQL type name is required.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class CustomerData
    {
        /// <summary>
        /// Ten parameters follow __typename, all defaulting to null, so callers may name only the
        /// ones they have. A null __typename throws ArgumentNullException before any assignment.
        /// </summary>
        public CustomerData(string __typename, string? id = null, string? name = null, global::Quanero.Strawberry.GraphClient.State.EntitlementData? entitlement = null, global::Quanero.Strawberry.GraphClient.State.CustomerSettingsData? settings = null, bool? isTrial = null, global::Quanero.Strawberry.GraphClient.ProductType? productType = null, string? customLogoUrl = null, string? displayName = null, double? customLogoUploadedAt = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Entitlement = entitlement;
            Settings = settings;
            IsTrial = isTrial;
            ProductType = productType;
            CustomLogoUrl = customLogoUrl;
            DisplayName = displayName;
            CustomLogoUploadedAt = customLogoUploadedAt;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public global::Quanero.Strawberry.GraphClient.State.EntitlementData? Entitlement { get; }

        public global::Quanero.Strawberry.GraphClient.State.CustomerSettingsData? Settings { get; }

        public bool? IsTrial { get; }

        /// <summary>
        /// ProductType is a nullable enum, so null means no value was supplied rather than the
        /// enum's default member.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ProductType? ProductType { get; }

        public string? CustomLogoUrl { get; }

        public string? DisplayName { get; }

        /// <summary>
        /// Held as a double? and stored without any conversion; the constructor applies no unit or
        /// range check.
        /// </summary>
        public double? CustomLogoUploadedAt { get; }
    }
}
