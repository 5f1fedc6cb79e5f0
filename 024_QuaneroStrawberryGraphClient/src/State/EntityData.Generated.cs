// Entity data of the object types, covering every field the operations select; one
// constructor per argument shape the builders use.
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
        public AccessRequestStatusData(
            string __typename,
            IReadOnlyList<BYOFFontAccess>? accesses = default,
            bool? isAccessRequested = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Accesses = accesses;
            IsAccessRequested = isAccessRequested;
        }

        public string __typename { get; }

        public IReadOnlyList<BYOFFontAccess>? Accesses { get; }

        public bool? IsAccessRequested { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivatedStatusData
        : global::StrawberryShake.ITypeSystemData
    {
        public ActivatedStatusData(
            string __typename,
            string? activationState = default,
            DateTimeOffset? activatedOn = default,
            DateTimeOffset? deactivatedOn = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            ActivationState = activationState;
            ActivatedOn = activatedOn;
            DeactivatedOn = deactivatedOn;
        }

        public string __typename { get; }

        public string? ActivationState { get; }

        public DateTimeOffset? ActivatedOn { get; }

        public DateTimeOffset? DeactivatedOn { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ClassificationInfoData
        : global::StrawberryShake.ITypeSystemData
    {
        public ClassificationInfoData(
            string __typename,
            string? stretch = default,
            int? weight = default,
            string? style = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Stretch = stretch;
            Weight = weight;
            Style = style;
        }

        public string __typename { get; }

        public string? Stretch { get; }

        public int? Weight { get; }

        public string? Style { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class visualPropertiesData
        : global::StrawberryShake.ITypeSystemData
    {
        public visualPropertiesData(
            string __typename,
            int? width = default,
            Double? xHeight = default,
            Double? weight = default,
            int? slant = default,
            Double? contrast = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Width = width;
            XHeight = xHeight;
            Weight = weight;
            Slant = slant;
            Contrast = contrast;
        }

        public string __typename { get; }

        public int? Width { get; }

        public Double? XHeight { get; }

        public Double? Weight { get; }

        public int? Slant { get; }

        public Double? Contrast { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FamilyConnectionData
        : global::StrawberryShake.ITypeSystemData
        , IPaginationData
    {
        public FamilyConnectionData(
            string __typename,
            IReadOnlyList<IFamilyData>? nodes = default,
            int? totalCount = default,
            int? totalStyleCount = default,
            int? totalVariationCount = default,
            PageInfoData? pageInfo = default,
            object? pageInfo_1 = default,
            object? nodes_1 = default,
            int? pageNum = default,
            int? pageSize = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
            TotalCount = totalCount;
            TotalStyleCount = totalStyleCount;
            TotalVariationCount = totalVariationCount;
            PageInfo = pageInfo;
            PageInfo_1 = pageInfo_1;
            Nodes_1 = nodes_1;
            PageNum = pageNum;
            PageSize = pageSize;
        }

        public FamilyConnectionData(
            string __typename,
            IReadOnlyList<IFamilyData>? nodes)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
        }

        public string __typename { get; }

        public IReadOnlyList<IFamilyData>? Nodes { get; }

        public int? TotalCount { get; }

        public int? TotalStyleCount { get; }

        public int? TotalVariationCount { get; }

        public PageInfoData? PageInfo { get; }

        public object? PageInfo_1 { get; }

        public object? Nodes_1 { get; }

        public int? PageNum { get; }

        public int? PageSize { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FolderData
        : global::StrawberryShake.ITypeSystemData
        , ILibraryAssetData
        , IAssetData
    {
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
    public partial class FoundryData
        : global::StrawberryShake.ITypeSystemData
    {
        public FoundryData(
            string __typename,
            string? name = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Name = name;
        }

        public string __typename { get; }

        public string? Name { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedDesktopVariationData
        : global::StrawberryShake.ITypeSystemData
        , IVariationData
    {
        public ImportedDesktopVariationData(
            string __typename,
            SyncStatusData? syncStatus = default,
            string? md5 = default,
            string? psName = default,
            string? fileName = default,
            string? format = default,
            Guid? globalCustomerId = default,
            bool? isDeleted = default,
            string? id = default,
            LanguageConnectionData? supportedLanguages = default,
            FamilyConnectionData? family = default,
            Uri? signedUrl = default,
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
            object? typeName = default,
            object? length = default,
            ActivatedStatusData? activatedStatus = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Id = id;
            SupportedLanguages = supportedLanguages;
            Family = family;
            SignedUrl = signedUrl;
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
            TypeName = typeName;
            Length = length;
            ActivatedStatus = activatedStatus;
        }

        public ImportedDesktopVariationData(
            string __typename,
            SyncStatusData? syncStatus,
            string? md5,
            string? psName,
            string? fileName,
            string? format,
            Guid? globalCustomerId,
            bool? isDeleted,
            string? id,
            LanguageConnectionData? supportedLanguages,
            FamilyConnectionData? family,
            Uri? signedUrl)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Id = id;
            SupportedLanguages = supportedLanguages;
            Family = family;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public SyncStatusData? SyncStatus { get; }

        public string? Md5 { get; }

        public string? PsName { get; }

        public string? FileName { get; }

        public string? Format { get; }

        public Guid? GlobalCustomerId { get; }

        public bool? IsDeleted { get; }

        public string? Id { get; }

        public LanguageConnectionData? SupportedLanguages { get; }

        public FamilyConnectionData? Family { get; }

        public Uri? SignedUrl { get; }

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

        public object? TypeName { get; }

        public object? Length { get; }

        public ActivatedStatusData? ActivatedStatus { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedFamilyData
        : global::StrawberryShake.ITypeSystemData
        , IFamilyData
    {
        public ImportedFamilyData(
            string __typename,
            string? id = default,
            string? name = default,
            string? url = default,
            StyleConnectionData? styles = default,
            object? releaseYear = default,
            object? importedStyles = default,
            object? id_1 = default,
            object? name_1 = default,
            FoundryData? foundry = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Styles = styles;
            ReleaseYear = releaseYear;
            ImportedStyles = importedStyles;
            Id_1 = id_1;
            Name_1 = name_1;
            Foundry = foundry;
        }

        public ImportedFamilyData(
            string __typename,
            string? id,
            string? name,
            string? url,
            StyleConnectionData? styles)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Styles = styles;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public string? Url { get; }

        public StyleConnectionData? Styles { get; }

        public object? ReleaseYear { get; }

        public object? ImportedStyles { get; }

        public object? Id_1 { get; }

        public object? Name_1 { get; }

        public FoundryData? Foundry { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedStyleData
        : global::StrawberryShake.ITypeSystemData
        , IStyleData
    {
        public ImportedStyleData(
            string __typename,
            string? id = default,
            string? name = default,
            string? url = default,
            IReadOnlyList<string>? categories = default,
            ClassificationInfoData? classification = default,
            visualPropertiesData? visualProperties = default,
            object? number = default,
            object? index = default,
            VariationConnectionData? variations = default,
            ActivatedStatusData? activatedStatus = default,
            object? isRightHandBrake = default,
            object? id_1 = default,
            object? name_1 = default,
            object? accessRequestStatus_1 = default,
            object? classification_1 = default,
            object? isVariable_1 = default,
            AccessRequestStatusData? accessRequestStatus = default,
            object? hasReader = default,
            bool? isVariable = default,
            IFamilyData? family = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Categories = categories;
            Classification = classification;
            VisualProperties = visualProperties;
            Number = number;
            Index = index;
            Variations = variations;
            ActivatedStatus = activatedStatus;
            IsRightHandBrake = isRightHandBrake;
            Id_1 = id_1;
            Name_1 = name_1;
            AccessRequestStatus_1 = accessRequestStatus_1;
            Classification_1 = classification_1;
            IsVariable_1 = isVariable_1;
            AccessRequestStatus = accessRequestStatus;
            HasReader = hasReader;
            IsVariable = isVariable;
            Family = family;
        }

        public ImportedStyleData(
            string __typename,
            string? id,
            string? name,
            string? url,
            IReadOnlyList<string>? categories,
            ClassificationInfoData? classification,
            visualPropertiesData? visualProperties)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Categories = categories;
            Classification = classification;
            VisualProperties = visualProperties;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public string? Url { get; }

        public IReadOnlyList<string>? Categories { get; }

        public ClassificationInfoData? Classification { get; }

        public visualPropertiesData? VisualProperties { get; }

        public object? Number { get; }

        public object? Index { get; }

        public VariationConnectionData? Variations { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public object? IsRightHandBrake { get; }

        public object? Id_1 { get; }

        public object? Name_1 { get; }

        public object? AccessRequestStatus_1 { get; }

        public object? Classification_1 { get; }

        public object? IsVariable_1 { get; }

        public AccessRequestStatusData? AccessRequestStatus { get; }

        public object? HasReader { get; }

        public bool? IsVariable { get; }

        public IFamilyData? Family { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ImportedWebVariationData
        : global::StrawberryShake.ITypeSystemData
        , IVariationData
    {
        public ImportedWebVariationData(
            string __typename,
            SyncStatusData? syncStatus = default,
            string? md5 = default,
            string? psName = default,
            string? fileName = default,
            string? format = default,
            string? globalCustomerId = default,
            bool? isDeleted = default,
            FamilyConnectionData? family = default,
            Uri? signedUrl = default,
            object? migrationCombinationNumber = default,
            object? typeName = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Family = family;
            SignedUrl = signedUrl;
            MigrationCombinationNumber = migrationCombinationNumber;
            TypeName = typeName;
        }

        public ImportedWebVariationData(
            string __typename,
            SyncStatusData? syncStatus,
            string? md5,
            string? psName,
            string? fileName,
            string? format,
            string? globalCustomerId,
            bool? isDeleted,
            FamilyConnectionData? family,
            Uri? signedUrl)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Family = family;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public SyncStatusData? SyncStatus { get; }

        public string? Md5 { get; }

        public string? PsName { get; }

        public string? FileName { get; }

        public string? Format { get; }

        public string? GlobalCustomerId { get; }

        public bool? IsDeleted { get; }

        public FamilyConnectionData? Family { get; }

        public Uri? SignedUrl { get; }

        public object? MigrationCombinationNumber { get; }

        public object? TypeName { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class InventoryDesktopVariationData
        : global::StrawberryShake.ITypeSystemData
        , IVariationData
    {
        public InventoryDesktopVariationData(
            string __typename,
            SyncStatusData? syncStatus = default,
            string? md5 = default,
            string? psName = default,
            string? fileName = default,
            string? format = default,
            Guid? globalCustomerId = default,
            bool? isDeleted = default,
            string? id = default,
            bool? isCustom = default,
            LanguageConnectionData? supportedLanguages = default,
            FamilyConnectionData? family = default,
            Uri? signedUrl = default,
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
            object? typeName = default,
            object? length = default,
            object? postscriptName = default,
            IReadOnlyList<IAssetData>? assets = default,
            IStyleData? style = default,
            FontUserAccessData? userAccess = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Id = id;
            IsCustom = isCustom;
            SupportedLanguages = supportedLanguages;
            Family = family;
            SignedUrl = signedUrl;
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
            TypeName = typeName;
            Length = length;
            PostscriptName = postscriptName;
            Assets = assets;
            Style = style;
            UserAccess = userAccess;
        }

        public InventoryDesktopVariationData(
            string __typename,
            SyncStatusData? syncStatus,
            string? md5,
            string? psName,
            string? fileName,
            string? format,
            Guid? globalCustomerId,
            bool? isDeleted,
            string? id,
            bool? isCustom,
            LanguageConnectionData? supportedLanguages,
            FamilyConnectionData? family,
            Uri? signedUrl)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Id = id;
            IsCustom = isCustom;
            SupportedLanguages = supportedLanguages;
            Family = family;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public SyncStatusData? SyncStatus { get; }

        public string? Md5 { get; }

        public string? PsName { get; }

        public string? FileName { get; }

        public string? Format { get; }

        public Guid? GlobalCustomerId { get; }

        public bool? IsDeleted { get; }

        public string? Id { get; }

        public bool? IsCustom { get; }

        public LanguageConnectionData? SupportedLanguages { get; }

        public FamilyConnectionData? Family { get; }

        public Uri? SignedUrl { get; }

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

        public object? TypeName { get; }

        public object? Length { get; }

        public object? PostscriptName { get; }

        public IReadOnlyList<IAssetData>? Assets { get; }

        public IStyleData? Style { get; }

        public FontUserAccessData? UserAccess { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class InventoryFamilyData
        : global::StrawberryShake.ITypeSystemData
        , IFamilyData
    {
        public InventoryFamilyData(
            string __typename,
            string? id = default,
            string? name = default,
            string? url = default,
            FoundryData? foundry = default,
            StyleConnectionData? styles = default,
            object? releaseYear = default,
            ActivatedStatusData? activatedStatus = default,
            object? id_1 = default,
            object? name_1 = default,
            object? foundry_1 = default,
            int? totalStyleCount = default,
            ClassificationInfoData? classification = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Foundry = foundry;
            Styles = styles;
            ReleaseYear = releaseYear;
            ActivatedStatus = activatedStatus;
            Id_1 = id_1;
            Name_1 = name_1;
            Foundry_1 = foundry_1;
            TotalStyleCount = totalStyleCount;
            Classification = classification;
        }

        public InventoryFamilyData(
            string __typename,
            string? id,
            string? name,
            string? url,
            FoundryData? foundry,
            StyleConnectionData? styles)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            Foundry = foundry;
            Styles = styles;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public string? Url { get; }

        public FoundryData? Foundry { get; }

        public StyleConnectionData? Styles { get; }

        public object? ReleaseYear { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public object? Id_1 { get; }

        public object? Name_1 { get; }

        public object? Foundry_1 { get; }

        public int? TotalStyleCount { get; }

        public ClassificationInfoData? Classification { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class InventoryStyleData
        : global::StrawberryShake.ITypeSystemData
        , IStyleData
    {
        public InventoryStyleData(
            string __typename,
            string? id = default,
            string? name = default,
            string? url = default,
            string? sortKey = default,
            bool? isDefault = default,
            IReadOnlyList<string>? categories = default,
            ClassificationInfoData? classification = default,
            visualPropertiesData? visualProperties = default,
            VariationConnectionData? variations = default,
            object? number = default,
            object? index = default,
            ActivatedStatusData? activatedStatus = default,
            object? isRightHandBrake = default,
            object? styleNumberSuffix = default,
            object? id_1 = default,
            object? name_1 = default,
            object? classification_1 = default,
            AccessRequestStatusData? accessRequestStatus = default,
            object? isVariable_1 = default,
            int? totalVariationCount = default,
            object? hasReader = default,
            object? adobeBfSVGGlyphs = default,
            IFamilyData? family = default,
            bool? isVariable = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            SortKey = sortKey;
            IsDefault = isDefault;
            Categories = categories;
            Classification = classification;
            VisualProperties = visualProperties;
            Variations = variations;
            Number = number;
            Index = index;
            ActivatedStatus = activatedStatus;
            IsRightHandBrake = isRightHandBrake;
            StyleNumberSuffix = styleNumberSuffix;
            Id_1 = id_1;
            Name_1 = name_1;
            Classification_1 = classification_1;
            AccessRequestStatus = accessRequestStatus;
            IsVariable_1 = isVariable_1;
            TotalVariationCount = totalVariationCount;
            HasReader = hasReader;
            AdobeBfSVGGlyphs = adobeBfSVGGlyphs;
            Family = family;
            IsVariable = isVariable;
        }

        public InventoryStyleData(
            string __typename,
            string? id,
            string? name,
            string? url,
            string? sortKey,
            bool? isDefault,
            IReadOnlyList<string>? categories,
            ClassificationInfoData? classification,
            visualPropertiesData? visualProperties)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            Name = name;
            Url = url;
            SortKey = sortKey;
            IsDefault = isDefault;
            Categories = categories;
            Classification = classification;
            VisualProperties = visualProperties;
        }

        public string __typename { get; }

        public string? Id { get; }

        public string? Name { get; }

        public string? Url { get; }

        public string? SortKey { get; }

        public bool? IsDefault { get; }

        public IReadOnlyList<string>? Categories { get; }

        public ClassificationInfoData? Classification { get; }

        public visualPropertiesData? VisualProperties { get; }

        public VariationConnectionData? Variations { get; }

        public object? Number { get; }

        public object? Index { get; }

        public ActivatedStatusData? ActivatedStatus { get; }

        public object? IsRightHandBrake { get; }

        public object? StyleNumberSuffix { get; }

        public object? Id_1 { get; }

        public object? Name_1 { get; }

        public object? Classification_1 { get; }

        public AccessRequestStatusData? AccessRequestStatus { get; }

        public object? IsVariable_1 { get; }

        public int? TotalVariationCount { get; }

        public object? HasReader { get; }

        public object? AdobeBfSVGGlyphs { get; }

        public IFamilyData? Family { get; }

        public bool? IsVariable { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class InventoryWebVariationData
        : global::StrawberryShake.ITypeSystemData
        , IVariationData
    {
        public InventoryWebVariationData(
            string __typename,
            SyncStatusData? syncStatus = default,
            string? md5 = default,
            string? psName = default,
            string? fileName = default,
            string? format = default,
            string? globalCustomerId = default,
            bool? isDeleted = default,
            FamilyConnectionData? family = default,
            Uri? signedUrl = default,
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
            object? typeName = default,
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
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Family = family;
            SignedUrl = signedUrl;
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
            TypeName = typeName;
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

        public InventoryWebVariationData(
            string __typename,
            SyncStatusData? syncStatus,
            string? md5,
            string? psName,
            string? fileName,
            string? format,
            string? globalCustomerId,
            bool? isDeleted,
            FamilyConnectionData? family,
            Uri? signedUrl)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            SyncStatus = syncStatus;
            Md5 = md5;
            PsName = psName;
            FileName = fileName;
            Format = format;
            GlobalCustomerId = globalCustomerId;
            IsDeleted = isDeleted;
            Family = family;
            SignedUrl = signedUrl;
        }

        public string __typename { get; }

        public SyncStatusData? SyncStatus { get; }

        public string? Md5 { get; }

        public string? PsName { get; }

        public string? FileName { get; }

        public string? Format { get; }

        public string? GlobalCustomerId { get; }

        public bool? IsDeleted { get; }

        public FamilyConnectionData? Family { get; }

        public Uri? SignedUrl { get; }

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

        public object? TypeName { get; }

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

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PageInfoData
        : global::StrawberryShake.ITypeSystemData
    {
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
    public partial class StyleConnectionData
        : global::StrawberryShake.ITypeSystemData
        , IPaginationData
    {
        public StyleConnectionData(
            string __typename,
            IReadOnlyList<IStyleData>? nodes = default,
            int? totalCount = default,
            object? styleNumberSuffix = default,
            object? nodes_1 = default,
            object? pageInfo_1 = default,
            PageInfoData? pageInfo = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
            TotalCount = totalCount;
            StyleNumberSuffix = styleNumberSuffix;
            Nodes_1 = nodes_1;
            PageInfo_1 = pageInfo_1;
            PageInfo = pageInfo;
        }

        public StyleConnectionData(
            string __typename,
            IReadOnlyList<IStyleData>? nodes)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
        }

        public string __typename { get; }

        public IReadOnlyList<IStyleData>? Nodes { get; }

        public int? TotalCount { get; }

        public object? StyleNumberSuffix { get; }

        public object? Nodes_1 { get; }

        public object? PageInfo_1 { get; }

        public PageInfoData? PageInfo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class VariationConnectionData
        : global::StrawberryShake.ITypeSystemData
        , IPaginationData
    {
        public VariationConnectionData(
            string __typename,
            IReadOnlyList<IVariationData>? nodes = default,
            int? totalCount = default,
            object? variationNumberSuffix = default,
            object? nodes_1 = default,
            object? pageInfo_1 = default,
            PageInfoData? pageInfo = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
            TotalCount = totalCount;
            VariationNumberSuffix = variationNumberSuffix;
            Nodes_1 = nodes_1;
            PageInfo_1 = pageInfo_1;
            PageInfo = pageInfo;
        }

        public VariationConnectionData(
            string __typename,
            IReadOnlyList<IVariationData>? nodes)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
        }

        public string __typename { get; }

        public IReadOnlyList<IVariationData>? Nodes { get; }

        public int? TotalCount { get; }

        public object? VariationNumberSuffix { get; }

        public object? Nodes_1 { get; }

        public object? PageInfo_1 { get; }

        public PageInfoData? PageInfo { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class WebProjectData
        : global::StrawberryShake.ITypeSystemData
        , ILibraryAssetData
        , IAssetData
    {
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
}

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// The client runs without a store (see State/GraphStrawberryClient.State.g.cs, whose data
    /// classes EntityData.Generated.cs supersedes); this is that file's store accessor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GraphStrawberryClientStoreAccessor : global::StrawberryShake.IStoreAccessor
    {
        public global::StrawberryShake.IOperationStore OperationStore =>
            throw new global::System.NotSupportedException("OperationStore is not supported in store less mode");

        public global::StrawberryShake.IEntityStore EntityStore =>
            throw new global::System.NotSupportedException("EntityStore is not supported in store less mode");

        public global::StrawberryShake.IEntityIdSerializer EntityIdSerializer =>
            throw new global::System.NotSupportedException("EntityIdSerializer is not supported in store less mode");
    }
}
