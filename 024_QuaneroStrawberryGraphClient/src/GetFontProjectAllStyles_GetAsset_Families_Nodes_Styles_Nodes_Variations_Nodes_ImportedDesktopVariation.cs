/*
 * Defines an immutable value object for one node whose fields come back from the
 * GetFontProjectAllStyles request. It has twenty properties, including a nested activation-status
 * object and an ImportScope value. The constructor copies every argument straight into a get-only
 * property, so the values that Equals and GetHashCode read never change after construction. Equals
 * compares the properties in declaration order and returns false at the first difference.
 * GetHashCode XORs one term into its result for each property that is not null. The class
 * implements the Nodes_2 interface, as do the web and inventory desktop "_2" classes later in this
 * document, so code holding that interface can receive any of them.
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
    /// Implementing IEquatable of its own type makes EqualityComparer&lt;T&gt;.Default, and
    /// collection methods that use it, call the typed Equals below. The two interfaces let the same
    /// instance be handled either as this specific variation shape or as the shared node shape.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2
        : global::System.IEquatable<
            GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2
        >,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_2
    {
        /// <summary>
        /// Assigns each argument unchanged, with no conversion or validation. Equals and
        /// GetHashCode call methods directly on id, name and __typename, so callers must pass
        /// non-null values for these three or those calls throw NullReferenceException. Every other
        /// argument may be null, and both equality members treat null as a value of its own.
        /// </summary>
        public GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2(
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
            string? channel,
            global::System.DateTimeOffset? expiryDate,
            IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4? activatedStatus,
            bool? isUnavailable,
            ImportScope? importScope,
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
            Channel = channel;
            ExpiryDate = expiryDate;
            ActivatedStatus = activatedStatus;
            IsUnavailable = isUnavailable;
            ImportScope = importScope;
            // The this. qualifier is required because the parameter has the same name as the
            // property. Without it the parameter would be assigned to itself and the property
            // would stay null.
            this.__typename = __typename;
        }

        /// <summary>
        /// Id is a non-nullable string and is the first thing Equals compares, using ordinal,
        /// case-sensitive string equality. Objects with different ids are therefore rejected after
        /// a single comparison. Id is also hashed unconditionally.
        /// </summary>
        public global::System.String Id { get; }

        /// <summary>
        /// PimId is the first of several optional strings. Equals matches them only when both sides
        /// are null or both hold ordinally equal text. GetHashCode adds a term for each one only
        /// when it is present.
        /// </summary>
        public global::System.String? PimId { get; }

        public global::System.String Name { get; }

        public global::System.String? Md5 { get; }

        public global::System.String? PsName { get; }

        public global::System.String? FontSenseId { get; }

        public global::System.String? Format { get; }

        public global::System.String? Version { get; }

        /// <summary>
        /// GlyphCount is a nullable int that Equals compares through object.Equals, which boxes
        /// both sides. Two nulls match, and null never matches a number, not even zero.
        /// </summary>
        public global::System.Int32? GlyphCount { get; }

        public global::System.String? Variety { get; }

        public global::System.String? UpgradeNote { get; }

        public global::System.String? MaterialNumber { get; }

        public global::System.Boolean? IsCustom { get; }

        /// <summary>
        /// Equals compares this nullable Guid through Nullable&lt;Guid&gt;.Equals, which is true
        /// when both sides are null or both hold the same Guid.
        /// </summary>
        public global::System.Guid? GlobalCustomerId { get; }

        public global::System.String? Channel { get; }

        /// <summary>
        /// DateTimeOffset equality compares instants and ignores the offset. For example, 12:00 at
        /// +00:00 and 14:00 at +02:00 count as equal, and they also hash the same.
        /// </summary>
        public global::System.DateTimeOffset? ExpiryDate { get; }

        /// <summary>
        /// Held through an interface. Both Equals and GetHashCode defer to whatever overrides the
        /// runtime object supplies, so the equality of this whole object also depends on the nested
        /// object's equality.
        /// </summary>
        public IGetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ActivatedStatus_4? ActivatedStatus { get; }

        public global::System.Boolean? IsUnavailable { get; }

        /// <summary>
        /// Of the desktop classes in this document, only this one has ImportScope. Equals accepts
        /// it when both sides are null or when the left side's Equals returns true.
        /// </summary>
        public ImportScope? ImportScope { get; }

        /// <summary>
        /// The GraphQL __typename value. Equals compares it last and GetHashCode always includes
        /// it, so two objects whose data fields all agree are still unequal if their type names
        /// differ.
        /// </summary>
        public global::System.String __typename { get; }

        /// <summary>
        /// Returns true only when other has exactly this runtime type and every property matches.
        /// The checks are nested, so the first mismatch skips everything inside it and drops to the
        /// final return false.
        /// </summary>
        public virtual global::System.Boolean Equals(
            GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2? other
        )
        {
            // A null argument is never equal. Checking it first also keeps the later
            // other.GetType() call from throwing.
            if (other is null)
            {
                return false;
            }

            // When both references point to the same instance, the method returns true before
            // comparing any property.
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // This requires the exact same runtime type, not an is-check. An instance of a derived
            // class never equals an instance of this class, in either direction, which keeps the
            // relation symmetric.
            if (other.GetType() != GetType())
            {
                return false;
            }

            if (Id.Equals(other.Id))
            {
                // The same three-way pattern is used for every nullable reference property. Both
                // null matches, exactly one null does not, and otherwise the left side's Equals
                // decides. For example, null against "abc" fails both clauses.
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
                                            // object.Equals is used here and for IsCustom and
                                            // IsUnavailable, the nullable value-type properties.
                                            // It treats two nulls as equal and never matches null
                                            // against a present value.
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
                                                                    if (
                                                                        (
                                                                            Channel == null
                                                                            && other.Channel == null
                                                                        )
                                                                        || (
                                                                            Channel != null
                                                                            && Channel.Equals(other.Channel)
                                                                        )
                                                                    )
                                                                    {
                                                                        // Equality here is instant-based, as described on
                                                                        // the property. Differing offsets alone do not make
                                                                        // two objects unequal.
                                                                        if (
                                                                            (
                                                                                ExpiryDate == null
                                                                                && other.ExpiryDate == null
                                                                            )
                                                                            || (
                                                                                ExpiryDate != null
                                                                                && ExpiryDate.Equals(
                                                                                    other.ExpiryDate
                                                                                )
                                                                            )
                                                                        )
                                                                        {
                                                                            // When both sides are non-null, the nested object's
                                                                            // own Equals override decides, with the other side
                                                                            // passed as an object argument.
                                                                            if (
                                                                                (
                                                                                    ActivatedStatus == null
                                                                                    && other.ActivatedStatus
                                                                                        == null
                                                                                )
                                                                                || (
                                                                                    ActivatedStatus != null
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
                                                                                    // ImportScope is the last optional property checked.
                                                                                    // Reaching the return inside this block means every
                                                                                    // earlier property has already matched.
                                                                                    if (
                                                                                        (
                                                                                            ImportScope
                                                                                                == null
                                                                                            && other.ImportScope
                                                                                                == null
                                                                                        )
                                                                                        || (
                                                                                            ImportScope
                                                                                                != null
                                                                                            && ImportScope.Equals(
                                                                                                other.ImportScope
                                                                                            )
                                                                                        )
                                                                                    )
                                                                                    {
                                                                                        // Once all the data properties agree, an ordinal
                                                                                        // comparison of the type names gives the final
                                                                                        // result.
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

            // Reached when any of the nested checks fails.
            return false;
        }

        /// <summary>
        /// Overrides object.Equals so that callers working with object, such as non-generic
        /// collections, get the same answer as the typed overload.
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

            // The exact-type check guarantees that the cast below succeeds, so this override
            // returns false instead of throwing InvalidCastException.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Forwards to the typed Equals. That method repeats the null, reference and type
            // checks before it compares the properties.
            return Equals(
                (GetFontProjectAllStyles_GetAsset_Families_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation_2)
                    obj
            );
        }

        /// <summary>
        /// Keeps hashing consistent with Equals. Every property that Equals compares contributes a
        /// term, and a null property contributes nothing, which matches the way two nulls compare
        /// equal.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 5;
            // Each term is 397 times the property's hash, XORed into the running value. For
            // example, if Id, Name and __typename hashed to 1, 2 and 3 and every optional property
            // were null, the result would be 5 ^ 397 ^ 794 ^ 1191 = 1589.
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

            // An int hashes to its own value, so a GlyphCount of 10 contributes 397 * 10 = 3970. A
            // GlyphCount of 0 contributes 0, the same as null, yet Equals still tells the two
            // apart.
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

            if (Channel != null)
            {
                hashCode ^= 397 * Channel.GetHashCode();
            }

            if (ExpiryDate != null)
            {
                hashCode ^= 397 * ExpiryDate.GetHashCode();
            }

            // Uses the nested object's GetHashCode. That method must agree with its own Equals for
            // this result to stay consistent with Equals here.
            if (ActivatedStatus != null)
            {
                hashCode ^= 397 * ActivatedStatus.GetHashCode();
            }

            if (IsUnavailable != null)
            {
                hashCode ^= 397 * IsUnavailable.GetHashCode();
            }

            if (ImportScope != null)
            {
                hashCode ^= 397 * ImportScope.GetHashCode();
            }

            // __typename is non-nullable, so it is hashed without a null check, just like Id and
            // Name.
            hashCode ^= 397 * __typename.GetHashCode();

            return hashCode;
        }
    }
}
