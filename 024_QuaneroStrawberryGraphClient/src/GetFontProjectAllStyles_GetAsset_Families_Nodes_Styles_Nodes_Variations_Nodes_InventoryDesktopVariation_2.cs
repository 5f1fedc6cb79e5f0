/*
 * Defines an immutable value object for a node of the inventory desktop shape. It has the same
 * twenty-three properties, in the same order, as the "_1" inventory desktop class. It differs only
 * in two ways: its activation status is typed through the ActivatedStatus_5 interface, and it
 * implements Nodes_2 rather than Nodes_1, which groups it with the imported desktop and imported
 * web classes. Equals requires an identical runtime type, so an instance of this class never
 * equals an instance of the "_1" class, even when every value matches. Hashing XORs a term in for
 * each non-null property.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// IEquatable of its own type routes generic equality comparers to the typed Equals. The
    /// Nodes_2 interface lets it share a collection with the other "_2" node shapes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2
        : global::System.IEquatable<
            GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2
        >,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        /// <summary>
        /// Stores all twenty-three arguments as given. Equals and GetHashCode call methods on id,
        /// name and __typename without null checks, so null is accepted only for the other
        /// arguments.
        /// </summary>
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2(
            string id,
            string? pimId,
            string name,
            string? md5,
            string? psName,
            string? fontSenseId,
            string? format,
            string? version,
            global::System.Int32? glyphCount,
            string? variety,
            string? upgradeNote,
            string? materialNumber,
            bool? isCustom,
            global::System.Guid? globalCustomerId,
            string? typographicSubFamilyName,
            string? typographyFamilyName,
            string? channel,
            global::System.DateTimeOffset? expiryDate,
            global::System.Guid? variationIdentifier,
            int? versionSequence,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5? activatedStatus,
            bool? isUnavailable,
            string __typename
        )
        {
            Id = id;
            PimId = pimId;
            Name = name;
            Md5 = md5;
            PsName = psName;
            FontSenseId = fontSenseId;
            Format = format;
            Version = version;
            GlyphCount = glyphCount;
            Variety = variety;
            UpgradeNote = upgradeNote;
            MaterialNumber = materialNumber;
            IsCustom = isCustom;
            GlobalCustomerId = globalCustomerId;
            TypographicSubFamilyName = typographicSubFamilyName;
            TypographyFamilyName = typographyFamilyName;
            Channel = channel;
            ExpiryDate = expiryDate;
            VariationIdentifier = variationIdentifier;
            VersionSequence = versionSequence;
            ActivatedStatus = activatedStatus;
            IsUnavailable = isUnavailable;
            // The this. prefix is what reaches the property. Without it, the parameter of the same
            // name would be assigned to itself.
            this.__typename = __typename;
        }

        /// <summary>
        /// Id is compared first, with ordinal string equality, so two objects with different ids
        /// are rejected immediately. It always contributes to the hash.
        /// </summary>
        public global::System.String Id { get; }

        public global::System.String? PimId { get; }

        public global::System.String Name { get; }

        public global::System.String? Md5 { get; }

        public global::System.String? PsName { get; }

        public global::System.String? FontSenseId { get; }

        public global::System.String? Format { get; }

        public global::System.String? Version { get; }

        /// <summary>
        /// Compared through object.Equals after boxing. A missing glyph count never equals a count
        /// of 0.
        /// </summary>
        public global::System.Int32? GlyphCount { get; }

        public global::System.String? Variety { get; }

        public global::System.String? UpgradeNote { get; }

        public global::System.String? MaterialNumber { get; }

        public global::System.Boolean? IsCustom { get; }

        /// <summary>
        /// Nullable&lt;Guid&gt;.Equals treats two nulls as equal and otherwise compares the Guid
        /// values.
        /// </summary>
        public global::System.Guid? GlobalCustomerId { get; }

        /// <summary>
        /// One of the two optional typography-name strings. Ordinal comparison means "Bold" and
        /// "bold" count as different.
        /// </summary>
        public global::System.String? TypographicSubFamilyName { get; }

        public global::System.String? TypographyFamilyName { get; }

        public global::System.String? Channel { get; }

        /// <summary>
        /// Equality and hashing use the instant only. An expiry at 18:00 at +00:00 and one at 20:00
        /// at +02:00 are treated as the same value.
        /// </summary>
        public global::System.DateTimeOffset? ExpiryDate { get; }

        /// <summary>
        /// The optional variation Guid is compared and hashed only through its value. A null adds
        /// nothing to the hash.
        /// </summary>
        public global::System.Guid? VariationIdentifier { get; }

        /// <summary>
        /// The optional version sequence is compared through object.Equals. A value of 0 and a null
        /// both add 0 to the hash, but Equals still separates them.
        /// </summary>
        public global::System.Int32? VersionSequence { get; }

        /// <summary>
        /// Typed through the ActivatedStatus_5 interface. The runtime object's Equals and
        /// GetHashCode overrides feed directly into this object's equality and hash.
        /// </summary>
        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_5? ActivatedStatus { get; }

        public global::System.Boolean? IsUnavailable { get; }

        /// <summary>
        /// The GraphQL type name is checked last in Equals and always hashed. Equal data fields
        /// with a different type name still make the objects unequal.
        /// </summary>
        public global::System.String __typename { get; }

        /// <summary>
        /// Checks null, then reference identity, then the exact runtime type, then each property in
        /// declaration order. The first mismatch jumps to the trailing return false.
        /// </summary>
        public virtual global::System.Boolean Equals(
            GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2? other
        )
        {
            // Rejecting null first keeps the later other.GetType() call from throwing.
            if (other is null)
            {
                return false;
            }

            // Comparing an instance with itself takes this shortcut and skips all twenty-three
            // property comparisons.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact-type requirement keeps the relation symmetric between this class and any
            // derived class.
            if (other.GetType() != GetType())
            {
                return false;
            }

            if (Id.Equals(other.Id))
            {
                // Same rule as for every optional reference property below: both null matches, one
                // null fails, and otherwise the left side's Equals decides.
                if (
                    (PimId == null && other.PimId == null) || (PimId != null && PimId.Equals(other.PimId))
                )
                {
                    if (Name.Equals(other.Name))
                    {
                        if (
                            (Md5 == null && other.Md5 == null) || (Md5 != null && Md5.Equals(other.Md5))
                        )
                        {
                            if (
                                (PsName == null && other.PsName == null)
                                || (PsName != null && PsName.Equals(other.PsName))
                            )
                            {
                                if (
                                    (FontSenseId == null && other.FontSenseId == null)
                                    || (FontSenseId != null && FontSenseId.Equals(other.FontSenseId))
                                )
                                {
                                    if (
                                        (Format == null && other.Format == null)
                                        || (Format != null && Format.Equals(other.Format))
                                    )
                                    {
                                        if (
                                            (Version == null && other.Version == null)
                                            || (Version != null && Version.Equals(other.Version))
                                        )
                                        {
                                            // object.Equals handles the nullable int here,
                                            // matching two nulls and rejecting null against any
                                            // number.
                                            if (object.Equals(GlyphCount, other.GlyphCount))
                                            {
                                                if (
                                                    (Variety == null && other.Variety == null)
                                                    || (
                                                        Variety != null && Variety.Equals(other.Variety)
                                                    )
                                                )
                                                {
                                                    if (
                                                        (UpgradeNote == null && other.UpgradeNote == null)
                                                        || (
                                                            UpgradeNote != null
                                                            && UpgradeNote.Equals(other.UpgradeNote)
                                                        )
                                                    )
                                                    {
                                                        if (
                                                            (
                                                                MaterialNumber == null
                                                                && other.MaterialNumber == null
                                                            )
                                                            || (
                                                                MaterialNumber != null
                                                                && MaterialNumber.Equals(other.MaterialNumber)
                                                            )
                                                        )
                                                        {
                                                            if (
                                                                object.Equals(IsCustom, other.IsCustom)
                                                            )
                                                            {
                                                                if (
                                                                    (
                                                                        GlobalCustomerId == null
                                                                        && other.GlobalCustomerId == null
                                                                    )
                                                                    || (
                                                                        GlobalCustomerId != null
                                                                        && GlobalCustomerId.Equals(
                                                                            other.GlobalCustomerId
                                                                        )
                                                                    )
                                                                )
                                                                {
                                                                    // Both typography names follow the null-aware
                                                                    // pattern. A name present on one side and missing on
                                                                    // the other makes the objects unequal.
                                                                    if (
                                                                        (
                                                                            TypographicSubFamilyName
                                                                                == null
                                                                            && other.TypographicSubFamilyName
                                                                                == null
                                                                        )
                                                                        || (
                                                                            TypographicSubFamilyName
                                                                                != null
                                                                            && TypographicSubFamilyName.Equals(
                                                                                other.TypographicSubFamilyName
                                                                            )
                                                                        )
                                                                    )
                                                                    {
                                                                        if (
                                                                            (
                                                                                TypographyFamilyName == null
                                                                                && other.TypographyFamilyName
                                                                                    == null
                                                                            )
                                                                            || (
                                                                                TypographyFamilyName != null
                                                                                && TypographyFamilyName.Equals(
                                                                                    other.TypographyFamilyName
                                                                                )
                                                                            )
                                                                        )
                                                                        {
                                                                            if (
                                                                                (
                                                                                    Channel == null
                                                                                    && other.Channel == null
                                                                                )
                                                                                || (
                                                                                    Channel != null
                                                                                    && Channel.Equals(
                                                                                        other.Channel
                                                                                    )
                                                                                )
                                                                            )
                                                                            {
                                                                                if (
                                                                                    (
                                                                                        ExpiryDate == null
                                                                                        && other.ExpiryDate
                                                                                            == null
                                                                                    )
                                                                                    || (
                                                                                        ExpiryDate != null
                                                                                        && ExpiryDate.Equals(
                                                                                            other.ExpiryDate
                                                                                        )
                                                                                    )
                                                                                )
                                                                                {
                                                                                    // Nullable<Guid>.Equals decides the comparison once
                                                                                    // the null clauses have been passed.
                                                                                    if (
                                                                                        (
                                                                                            VariationIdentifier
                                                                                                == null
                                                                                            && other.VariationIdentifier
                                                                                                == null
                                                                                        )
                                                                                        || (
                                                                                            VariationIdentifier
                                                                                                != null
                                                                                            && VariationIdentifier.Equals(
                                                                                                other.VariationIdentifier
                                                                                            )
                                                                                        )
                                                                                    )
                                                                                    {
                                                                                        // The version sequence goes through object.Equals
                                                                                        // after boxing, like the other nullable value types.
                                                                                        if (
                                                                                            object.Equals(
                                                                                                VersionSequence,
                                                                                                other.VersionSequence
                                                                                            )
                                                                                        )
                                                                                        {
                                                                                            // For two non-null activation-status objects, the
                                                                                            // result depends entirely on the nested object's
                                                                                            // Equals override.
                                                                                            if (
                                                                                                (
                                                                                                    ActivatedStatus
                                                                                                        == null
                                                                                                    && other.ActivatedStatus
                                                                                                        == null
                                                                                                )
                                                                                                || (
                                                                                                    ActivatedStatus
                                                                                                        != null
                                                                                                    && ActivatedStatus.Equals(
                                                                                                        other.ActivatedStatus
                                                                                                    )
                                                                                                )
                                                                                            )
                                                                                            {
                                                                                                if (
                                                                                                    object.Equals(
                                                                                                        IsUnavailable,
                                                                                                        other.IsUnavailable
                                                                                                    )
                                                                                                )
                                                                                                {
                                                                                                    // Every data property has matched by this point, so
                                                                                                    // the type names alone decide the result.
                                                                                                    return __typename.Equals(
                                                                                                        other.__typename
                                                                                                    );
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when any nested check fails.
            return false;
        }

        /// <summary>
        /// Overrides object.Equals so that non-generic callers get the same answer as the typed
        /// overload.
        /// </summary>
        public override global::System.Boolean Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact-type check guarantees that the cast in the return statement succeeds.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(
                (GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation_2)
                    obj
            );
        }

        /// <summary>
        /// Produces equal codes for objects that Equals treats as equal. Each non-null property
        /// adds 397 times its hash through XOR, and a null adds nothing.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 5;
            // With only Id, Name and __typename present and hashing to 1, 2 and 3, the steps give
            // 5 ^ 397 = 392, then 392 ^ 794 = 658, then 658 ^ 1191 = 1589.
            hashCode ^= 397 * Id.GetHashCode();

            if (PimId != null)
            {
                hashCode ^= 397 * PimId.GetHashCode();
            }

            hashCode ^= 397 * Name.GetHashCode();

            if (Md5 != null)
            {
                hashCode ^= 397 * Md5.GetHashCode();
            }

            if (PsName != null)
            {
                hashCode ^= 397 * PsName.GetHashCode();
            }

            if (FontSenseId != null)
            {
                hashCode ^= 397 * FontSenseId.GetHashCode();
            }

            if (Format != null)
            {
                hashCode ^= 397 * Format.GetHashCode();
            }

            if (Version != null)
            {
                hashCode ^= 397 * Version.GetHashCode();
            }

            // An int hashes to itself, so a glyph count of 10 adds 3970.
            if (GlyphCount != null)
            {
                hashCode ^= 397 * GlyphCount.GetHashCode();
            }

            if (Variety != null)
            {
                hashCode ^= 397 * Variety.GetHashCode();
            }

            if (UpgradeNote != null)
            {
                hashCode ^= 397 * UpgradeNote.GetHashCode();
            }

            if (MaterialNumber != null)
            {
                hashCode ^= 397 * MaterialNumber.GetHashCode();
            }

            if (IsCustom != null)
            {
                hashCode ^= 397 * IsCustom.GetHashCode();
            }

            if (GlobalCustomerId != null)
            {
                hashCode ^= 397 * GlobalCustomerId.GetHashCode();
            }

            if (TypographicSubFamilyName != null)
            {
                hashCode ^= 397 * TypographicSubFamilyName.GetHashCode();
            }

            if (TypographyFamilyName != null)
            {
                hashCode ^= 397 * TypographyFamilyName.GetHashCode();
            }

            if (Channel != null)
            {
                hashCode ^= 397 * Channel.GetHashCode();
            }

            if (ExpiryDate != null)
            {
                hashCode ^= 397 * ExpiryDate.GetHashCode();
            }

            if (VariationIdentifier != null)
            {
                hashCode ^= 397 * VariationIdentifier.GetHashCode();
            }

            if (VersionSequence != null)
            {
                hashCode ^= 397 * VersionSequence.GetHashCode();
            }

            // The nested activation-status hash must agree with that object's Equals for the
            // overall hash to stay consistent.
            if (ActivatedStatus != null)
            {
                hashCode ^= 397 * ActivatedStatus.GetHashCode();
            }

            if (IsUnavailable != null)
            {
                hashCode ^= 397 * IsUnavailable.GetHashCode();
            }

            // The type name is non-nullable and is always part of the hash.
            hashCode ^= 397 * __typename.GetHashCode();

            return hashCode;
        }
    }
}
