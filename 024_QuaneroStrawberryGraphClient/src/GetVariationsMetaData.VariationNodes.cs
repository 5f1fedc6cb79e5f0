/*
 * Represents the imported desktop kind of variation node with its metadata: identifiers, names, an
 * Md5 value, format and version text, glyph count, custom and unavailable flags, a customer GUID,
 * channel and expiry date. Through the shared node interface it can appear in a variation
 * connection's Nodes list, and it implements IImportedDesktopVariationFields for code written
 * against that field set. Unlike the inventory desktop class in this namespace, it has no
 * typographic family names, variation GUID or version sequence. The constructor fixes all eighteen
 * values. Equals compares each one, and GetHashCode uses the ones that are set.
 */
namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation
    : IEquatable<global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation>
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation
    , global::Quanero.Strawberry.GraphClient.IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes
    , global::Quanero.Strawberry.GraphClient.IImportedDesktopVariationFields
{
    /// <summary>
    /// Assigns each argument to its property one to one, with no checks or conversion.
    /// </summary>
    public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation(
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
        string channel,
        global::System.DateTimeOffset? expiryDate,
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
        Channel = channel;
        ExpiryDate = expiryDate;
        IsUnavailable = isUnavailable;
    }

    public string __typename { get; }

    /// <summary>
    /// Like __typename, Id and Name are dereferenced directly by Equals and GetHashCode, so they
    /// must be non-null. The nullable members are treated as optional.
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

    public string? Channel { get; }

    public global::System.DateTimeOffset? ExpiryDate { get; }

    public bool? IsUnavailable { get; }

    public virtual global::System.Boolean Equals(global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // An instance of a derived type fails this check even when every value is identical,
        // because exact runtime types are compared.
        if (other.GetType() != GetType())
        {
            return false;
        }

        // Comparison stops at the first differing member, in declaration order. Optional strings
        // are equal when both are null, or when this side is non-null and string.Equals matches
        // ordinally. GlobalCustomerId and ExpiryDate follow the same pattern using HasValue, and
        // ExpiryDate compares instants. GlyphCount, IsCustom and IsUnavailable go through
        // Object.Equals, where two nulls match and null against a value does not.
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
            ((Channel is null && other.Channel is null) || (Channel is not null && Channel.Equals(other.Channel))) &&
            ((!ExpiryDate.HasValue && !other.ExpiryDate.HasValue) || (ExpiryDate.HasValue && ExpiryDate.Equals(other.ExpiryDate))) &&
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

        // The runtime types have already matched at this point, so the cast cannot fail.
        return Equals((global::Quanero.Strawberry.GraphClient.GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_Nodes_ImportedDesktopVariation)obj);
    }

    public override global::System.Int32 GetHashCode()
    {
        unchecked
        {
            // Same scheme as the other types: start at 5 and XOR in 397 times each present
            // member's hash, with unchecked letting the products wrap.
            var hash = 5;

            hash ^= 397 * __typename.GetHashCode();
            hash ^= 397 * Id.GetHashCode();

            // Skipping nulls keeps the hash consistent with Equals, where two null values count as
            // equal.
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
            // IsCustom false adds 397 * 0 = 0, so false and null hash alike, while Equals still
            // tells them apart.
            if (IsCustom.HasValue)
            {
                hash ^= 397 * IsCustom.GetHashCode();
            }
            if (GlobalCustomerId.HasValue)
            {
                hash ^= 397 * GlobalCustomerId.GetHashCode();
            }

            if (Channel is not null)
            {
                hash ^= 397 * Channel.GetHashCode();
            }
            // DateTimeOffset hashes from its UTC instant, matching Equals, so the same moment at
            // two different offsets gives the same hash.
            if (ExpiryDate.HasValue)
            {
                hash ^= 397 * ExpiryDate.GetHashCode();
            }
            if (IsUnavailable.HasValue)
            {
                hash ^= 397 * IsUnavailable.GetHashCode();
            }

            return hash;
        }
    }
}
