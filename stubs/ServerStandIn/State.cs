// Stands in for the back-end's data stores (user, company, workspace, font catalogue, assets,
// document metadata, access requests): loaded from the seed file beside the program and kept in
// memory; every request reads and changes this one state under its lock. Font files are real
// files: their MD5, size, glyph count and whether they are variable fonts are read from the files.
using System.Buffers.Binary;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ServerStandIn;

public sealed class UserRecord
{
    public string Id { get; set; } = string.Empty;
    /// <summary>Subject ("sub") of the identity provider's tokens.</summary>
    public string Auth0Id { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string FirstName { get; set; } = string.Empty;
    public string LastName { get; set; } = string.Empty;
    public string JobTitle { get; set; } = string.Empty;
    public string Role { get; set; } = "USER";
    /// <summary>Ids of the permissions the user's role grants (73/74/75 let the desktop app activate fonts, 75 from the whole inventory).</summary>
    public List<int> Permissions { get; set; } = [1];
    public bool IsActive { get; set; } = true;
    public bool OnboardingRequired { get; set; }
    /// <summary>Licence of the user's profile: the bring-your-own-font EULA, and the end of a temporary user's access.</summary>
    public bool ByofEulaAccepted { get; set; } = true;
    public DateTimeOffset? TempUserExpiryDate { get; set; }
    /// <summary>Flags of the older service's initialization data.</summary>
    public bool AllowMosaicDTInstall { get; set; } = true;
    public bool AllowProductionFont { get; set; } = true;
    public bool IsPrivateFontAllowed { get; set; } = true;
}

public sealed class CompanyRecord
{
    public string Id { get; set; } = string.Empty;
    /// <summary>Organisation id ("org_id" claim of the ID token).</summary>
    public string OrgId { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string ProductType { get; set; } = "ENTERPRISE";
    public bool IsTrial { get; set; }
    public int SeatsAvailable { get; set; } = 10;
    public EntitlementRecord Entitlement { get; set; } = new();
    public CustomerSettingsRecord Settings { get; set; } = new();
}

/// <summary>What the company's licence allows (the profile's customer entitlement; the font bridge seat count is the seats available).</summary>
public sealed class EntitlementRecord
{
    public bool AllowImportedFonts { get; set; } = true;
    public bool IsLicenseManagementEnabled { get; set; }
    public bool AllowDownload { get; set; } = true;
    public bool AllowWebFontAccess { get; set; } = true;
    public int PageViewLimit { get; set; }
    public int WebImpressionLimit { get; set; }
    public bool AllowSelfHostingKits { get; set; }
    public bool IsAISearchEnabled { get; set; }
    public bool IsWhatTheFontEnabled { get; set; }
    public bool IsFontBridgeEnabled { get; set; } = true;
}

public sealed class CustomerSettingsRecord
{
    public bool AllowFontFormatSelectionInFontList { get; set; }
    public bool IsProjectManagementEnabled { get; set; } = true;
    public bool IsSSOEnabled { get; set; }
    public bool ShareIntentForProduction { get; set; }
    public bool MarkUnmarkFontsAsProduction { get; set; }
}

public sealed class WorkspaceRecord
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}

/// <summary>The user's place in one organisation: its profile id there, role, company and workspace.</summary>
public sealed class MembershipRecord
{
    public string ProfileId { get; set; } = string.Empty;
    public string Role { get; set; } = "USER";
    public CompanyRecord Company { get; set; } = new();
    public WorkspaceRecord Workspace { get; set; } = new();
}

public sealed class FamilyRecord
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Foundry { get; set; } = string.Empty;
    public bool Imported { get; set; }
    public List<StyleRecord> Styles { get; set; } = [];
}

public sealed class StyleRecord
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsDefault { get; set; }
    public int SortKey { get; set; }
    public string Weight { get; set; } = "400";
    public string Stretch { get; set; } = "normal";
    public string Style { get; set; } = "normal";
    public List<string> Categories { get; set; } = [];
    public bool AccessRequested { get; set; }
    public List<VariationRecord> Variations { get; set; } = [];
    [JsonIgnore] public FamilyRecord Family { get; set; } = null!;
}

public sealed class VariationRecord
{
    public string Id { get; set; } = string.Empty;
    public string PsName { get; set; } = string.Empty;
    /// <summary>Path of the font file, relative to the fonts folder.</summary>
    public string File { get; set; } = string.Empty;
    public string Version { get; set; } = "1.0";
    public string FontSenseId { get; set; } = string.Empty;
    /// <summary>Synced to the user's desktop (activated).</summary>
    public bool Synced { get; set; }
    public List<string> Languages { get; set; } = ["en"];
    /// <summary>End of the licence of the variation (past: expired); null: no end.</summary>
    public DateTimeOffset? ExpiryDate { get; set; }
    /// <summary>Withdrawn from the catalogue for the user.</summary>
    public bool IsUnavailable { get; set; }

    [JsonIgnore] public StyleRecord Style { get; set; } = null!;
    [JsonIgnore] public string FullPath { get; set; } = string.Empty;
    [JsonIgnore] public string Md5 { get; set; } = string.Empty;
    [JsonIgnore] public long Size { get; set; }
    [JsonIgnore] public int GlyphCount { get; set; }
    [JsonIgnore] public bool IsVariable { get; set; }
    [JsonIgnore] public string Format { get; set; } = "TTF";
    [JsonIgnore] public DateTimeOffset? SyncedOn { get; set; }
    [JsonIgnore] public DateTimeOffset? UnsyncedOn { get; set; }
    /// <summary>State sequence number of the last sync change (delta sync cursor).</summary>
    [JsonIgnore] public long ChangeSequence { get; set; }
}

public sealed class AssetRecord
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    /// <summary>Folder, FontList, FontProject or WebProject.</summary>
    public string Type { get; set; } = "FontProject";
    public string Status { get; set; } = "Published";
    public List<int> AccessIds { get; set; } = [];
    public List<string> StyleIds { get; set; } = [];
    public List<string> DocumentIds { get; set; } = [];
    public ProjectSettingsRecord Settings { get; set; } = new();
}

public sealed class ProjectSettingsRecord
{
    public bool AutoActivateFontsForMembers { get; set; } = true;
    public bool AllowFontAdditionsByCollaborators { get; set; }
    public bool AllowFontImportsByCollaborators { get; set; }
    public bool AllowFontDownloadsByCollaborators { get; set; }
    public bool EnableProjectLevelImportedFonts { get; set; }
    public DateTimeOffset? ExpiryDate { get; set; }
    public DateTimeOffset? PublishedAt { get; set; }
    public DateTimeOffset? ArchivedAt { get; set; }
}

public sealed class SeedData
{
    public UserRecord User { get; set; } = new();
    public CompanyRecord Company { get; set; } = new();
    public WorkspaceRecord Workspace { get; set; } = new();
    /// <summary>The user's further organisations (the one above is the user's first).</summary>
    public List<MembershipRecord> Memberships { get; set; } = [];
    public string FontsDir { get; set; } = "/usr/share/fonts/truetype";
    /// <summary>Composite format of a user's PubNub channel; {0} is the user id.</summary>
    public string UserChannelFormat { get; set; } = "MTC{0}";
    public string OAuthClientId { get; set; } = string.Empty;
    public List<FamilyRecord> Families { get; set; } = [];
    public List<AssetRecord> Assets { get; set; } = [];
}

public sealed class StandInState
{
    private static readonly JsonSerializerOptions SeedOptions = new() { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };

    public object Gate { get; } = new();
    public required SeedData Seed { get; init; }
    public UserRecord User => Seed.User;
    public CompanyRecord Company => Seed.Company;
    public WorkspaceRecord Workspace => Seed.Workspace;
    public List<FamilyRecord> Families => Seed.Families;

    /// <summary>The user's membership of the organisation with this org_id (none given: the first one); null if not a member.</summary>
    public MembershipRecord? Membership(string? orgId) =>
        string.IsNullOrEmpty(orgId) || orgId == Company.OrgId
            ? new MembershipRecord { ProfileId = User.Id, Role = User.Role, Company = Company, Workspace = Workspace }
            : Seed.Memberships.FirstOrDefault(m => m.Company.OrgId == orgId);
    public List<AssetRecord> Assets => Seed.Assets;
    public Dictionary<string, Dictionary<string, object?>> DocumentMetadata { get; } = [];
    public string DataDir { get; init; } = string.Empty;
    public long Sequence { get; set; }

    public IEnumerable<StyleRecord> Styles => Families.SelectMany(f => f.Styles);
    public IEnumerable<VariationRecord> Variations => Styles.SelectMany(s => s.Variations);

    public static StandInState Load(string seedPath, string? fontsDirOverride)
    {
        SeedData seed = JsonSerializer.Deserialize<SeedData>(File.ReadAllText(seedPath), SeedOptions)
                        ?? throw new InvalidDataException($"Empty seed file {seedPath}");
        if (!string.IsNullOrEmpty(fontsDirOverride))
        {
            seed.FontsDir = fontsDirOverride;
        }

        var state = new StandInState { Seed = seed, DataDir = Path.GetDirectoryName(Path.GetFullPath(seedPath))! };
        DateTimeOffset now = DateTimeOffset.UtcNow;
        foreach (FamilyRecord family in seed.Families)
        {
            foreach (StyleRecord style in family.Styles)
            {
                style.Family = family;
                foreach (VariationRecord variation in style.Variations)
                {
                    variation.Style = style;
                    variation.FullPath = Path.Combine(seed.FontsDir, variation.File);
                    ReadFontFile(variation);
                    if (variation.Synced)
                    {
                        variation.SyncedOn = now;
                        variation.ChangeSequence = ++state.Sequence;
                    }
                }
            }
        }

        return state;
    }

    /// <summary>MD5, size, format, glyph count (maxp) and variable-ness (fvar table) from the file.</summary>
    private static void ReadFontFile(VariationRecord variation)
    {
        byte[] bytes = File.ReadAllBytes(variation.FullPath);
        variation.Md5 = Convert.ToHexStringLower(MD5.HashData(bytes));
        variation.Size = bytes.Length;
        uint sfntVersion = BinaryPrimitives.ReadUInt32BigEndian(bytes);
        variation.Format = sfntVersion == 0x4F54544F ? "OTF" : "TTF";
        int numTables = BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(4));
        for (int i = 0; i < numTables; i++)
        {
            int record = 12 + i * 16;
            string tag = System.Text.Encoding.ASCII.GetString(bytes, record, 4);
            int offset = (int)BinaryPrimitives.ReadUInt32BigEndian(bytes.AsSpan(record + 8));
            if (tag == "fvar")
            {
                variation.IsVariable = true;
            }
            else if (tag == "maxp")
            {
                variation.GlyphCount = BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(offset + 4));
            }
        }
    }

    public VariationRecord? VariationByMd5(string? md5) =>
        md5 is null ? null : Variations.FirstOrDefault(v => string.Equals(v.Md5, md5, StringComparison.OrdinalIgnoreCase));

    public VariationRecord? VariationById(string? id) => id is null ? null : Variations.FirstOrDefault(v => v.Id == id);

    public StyleRecord? StyleById(string? id) => id is null ? null : Styles.FirstOrDefault(s => s.Id == id);

    public FamilyRecord? FamilyById(string? id) => id is null ? null : Families.FirstOrDefault(f => f.Id == id);

    /// <summary>Marks a variation synced or unsynced for the user; returns whether it changed. Call under Gate.</summary>
    public bool SetSynced(VariationRecord variation, bool synced)
    {
        if (variation.Synced == synced)
        {
            return false;
        }

        variation.Synced = synced;
        variation.ChangeSequence = ++Sequence;
        if (synced)
        {
            variation.SyncedOn = DateTimeOffset.UtcNow;
        }
        else
        {
            variation.UnsyncedOn = DateTimeOffset.UtcNow;
        }

        return true;
    }

    public string UserChannel(string userId) => string.Format(System.Globalization.CultureInfo.InvariantCulture, Seed.UserChannelFormat, userId);
}
