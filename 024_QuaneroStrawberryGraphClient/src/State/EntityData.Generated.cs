// Entity data of the object types no file of the client defines (AccessRequestStatus, Folder, FontList,
// FontProject, PageInfo, WebProject), and the fields the builders and result factories use that the
// client's own entity data classes (State/<Type>Data.cs, State/GraphStrawberryClient.State.g.cs) lack:
// one wider constructor each, chained to theirs, which the builders' calls with those fields pick.
#nullable enable
#pragma warning disable CS8618
using System;
using System.Collections.Generic;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class AccessRequestStatusData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Entity data for an access request status. Only __typename is required, and both other
        /// fields stay null when a call leaves them out.
        /// </summary>
        public AccessRequestStatusData(
            string __typename,
            IReadOnlyList<BYOFFontAccess>? accesses = default,
            bool? isAccessRequested = default)
        {
            // A null __typename throws ArgumentNullException, so no instance exists without one.
            // Every other field may be null.
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            // The list is stored by reference, not copied, so changes to the list behind it show
            // through Accesses.
            Accesses = accesses;
            IsAccessRequested = isAccessRequested;
        }

        public string __typename { get; }

        public IReadOnlyList<BYOFFontAccess>? Accesses { get; }

        public bool? IsAccessRequested { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FolderData
        : global::StrawberryShake.ITypeSystemData
        , ILibraryAssetData
        , IAssetData
    {
        /// <summary>
        /// With its optional parameters left out, this constructor overlaps the three-parameter one
        /// below. A call passing exactly __typename, id and name binds to that one, because C#
        /// prefers the candidate that needs no default arguments filled in. A call naming any
        /// further field binds here.
        /// </summary>
        public FolderData(
            string __typename,
            string? id = default,
            string? name = default,
            IReadOnlyList<int>? accessIds = default,
            AssetType? assetType = default,
            ClassificationInfoData? classification = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            AccessIds = accessIds;
            AssetType = assetType;
            Classification = classification;
        }

        /// <summary>
        /// Data built through this constructor reports AccessIds, AssetType and Classification as
        /// null. That matches the wider constructor when it is given no such arguments.
        /// </summary>
        public FolderData(
            string __typename,
            string? id,
            string? name)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public IReadOnlyList<int>? AccessIds { get; }

        public AssetType? AssetType { get; }

        public ClassificationInfoData? Classification { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FontListData
        : global::StrawberryShake.ITypeSystemData
        , ILibraryAssetData
        , IAssetData
    {
        /// <summary>
        /// Same two-constructor pattern as FolderData. A three-argument call picks the narrower
        /// constructor, and any further field picks this one.
        /// </summary>
        public FontListData(
            string __typename,
            string? id = default,
            string? name = default,
            IReadOnlyList<int>? accessIds = default,
            AssetType? assetType = default,
            ClassificationInfoData? classification = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            AccessIds = accessIds;
            AssetType = assetType;
            Classification = classification;
        }

        public FontListData(
            string __typename,
            string? id,
            string? name)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public IReadOnlyList<int>? AccessIds { get; }

        public AssetType? AssetType { get; }

        public ClassificationInfoData? Classification { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FontProjectData
        : global::StrawberryShake.ITypeSystemData
        , ILibraryAssetData
        , IAssetData
    {
        /// <summary>
        /// This is the only constructor of FontProjectData, so every call binds here. All fields
        /// but __typename default to null.
        /// </summary>
        public FontProjectData(
            string __typename,
            string? id = default,
            string? name = default,
            IReadOnlyList<int>? accessIds = default,
            AssetType? assetType = default,
            IReadOnlyList<string>? facetTypes = default,
            IReadOnlyList<string>? languageSupports = default,
            IReadOnlyList<string>? scriptLanguageSupports = default,
            FamilyConnectionData? families = default,
            UserProfileData? createdBy = default,
            ProjectSettingsData? settings = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            AccessIds = accessIds;
            AssetType = assetType;
            FacetTypes = facetTypes;
            LanguageSupports = languageSupports;
            ScriptLanguageSupports = scriptLanguageSupports;
            Families = families;
            CreatedBy = createdBy;
            Settings = settings;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public IReadOnlyList<int>? AccessIds { get; }

        public AssetType? AssetType { get; }

        public IReadOnlyList<string>? FacetTypes { get; }

        public IReadOnlyList<string>? LanguageSupports { get; }

        public IReadOnlyList<string>? ScriptLanguageSupports { get; }

        public FamilyConnectionData? Families { get; }

        public UserProfileData? CreatedBy { get; }

        public ProjectSettingsData? Settings { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PageInfoData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Paging values are stored as given, with no range check. A zero, negative or null pageNum
        /// or pageSize passes through unchanged.
        /// </summary>
        public PageInfoData(
            string __typename,
            int? pageNum = default,
            int? pageSize = default,
            bool? hasNextPage = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            PageNum = pageNum;
            PageSize = pageSize;
            HasNextPage = hasNextPage;
        }

        public string __typename { get; }

        public int? PageNum { get; }

        public int? PageSize { get; }

        public bool? HasNextPage { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class WebProjectData
        : global::StrawberryShake.ITypeSystemData
        , ILibraryAssetData
        , IAssetData
    {
        /// <summary>
        /// Same two-constructor pattern as FolderData. A three-argument call picks the narrower
        /// constructor, and any further field picks this one.
        /// </summary>
        public WebProjectData(
            string __typename,
            string? id = default,
            string? name = default,
            IReadOnlyList<int>? accessIds = default,
            AssetType? assetType = default,
            ClassificationInfoData? classification = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            AccessIds = accessIds;
            AssetType = assetType;
            Classification = classification;
        }

        public WebProjectData(
            string __typename,
            string? id,
            string? name)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public IReadOnlyList<int>? AccessIds { get; }

        public AssetType? AssetType { get; }

        public ClassificationInfoData? Classification { get; }
    }

    public partial class FamilyConnectionData
    {
        /// <summary>
        /// Priority -1 drops this constructor from overload resolution whenever the existing
        /// FamilyConnectionData constructor in the same class can take the call. Calls with only
        /// __typename and nodes therefore keep binding there, and only a call that passes one of
        /// the fields below reaches this one. The same attribute does the same job on every wider
        /// constructor in this file.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public FamilyConnectionData(
            string __typename,
            IReadOnlyList<IFamilyData>? nodes = default,
            int? totalCount = default,
            int? totalStyleCount = default,
            int? totalVariationCount = default,
            PageInfoData? pageInfo = default,
            int? pageNum = default,
            int? pageSize = default)
            : this(__typename, nodes)
        {
            // __typename and nodes are set by the chained constructor, which runs before this
            // body. Only the added fields are assigned here.
            TotalCount = totalCount;
            TotalStyleCount = totalStyleCount;
            TotalVariationCount = totalVariationCount;
            PageInfo = pageInfo;
            // PageNum and PageSize are stored apart from PageInfo. Nothing here keeps the two in
            // agreement, so a caller can see different paging values in each.
            PageNum = pageNum;
            PageSize = pageSize;
        }

        public int? TotalCount { get; }

        public int? TotalStyleCount { get; }

        public int? TotalVariationCount { get; }

        public PageInfoData? PageInfo { get; }

        public int? PageNum { get; }

        public int? PageSize { get; }
    }

    public partial class ImportedDesktopVariationData
    {
        /// <summary>
        /// Reference parameters declared without ? still default to null when a call leaves them
        /// out. That null is passed straight on to the chained constructor, since this body does
        /// not touch those fields.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public ImportedDesktopVariationData(
            string __typename,
            SyncStatusData syncStatus = default,
            string md5 = default,
            string psName = default,
            string fileName = default,
            string format = default,
            global::System.Guid? globalCustomerId = default,
            bool? isDeleted = default,
            string id = default,
            LanguageConnectionData supportedLanguages = default,
            FamilyConnectionData family = default,
            Uri signedUrl = default,
            string? name = default,
            IReadOnlyList<IAssetData>? assets = default,
            string? type = default,
            string? pimId = default,
            string? fontSenseId = default,
            string? version = default,
            int? glyphCount = default,
            string? variety = default,
            string? upgradeNote = default,
            string? materialNumber = default,
            bool? isCustom = default,
            string? channel = default,
            DateTimeOffset? expiryDate = default,
            object? subsettedFrom = default,
            bool? isUnavailable = default,
            ImportScope? importScope = default,
            object? length = default,
            ActivatedStatusData? activatedStatus = default)
            : this(__typename, syncStatus, md5, psName, fileName, format, globalCustomerId, isDeleted, id, supportedLanguages, family, signedUrl)
        {
            // The chained call passes its arguments by position, so their order must follow the
            // existing constructor's parameter list. md5, psName, fileName and format are all
            // strings, so a reordering would swap them with no compile error.
            Name = name;
            Assets = assets;
            Type = type;
            PimId = pimId;
            FontSenseId = fontSenseId;
            Version = version;
            GlyphCount = glyphCount;
            Variety = variety;
            UpgradeNote = upgradeNote;
            MaterialNumber = materialNumber;
            IsCustom = isCustom;
            Channel = channel;
            ExpiryDate = expiryDate;
            SubsettedFrom = subsettedFrom;
            IsUnavailable = isUnavailable;
            ImportScope = importScope;
            Length = length;
            ActivatedStatus = activatedStatus;
        }

        public string? Name { get; }

        public IReadOnlyList<IAssetData>? Assets { get; }

        public string? Type { get; }

        public string? PimId { get; }

        public string? FontSenseId { get; }

        public string? Version { get; }

        public int? GlyphCount { get; }

        public string? Variety { get; }

        public string? UpgradeNote { get; }

        public string? MaterialNumber { get; }

        public bool? IsCustom { get; }

        public string? Channel { get; }

        public DateTimeOffset? ExpiryDate { get; }

        public object? SubsettedFrom { get; }

        public bool? IsUnavailable { get; }

        public ImportScope? ImportScope { get; }

        public object? Length { get; }

        public ActivatedStatusData? ActivatedStatus { get; }
    }

    public partial class ImportedFamilyData
    {
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public ImportedFamilyData(
            string __typename,
            string id = default,
            string name = default,
            string url = default,
            StyleConnectionData styles = default,
            object? releaseYear = default,
            object? importedStyles = default,
            FoundryData? foundry = default)
            : this(__typename, id, name, url, styles)
        {
            ReleaseYear = releaseYear;
            ImportedStyles = importedStyles;
            Foundry = foundry;
        }

        public object? ReleaseYear { get; }

        public object? ImportedStyles { get; }

        public FoundryData? Foundry { get; }
    }

    public partial class ImportedStyleData
    {
        /// <summary>
        /// id, name and url are all strings and go to the chained constructor by position. Swapping
        /// them in this(...) would still compile.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public ImportedStyleData(
            string __typename,
            string? id = default,
            string? name = default,
            string? url = default,
            global::System.Collections.Generic.IReadOnlyList<string?>? categories = default,
            ClassificationInfoData? classification = default,
            visualPropertiesData? visualProperties = default,
            object? number = default,
            object? index = default,
            VariationConnectionData? variations = default,
            ActivatedStatusData? activatedStatus = default,
            object? isRightHandBrake = default,
            AccessRequestStatusData? accessRequestStatus = default,
            object? hasReader = default,
            bool? isVariable = default)
            : this(__typename, id, name, url, categories, classification, visualProperties)
        {
            Number = number;
            Index = index;
            Variations = variations;
            ActivatedStatus = activatedStatus;
            IsRightHandBrake = isRightHandBrake;
            AccessRequestStatus = accessRequestStatus;
            HasReader = hasReader;
            IsVariable = isVariable;
        }

        public object? Number { get; }

        public object? Index { get; }

        public VariationConnectionData? Variations { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public object? IsRightHandBrake { get; }

        public AccessRequestStatusData? AccessRequestStatus { get; }

        public object? HasReader { get; }

        public bool? IsVariable { get; }
    }

    public partial class ImportedWebVariationData
    {
        /// <summary>
        /// globalCustomerId is a string here, while the desktop variation classes take a Guid?.
        /// Each must stay convertible to the matching parameter of the constructor it chains to.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public ImportedWebVariationData(
            string __typename,
            SyncStatusData syncStatus = default,
            string md5 = default,
            string psName = default,
            string fileName = default,
            string format = default,
            string globalCustomerId = default,
            bool? isDeleted = default,
            FamilyConnectionData family = default,
            Uri signedUrl = default,
            object? migrationCombinationNumber = default)
            : this(__typename, syncStatus, md5, psName, fileName, format, globalCustomerId, isDeleted, family, signedUrl)
        {
            MigrationCombinationNumber = migrationCombinationNumber;
        }

        public object? MigrationCombinationNumber { get; }
    }

    public partial class InventoryDesktopVariationData
    {
        /// <summary>
        /// isCustom goes to the chained constructor between id and supportedLanguages.
        /// ImportedDesktopVariationData instead sets IsCustom in its own body, so the two classes'
        /// argument lists are not interchangeable.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public InventoryDesktopVariationData(
            string __typename,
            SyncStatusData syncStatus = default,
            string md5 = default,
            string psName = default,
            string fileName = default,
            string format = default,
            global::System.Guid? globalCustomerId = default,
            bool? isDeleted = default,
            string id = default,
            bool? isCustom = default,
            LanguageConnectionData supportedLanguages = default,
            FamilyConnectionData family = default,
            Uri signedUrl = default,
            ActivatedStatusData? activatedStatus = default,
            string? name = default,
            string? type = default,
            ImportScope? importScope = default,
            string? pimId = default,
            string? fontSenseId = default,
            string? version = default,
            int? glyphCount = default,
            string? variety = default,
            string? upgradeNote = default,
            string? materialNumber = default,
            string? typographicSubFamilyName = default,
            string? typographyFamilyName = default,
            string? channel = default,
            DateTimeOffset? expiryDate = default,
            Guid? variationIdentifier = default,
            int? versionSequence = default,
            object? subsettedFrom = default,
            bool? isUnavailable = default,
            object? parent = default,
            object? styleAccessRequestStatus = default,
            object? length = default,
            object? postscriptName = default,
            IReadOnlyList<IAssetData>? assets = default,
            IStyleData? style = default,
            FontUserAccessData? userAccess = default)
            : this(__typename, syncStatus, md5, psName, fileName, format, globalCustomerId, isDeleted, id, isCustom, supportedLanguages, family, signedUrl)
        {
            // Only fields the chained constructor does not take are assigned here. Assets, Style
            // and UserAccess are kept by reference as given.
            ActivatedStatus = activatedStatus;
            Name = name;
            Type = type;
            ImportScope = importScope;
            PimId = pimId;
            FontSenseId = fontSenseId;
            Version = version;
            GlyphCount = glyphCount;
            Variety = variety;
            UpgradeNote = upgradeNote;
            MaterialNumber = materialNumber;
            TypographicSubFamilyName = typographicSubFamilyName;
            TypographyFamilyName = typographyFamilyName;
            Channel = channel;
            ExpiryDate = expiryDate;
            VariationIdentifier = variationIdentifier;
            VersionSequence = versionSequence;
            SubsettedFrom = subsettedFrom;
            IsUnavailable = isUnavailable;
            Parent = parent;
            StyleAccessRequestStatus = styleAccessRequestStatus;
            Length = length;
            PostscriptName = postscriptName;
            Assets = assets;
            Style = style;
            UserAccess = userAccess;
        }

        public ActivatedStatusData? ActivatedStatus { get; }

        public string? Name { get; }

        public string? Type { get; }

        public ImportScope? ImportScope { get; }

        public string? PimId { get; }

        public string? FontSenseId { get; }

        public string? Version { get; }

        public int? GlyphCount { get; }

        public string? Variety { get; }

        public string? UpgradeNote { get; }

        public string? MaterialNumber { get; }

        public string? TypographicSubFamilyName { get; }

        public string? TypographyFamilyName { get; }

        public string? Channel { get; }

        public DateTimeOffset? ExpiryDate { get; }

        public Guid? VariationIdentifier { get; }

        public int? VersionSequence { get; }

        public object? SubsettedFrom { get; }

        public bool? IsUnavailable { get; }

        public object? Parent { get; }

        public object? StyleAccessRequestStatus { get; }

        public object? Length { get; }

        public object? PostscriptName { get; }

        public IReadOnlyList<IAssetData>? Assets { get; }

        public IStyleData? Style { get; }

        public FontUserAccessData? UserAccess { get; }
    }

    public partial class InventoryFamilyData
    {
        /// <summary>
        /// foundry goes to the chained constructor here, placed before styles. ImportedFamilyData
        /// takes foundry as an added field instead, so their calls cannot be copied from one to the
        /// other.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public InventoryFamilyData(
            string __typename,
            string id = default,
            string name = default,
            string url = default,
            FoundryData foundry = default,
            StyleConnectionData styles = default,
            object? releaseYear = default,
            ActivatedStatusData? activatedStatus = default,
            int? totalStyleCount = default,
            ClassificationInfoData? classification = default)
            : this(__typename, id, name, url, foundry, styles)
        {
            ReleaseYear = releaseYear;
            ActivatedStatus = activatedStatus;
            TotalStyleCount = totalStyleCount;
            Classification = classification;
        }

        public object? ReleaseYear { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public int? TotalStyleCount { get; }

        public ClassificationInfoData? Classification { get; }
    }

    public partial class InventoryStyleData
    {
        /// <summary>
        /// classification and visualProperties are typed non-nullable but default to null. A call
        /// that omits them hands null to the chained constructor.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public InventoryStyleData(
            string __typename,
            string id = default,
            string name = default,
            string url = default,
            string sortKey = default,
            bool? isDefault = default,
            IReadOnlyList<string>? categories = default,
            ClassificationInfoData classification = default,
            visualPropertiesData visualProperties = default,
            VariationConnectionData? variations = default,
            object? number = default,
            object? index = default,
            ActivatedStatusData? activatedStatus = default,
            object? isRightHandBrake = default,
            object? styleNumberSuffix = default,
            AccessRequestStatusData? accessRequestStatus = default,
            int? totalVariationCount = default,
            object? hasReader = default,
            object? adobeBfSVGGlyphs = default,
            IFamilyData? family = default,
            bool? isVariable = default)
            : this(__typename, id, name, url, sortKey, isDefault, categories, classification, visualProperties)
        {
            Variations = variations;
            Number = number;
            Index = index;
            ActivatedStatus = activatedStatus;
            IsRightHandBrake = isRightHandBrake;
            StyleNumberSuffix = styleNumberSuffix;
            AccessRequestStatus = accessRequestStatus;
            TotalVariationCount = totalVariationCount;
            HasReader = hasReader;
            AdobeBfSVGGlyphs = adobeBfSVGGlyphs;
            Family = family;
            IsVariable = isVariable;
        }

        public VariationConnectionData? Variations { get; }

        public object? Number { get; }

        public object? Index { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public object? IsRightHandBrake { get; }

        public object? StyleNumberSuffix { get; }

        public AccessRequestStatusData? AccessRequestStatus { get; }

        public int? TotalVariationCount { get; }

        public object? HasReader { get; }

        public object? AdobeBfSVGGlyphs { get; }

        public IFamilyData? Family { get; }

        public bool? IsVariable { get; }
    }

    public partial class InventoryWebVariationData
    {
        /// <summary>
        /// The first ten arguments go to the existing constructor in its own order. id, name and
        /// every later field exist only in this class and are set in the body.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public InventoryWebVariationData(
            string __typename,
            SyncStatusData syncStatus = default,
            string md5 = default,
            string psName = default,
            string fileName = default,
            string format = default,
            string globalCustomerId = default,
            bool? isDeleted = default,
            FamilyConnectionData family = default,
            Uri signedUrl = default,
            string? id = default,
            object? variationNumber = default,
            object? activationType = default,
            object? changedOn = default,
            object? isDefaultCombination = default,
            object? tue = default,
            object? tueId = default,
            object? hasRegionCodeMismatch = default,
            ActivatedStatusData? activatedStatus = default,
            object? variationNumberSuffix = default,
            string? name = default,
            object? length = default,
            string? pimId = default,
            string? fontSenseId = default,
            string? version = default,
            int? glyphCount = default,
            IStyleData? style = default,
            string? typographicSubFamilyName = default,
            string? typographyFamilyName = default,
            FontUserAccessData? userAccess = default)
            : this(__typename, syncStatus, md5, psName, fileName, format, globalCustomerId, isDeleted, family, signedUrl)
        {
            Id = id;
            VariationNumber = variationNumber;
            ActivationType = activationType;
            ChangedOn = changedOn;
            IsDefaultCombination = isDefaultCombination;
            Tue = tue;
            TueId = tueId;
            HasRegionCodeMismatch = hasRegionCodeMismatch;
            ActivatedStatus = activatedStatus;
            VariationNumberSuffix = variationNumberSuffix;
            Name = name;
            Length = length;
            PimId = pimId;
            FontSenseId = fontSenseId;
            Version = version;
            GlyphCount = glyphCount;
            Style = style;
            TypographicSubFamilyName = typographicSubFamilyName;
            TypographyFamilyName = typographyFamilyName;
            UserAccess = userAccess;
        }

        public string? Id { get; }

        public object? VariationNumber { get; }

        public object? ActivationType { get; }

        public object? ChangedOn { get; }

        public object? IsDefaultCombination { get; }

        public object? Tue { get; }

        public object? TueId { get; }

        public object? HasRegionCodeMismatch { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public object? VariationNumberSuffix { get; }

        public string? Name { get; }

        public object? Length { get; }

        public string? PimId { get; }

        public string? FontSenseId { get; }

        public string? Version { get; }

        public int? GlyphCount { get; }

        public IStyleData? Style { get; }

        public string? TypographicSubFamilyName { get; }

        public string? TypographyFamilyName { get; }

        public FontUserAccessData? UserAccess { get; }
    }

    public partial class StyleConnectionData
    {
        /// <summary>
        /// TotalCount, StyleNumberSuffix and PageInfo are set only through this constructor. Data
        /// built with the existing one reports them as null.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public StyleConnectionData(
            string __typename,
            IReadOnlyList<IStyleData>? nodes = default,
            int? totalCount = default,
            object? styleNumberSuffix = default,
            PageInfoData? pageInfo = default)
            : this(__typename, nodes)
        {
            TotalCount = totalCount;
            StyleNumberSuffix = styleNumberSuffix;
            PageInfo = pageInfo;
        }

        public int? TotalCount { get; }

        public object? StyleNumberSuffix { get; }

        public PageInfoData? PageInfo { get; }
    }

    public partial class VariationConnectionData
    {
        /// <summary>
        /// nodes may hold null entries here, because its element type is IVariationData?.
        /// StyleConnectionData's nodes are declared without a nullable element.
        /// </summary>
        [global::System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
        public VariationConnectionData(
            string __typename,
            global::System.Collections.Generic.IReadOnlyList<IVariationData?>? nodes = default,
            int? totalCount = default,
            object? variationNumberSuffix = default,
            PageInfoData? pageInfo = default)
            : this(__typename, nodes)
        {
            TotalCount = totalCount;
            VariationNumberSuffix = variationNumberSuffix;
            PageInfo = pageInfo;
        }

        public int? TotalCount { get; }

        public object? VariationNumberSuffix { get; }

        public PageInfoData? PageInfo { get; }
    }
}
