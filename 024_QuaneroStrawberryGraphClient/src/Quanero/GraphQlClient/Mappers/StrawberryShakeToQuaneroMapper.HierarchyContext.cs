/*
 * Defines the private value types that carry fields gathered while walking a GraphQL font
 * hierarchy, so the mapper can pass family, style, access, identity, format and inventory data
 * between its methods as a few typed bundles rather than long argument lists. Each is a readonly
 * record struct: copies are independent, equality compares every field, and the init-only
 * properties allow `with` expressions that return a changed copy and leave the source untouched.
 * Most of them pair an explicit constructor with a Deconstruct whose out parameters follow the
 * same order, so positional construction and deconstruction line up. A default instance of any of
 * them holds only nulls and false.
 */
using System;
using System.Collections.Generic;
using Quanero.GraphQLClient.Contracts;
using Quanero.GraphQLClient.Contracts.Models;
using StrawberryShake;

namespace Quanero.GraphQLClient.Mappers
{
    /// <summary>
    /// Maps StrawberryShake–generated GraphQL types to the library's public interface models.
    /// </summary>
    public static partial class StrawberryShakeToQuaneroMapper
    {
        #region Hierarchy Context

        /// <summary>
        /// Family-level fields captured while walking the GraphQL hierarchy.
        /// </summary>
        private readonly partial record struct FamilyHierarchyContext
        {
            /// <summary>
            /// Hands back FamilyId, FamilyName and Foundry in that order, so `var (id, name,
            /// foundry) = family;` binds them positionally; reordering these out parameters would
            /// silently swap values at every call site that deconstructs.
            /// </summary>
            public void Deconstruct(out string? FamilyId, out string? FamilyName, out string? Foundry)
            {
                FamilyId = this.FamilyId;
                FamilyName = this.FamilyName;
                Foundry = this.Foundry;
            }
        }

        /// <summary>
        /// Carries the three style‑classification source properties (Weight, FontWidth, FontStyle)
        /// as matched pairs so callers cannot accidentally pass mixed‑source values.
        /// </summary>
        private readonly record struct StyleClassificationSource(
            object? Weight,
            string? FontWidth,
            string? FontStyle);

        /// <summary>
        /// Pairs one style's naming and classification strings with the family it belongs to. The
        /// family is held by value, so copying or comparing this context also copies or compares
        /// the family fields.
        /// </summary>
        private readonly record struct DesktopVariationHierarchyContext
        {
            private readonly string? styleId;
            private readonly string? styleName;
            private readonly string? fontWeight;
            private readonly string? fontWidth;
            private readonly string? fontStyle;
            /// <summary>
            /// Stored by value rather than by reference: a `with` on this context that changes only
            /// style fields keeps an identical copy of the family.
            /// </summary>
            private readonly FamilyHierarchyContext family;

            /// <summary>
            /// Parameter order here is the order that Deconstruct below yields, and both must
            /// change together if a field is added.
            /// </summary>
            public DesktopVariationHierarchyContext(
                string? StyleId,
                string? StyleName,
                string? FontWeight,
                string? FontWidth,
                string? FontStyle,
                FamilyHierarchyContext Family)
            {
                styleId = StyleId;
                styleName = StyleName;
                fontWeight = FontWeight;
                fontWidth = FontWidth;
                fontStyle = FontStyle;
                family = Family;
            }

            /// <summary>
            /// Each init accessor writes the same backing field that the constructor sets, so `with
            /// { StyleName = x }` replaces exactly one field and keeps the rest.
            /// </summary>
            public string? StyleId { get => styleId; init => styleId = value; }
            public string? StyleName { get => styleName; init => styleName = value; }
            public string? FontWeight { get => fontWeight; init => fontWeight = value; }
            public string? FontWidth { get => fontWidth; init => fontWidth = value; }
            public string? FontStyle { get => fontStyle; init => fontStyle = value; }
            public FamilyHierarchyContext Family { get => family; init => family = value; }

            /// <summary>
            /// Yields the five style strings first and the nested family last. A caller can then
            /// deconstruct the family again to reach its three fields.
            /// </summary>
            public void Deconstruct(
                out string? StyleId,
                out string? StyleName,
                out string? FontWeight,
                out string? FontWidth,
                out string? FontStyle,
                out FamilyHierarchyContext Family)
            {
                StyleId = this.StyleId;
                StyleName = this.StyleName;
                FontWeight = this.FontWeight;
                FontWidth = this.FontWidth;
                FontStyle = this.FontStyle;
                Family = this.Family;
            }
        }

        /// <summary>
        /// Carries access assignment, 3PF flag, and access-request status for desktop variation mapping.
        /// </summary>
        private readonly record struct DesktopVariationAccessOptions
        {
            /// <summary>
            /// IsAccessRequested is nullable, so null can stay apart from an explicit false.
            /// </summary>
            private readonly bool is3pf;
            private readonly List<string>? accesses;
            private readonly bool? isAccessRequested;

            /// <summary>
            /// Every parameter has a default, and those defaults match the struct's zero values.
            /// Whether a caller writes `new DesktopVariationAccessOptions()` or passes no
            /// arguments, the result is Is3pf false, Accesses null and IsAccessRequested null.
            /// </summary>
            public DesktopVariationAccessOptions(
                bool Is3pf = false,
                List<string>? Accesses = null,
                bool? IsAccessRequested = null)
            {
                is3pf = Is3pf;
                accesses = Accesses;
                isAccessRequested = IsAccessRequested;
            }

            public bool Is3pf { get => is3pf; init => is3pf = value; }
            /// <summary>
            /// The list is held by reference: record equality compares list identity, not contents,
            /// and changes made to the list through this property are seen by every copy of the
            /// struct that shares it.
            /// </summary>
            public List<string>? Accesses { get => accesses; init => accesses = value; }
            public bool? IsAccessRequested { get => isAccessRequested; init => isAccessRequested = value; }

            /// <summary>
            /// Out order matches the constructor, so `var (is3pf, accesses, requested) = options;`
            /// reads back what was passed in.
            /// </summary>
            public void Deconstruct(out bool Is3pf, out List<string>? Accesses, out bool? IsAccessRequested)
            {
                Is3pf = this.Is3pf;
                Accesses = this.Accesses;
                IsAccessRequested = this.IsAccessRequested;
            }
        }

        /// <summary>
        /// Identity fields for desktop variation output (MD5, PS name, IDs, name, FontSense).
        /// </summary>
        private readonly record struct DesktopVariationIdentityFields
        {
            private readonly string? md5;
            private readonly string? psName;
            private readonly string? variationId;
            private readonly string? pimId;
            private readonly string? name;
            private readonly string? fontSenseId;

            /// <summary>
            /// All six identifiers are nullable and stored as given; the constructor does no
            /// trimming or validation.
            /// </summary>
            public DesktopVariationIdentityFields(
                string? Md5,
                string? PsName,
                string? VariationId,
                string? PimId,
                string? Name,
                string? FontSenseId)
            {
                md5 = Md5;
                psName = PsName;
                variationId = VariationId;
                pimId = PimId;
                name = Name;
                fontSenseId = FontSenseId;
            }

            public string? Md5 { get => md5; init => md5 = value; }
            public string? PsName { get => psName; init => psName = value; }
            public string? VariationId { get => variationId; init => variationId = value; }
            public string? PimId { get => pimId; init => pimId = value; }
            public string? Name { get => name; init => name = value; }
            public string? FontSenseId { get => fontSenseId; init => fontSenseId = value; }

            /// <summary>
            /// Positional order is Md5, PsName, VariationId, PimId, Name, FontSenseId. Since all
            /// six are strings, the compiler cannot catch a swapped order in a caller's
            /// deconstruction.
            /// </summary>
            public void Deconstruct(
                out string? Md5,
                out string? PsName,
                out string? VariationId,
                out string? PimId,
                out string? Name,
                out string? FontSenseId)
            {
                Md5 = this.Md5;
                PsName = this.PsName;
                VariationId = this.VariationId;
                PimId = this.PimId;
                Name = this.Name;
                FontSenseId = this.FontSenseId;
            }
        }

        /// <summary>
        /// Desktop‑format metadata shared identically by both Inv and Hierarchy variation mappings.
        /// </summary>
        private readonly record struct DesktopVariationFormatFields
        {
            private readonly string? format;
            private readonly string? version;
            /// <summary>
            /// GlyphCount is the only numeric field and IsCustom the only flag here; the rest are
            /// strings, and every field is nullable so an absent source value stays null.
            /// </summary>
            private readonly int? glyphCount;
            private readonly string? variety;
            private readonly string? upgradeNote;
            private readonly string? materialNumber;
            private readonly bool? isCustom;

            /// <summary>
            /// The seven values are assigned in parameter order with no conversion.
            /// </summary>
            public DesktopVariationFormatFields(
                string? Format,
                string? Version,
                int? GlyphCount,
                string? Variety,
                string? UpgradeNote,
                string? MaterialNumber,
                bool? IsCustom)
            {
                format = Format;
                version = Version;
                glyphCount = GlyphCount;
                variety = Variety;
                upgradeNote = UpgradeNote;
                materialNumber = MaterialNumber;
                isCustom = IsCustom;
            }

            public string? Format { get => format; init => format = value; }
            public string? Version { get => version; init => version = value; }
            public int? GlyphCount { get => glyphCount; init => glyphCount = value; }
            public string? Variety { get => variety; init => variety = value; }
            public string? UpgradeNote { get => upgradeNote; init => upgradeNote = value; }
            public string? MaterialNumber { get => materialNumber; init => materialNumber = value; }
            public bool? IsCustom { get => isCustom; init => isCustom = value; }

            /// <summary>
            /// Deconstruction mirrors the constructor's seven-parameter order. A caller that only
            /// needs some fields can discard the rest with `_`.
            /// </summary>
            public void Deconstruct(
                out string? Format,
                out string? Version,
                out int? GlyphCount,
                out string? Variety,
                out string? UpgradeNote,
                out string? MaterialNumber,
                out bool? IsCustom)
            {
                Format = this.Format;
                Version = this.Version;
                GlyphCount = this.GlyphCount;
                Variety = this.Variety;
                UpgradeNote = this.UpgradeNote;
                MaterialNumber = this.MaterialNumber;
                IsCustom = this.IsCustom;
            }
        }

        /// <summary>
        /// Metadata fields present on InventoryVariation but absent from HierarchyDesktopVariation.
        /// <c>GlobalCustomerId</c> and <c>VariationIdentifier</c> are boxed so that values of
        /// any scalar type can be carried.
        /// </summary>
        private readonly partial record struct InventoryVariationMetadataFields
        {
            /// <summary>
            /// Boxed fields compare through object.Equals in record equality. Two contexts each
            /// holding a boxed int 5 are equal, but a boxed int 5 and a boxed long 5 are not,
            /// because the runtime types differ.
            /// </summary>
            private readonly object? globalCustomerId;
            private readonly string? typographicSubFamilyName;
            private readonly string? typographyFamilyName;
            private readonly string? channel;
            /// <summary>
            /// A nullable DateTimeOffset leaves an absent expiry as null, not as
            /// DateTimeOffset.MinValue.
            /// </summary>
            private readonly DateTimeOffset? expiryDate;
            private readonly object? variationIdentifier;
            private readonly int? versionSequence;

            /// <summary>
            /// The seven values are stored exactly as passed, boxed identifiers included, with no
            /// unboxing or type check.
            /// </summary>
            public InventoryVariationMetadataFields(
                object? GlobalCustomerId,
                string? TypographicSubFamilyName,
                string? TypographyFamilyName,
                string? Channel,
                DateTimeOffset? ExpiryDate,
                object? VariationIdentifier,
                int? VersionSequence)
            {
                globalCustomerId = GlobalCustomerId;
                typographicSubFamilyName = TypographicSubFamilyName;
                typographyFamilyName = TypographyFamilyName;
                channel = Channel;
                expiryDate = ExpiryDate;
                variationIdentifier = VariationIdentifier;
                versionSequence = VersionSequence;
            }

            /// <summary>
            /// These properties use the same get and init pattern as the other contexts, so `with`
            /// can replace any single metadata value on a copy.
            /// </summary>
            public object? GlobalCustomerId { get => globalCustomerId; init => globalCustomerId = value; }
            public string? TypographicSubFamilyName { get => typographicSubFamilyName; init => typographicSubFamilyName = value; }
            public string? TypographyFamilyName { get => typographyFamilyName; init => typographyFamilyName = value; }
            public string? Channel { get => channel; init => channel = value; }
            public DateTimeOffset? ExpiryDate { get => expiryDate; init => expiryDate = value; }
            public object? VariationIdentifier { get => variationIdentifier; init => variationIdentifier = value; }
            public int? VersionSequence { get => versionSequence; init => versionSequence = value; }
        }

        #endregion
    }
}
#pragma warning restore CS1591
