/*
 * Represents the inventory desktop kind of variation node with its full metadata: identifiers,
 * names, an Md5 value, format and version text, glyph count, custom and unavailable flags,
 * customer and variation GUIDs, typographic family names, channel, expiry date and version
 * sequence. Through the shared node interface it can appear in a variation connection's Nodes
 * list. Through IInventoryDesktopVariationFields it can be read by code written against that field
 * set. The constructor stores every value once and nothing changes it afterwards. Equals compares
 * all twenty-two members, and GetHashCode uses the ones that are set.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    , global::Quanero.Strawberry.GraphClient.IInventoryDesktopVariationFields
{
    /// <summary>
    /// Stores each argument in its property exactly as passed and validates nothing. Any
    /// requirement on the values only takes effect when Equals or GetHashCode runs.
    /// </summary>
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation(
        string __typename,
        string id,
        string pimId,
        string name,
        string md5,
        string psName,
        string fontSenseId,
        string format,
        string version,
        int? glyphCount,
        string variety,
        string upgradeNote,
        string materialNumber,
        bool? isCustom,
        global::System.Guid? globalCustomerId,
        string typographicSubFamilyName,
        string typographyFamilyName,
        string channel,
        global::System.DateTimeOffset? expiryDate,
        global::System.Guid? variationIdentifier,
        int? versionSequence,
        bool? isUnavailable)
    {
        this.__typename = __typename;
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
        IsUnavailable = isUnavailable;
    }

    public string __typename { get; }

    /// <summary>
    /// Equals and GetHashCode dereference only Id, Name and __typename without a null check, so
    /// those three must be set. The other strings are declared nullable and treated as optional.
    /// </summary>
    public string Id { get; }

    public string? PimId { get; }

    public string Name { get; }

    public string? Md5 { get; }

    public string? PsName { get; }

    public string? FontSenseId { get; }

    public string? Format { get; }

    public string? Version { get; }

    public int? GlyphCount { get; }

    public string? Variety { get; }

    public string? UpgradeNote { get; }

    public string? MaterialNumber { get; }

    public bool? IsCustom { get; }

    public global::System.Guid? GlobalCustomerId { get; }

    public string? TypographicSubFamilyName { get; }

    public string? TypographyFamilyName { get; }

    public string? Channel { get; }

    public global::System.DateTimeOffset? ExpiryDate { get; }

    public global::System.Guid? VariationIdentifier { get; }

    public int? VersionSequence { get; }

    public bool? IsUnavailable { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Comparing exact runtime types keeps a subclass instance from ever equaling an instance
        // of this class, even when every value matches.
        if (other.GetType() != GetType())
        {
            return false;
        }

        // Members are checked in declaration order, and && stops at the first mismatch. Each
        // optional string is equal when both sides are null, or when this side is non-null and
        // string.Equals matches; that comparison is ordinal and case-sensitive, so null against
        // "x" is false. GlyphCount, IsCustom, VersionSequence and IsUnavailable go through
        // Object.Equals, where two nulls match. GlobalCustomerId, ExpiryDate and
        // VariationIdentifier check HasValue explicitly first. ExpiryDate compares instants, so
        // the same moment written with two different offsets counts as equal.
        return __typename.Equals(other.__typename) &&
            Id.Equals(other.Id) &&
            ((PimId is null && other.PimId is null) || (PimId is not null && PimId.Equals(other.PimId))) &&
            Name.Equals(other.Name) &&
            ((Md5 is null && other.Md5 is null) || (Md5 is not null && Md5.Equals(other.Md5))) &&
            ((PsName is null && other.PsName is null) || (PsName is not null && PsName.Equals(other.PsName))) &&
            ((FontSenseId is null && other.FontSenseId is null) || (FontSenseId is not null && FontSenseId.Equals(other.FontSenseId))) &&
            ((Format is null && other.Format is null) || (Format is not null && Format.Equals(other.Format))) &&
            ((Version is null && other.Version is null) || (Version is not null && Version.Equals(other.Version))) &&
            global::System.Object.Equals(GlyphCount, other.GlyphCount) &&
            ((Variety is null && other.Variety is null) || (Variety is not null && Variety.Equals(other.Variety))) &&
            ((UpgradeNote is null && other.UpgradeNote is null) || (UpgradeNote is not null && UpgradeNote.Equals(other.UpgradeNote))) &&
            ((MaterialNumber is null && other.MaterialNumber is null) || (MaterialNumber is not null && MaterialNumber.Equals(other.MaterialNumber))) &&
            global::System.Object.Equals(IsCustom, other.IsCustom) &&
            ((!GlobalCustomerId.HasValue && !other.GlobalCustomerId.HasValue) || (GlobalCustomerId.HasValue && GlobalCustomerId.Equals(other.GlobalCustomerId))) &&
            ((TypographicSubFamilyName is null && other.TypographicSubFamilyName is null) || (TypographicSubFamilyName is not null && TypographicSubFamilyName.Equals(other.TypographicSubFamilyName))) &&
            ((TypographyFamilyName is null && other.TypographyFamilyName is null) || (TypographyFamilyName is not null && TypographyFamilyName.Equals(other.TypographyFamilyName))) &&
            ((Channel is null && other.Channel is null) || (Channel is not null && Channel.Equals(other.Channel))) &&
            ((!ExpiryDate.HasValue && !other.ExpiryDate.HasValue) || (ExpiryDate.HasValue && ExpiryDate.Equals(other.ExpiryDate))) &&
            ((!VariationIdentifier.HasValue && !other.VariationIdentifier.HasValue) || (VariationIdentifier.HasValue && VariationIdentifier.Equals(other.VariationIdentifier))) &&
            global::System.Object.Equals(VersionSequence, other.VersionSequence) &&
            global::System.Object.Equals(IsUnavailable, other.IsUnavailable);
    }

    public override global::System.Boolean Equals(global::System.Object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        // This line is reached only after the runtime types matched, so the cast cannot fail; the
        // typed overload then compares the members.
        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            // The hash starts at 5, and each present member XORs in 397 times its hash. Under
            // unchecked, large products wrap around instead of throwing.
            var hash = 5;

            hash ^= 397 * __typename.GetHashCode();
            hash ^= 397 * Id.GetHashCode();

            // A null optional string is skipped and adds nothing to the XOR. This matches Equals,
            // where two nulls count as equal.
            if (PimId is not null)
            {
                hash ^= 397 * PimId.GetHashCode();
            }
            hash ^= 397 * Name.GetHashCode();

            if (Md5 is not null)
            {
                hash ^= 397 * Md5.GetHashCode();
            }

            if (PsName is not null)
            {
                hash ^= 397 * PsName.GetHashCode();
            }

            if (FontSenseId is not null)
            {
                hash ^= 397 * FontSenseId.GetHashCode();
            }

            if (Format is not null)
            {
                hash ^= 397 * Format.GetHashCode();
            }

            if (Version is not null)
            {
                hash ^= 397 * Version.GetHashCode();
            }
            // A set int? hashes to its value, so a GlyphCount of 120 XORs in 397 * 120 = 47640.
            if (GlyphCount.HasValue)
            {
                hash ^= 397 * GlyphCount.GetHashCode();
            }

            if (Variety is not null)
            {
                hash ^= 397 * Variety.GetHashCode();
            }

            if (UpgradeNote is not null)
            {
                hash ^= 397 * UpgradeNote.GetHashCode();
            }

            if (MaterialNumber is not null)
            {
                hash ^= 397 * MaterialNumber.GetHashCode();
            }
            // A set bool? hashes as 1 for true and 0 for false. IsCustom true therefore XORs in
            // 397, while false leaves the hash unchanged, just as null does.
            if (IsCustom.HasValue)
            {
                hash ^= 397 * IsCustom.GetHashCode();
            }
            // When set, each of these nullable members hashes like its underlying Guid or
            // DateTimeOffset value. When absent, it is skipped like the null strings.
            if (GlobalCustomerId.HasValue)
            {
                hash ^= 397 * GlobalCustomerId.GetHashCode();
            }

            if (TypographicSubFamilyName is not null)
            {
                hash ^= 397 * TypographicSubFamilyName.GetHashCode();
            }

            if (TypographyFamilyName is not null)
            {
                hash ^= 397 * TypographyFamilyName.GetHashCode();
            }

            if (Channel is not null)
            {
                hash ^= 397 * Channel.GetHashCode();
            }
            if (ExpiryDate.HasValue)
            {
                hash ^= 397 * ExpiryDate.GetHashCode();
            }
            if (VariationIdentifier.HasValue)
            {
                hash ^= 397 * VariationIdentifier.GetHashCode();
            }
            if (VersionSequence.HasValue)
            {
                hash ^= 397 * VersionSequence.GetHashCode();
            }
            if (IsUnavailable.HasValue)
            {
                hash ^= 397 * IsUnavailable.GetHashCode();
            }

            return hash;
        }
    }
}
