// Entity data read from the responses, one class per GraphQL object type the builders create.
#nullable enable
using System;
using System.Collections.Generic;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ErrorDetailData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// JsonEntityReader calls this constructor with each argument read from the field of the
        /// same name. __typename is required and null throws. Optional fields that are absent
        /// become null. Instances are the entries of the Errors lists.
        /// </summary>
        public ErrorDetailData(
            string __typename,
            string? code = default,
            string? field = default,
            string? message = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Code = code;
            Field = field;
            Message = message;
        }

        public string __typename { get; }

        /// <summary>
        /// Code, Field and Message are kept exactly as the server sent them; none is required.
        /// </summary>
        public string? Code { get; }

        public string? Field { get; }

        public string? Message { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PaginationCursorResponseData
        : global::StrawberryShake.ITypeSystemData
        , IPaginationCursorData
    {
        /// <summary>
        /// Also implements IPaginationCursorData, so a field declared as that interface resolves
        /// here through __typename "PaginationCursorResponse".
        /// </summary>
        public PaginationCursorResponseData(
            string __typename,
            bool? hasNextPage = default,
            string? endCursor = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            // A null HasNextPage means the field was absent or null, not false; callers must not
            // treat it as the last page.
            HasNextPage = hasNextPage;
            EndCursor = endCursor;
        }

        public string __typename { get; }

        public bool? HasNextPage { get; }

        public string? EndCursor { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class VariationCursorConnectionData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Nodes is declared as IVariationData. Each node is resolved by its own __typename to a
        /// "{typename}Data" class, and a node with no such class throws NotSupportedException.
        /// </summary>
        public VariationCursorConnectionData(
            string __typename,
            IReadOnlyList<IVariationData>? nodes = default,
            PaginationCursorResponseData? pageInfo = default,
            int? totalCount = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Nodes = nodes;
            PageInfo = pageInfo;
            // TotalCount is whatever the server reports. It can differ from Nodes.Count when the
            // server returns one page of nodes.
            TotalCount = totalCount;
        }

        public string __typename { get; }

        public IReadOnlyList<IVariationData>? Nodes { get; }

        public PaginationCursorResponseData? PageInfo { get; }

        public int? TotalCount { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FontDifferenceChangeItemData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Entries of FontDifferencePairData.Changes. All three fields are plain strings with no
        /// parsing or validation.
        /// </summary>
        public FontDifferenceChangeItemData(
            string __typename,
            string? changeType = default,
            string? category = default,
            string? field = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            ChangeType = changeType;
            Category = category;
            Field = field;
        }

        public string __typename { get; }

        public string? ChangeType { get; }

        public string? Category { get; }

        public string? Field { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class FontDifferencePairData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Changes is read element by element into FontDifferenceChangeItemData. An absent list
        /// stays null rather than empty.
        /// </summary>
        public FontDifferencePairData(
            string __typename,
            string? severity = default,
            string? fromMd5 = default,
            string? toMd5 = default,
            IReadOnlyList<FontDifferenceChangeItemData>? changes = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Severity = severity;
            // FromMd5 and ToMd5 are stored as the strings sent; no format is checked here.
            FromMd5 = fromMd5;
            ToMd5 = toMd5;
            Changes = changes;
        }

        public string __typename { get; }

        public string? Severity { get; }

        public string? FromMd5 { get; }

        public string? ToMd5 { get; }

        public IReadOnlyList<FontDifferenceChangeItemData>? Changes { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class UserData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Id goes through the "UUID" scalar parser. An id that fails to parse throws and aborts
        /// reading the whole response object.
        /// </summary>
        public UserData(
            string __typename,
            string? email = default,
            string? firstName = default,
            Guid? id = default,
            string? lastName = default,
            string? jobTitle = default,
            bool? onboardingRequired = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Email = email;
            FirstName = firstName;
            Id = id;
            LastName = lastName;
            JobTitle = jobTitle;
            // OnboardingRequired null means the field was absent, which differs from false.
            OnboardingRequired = onboardingRequired;
        }

        public string __typename { get; }

        public string? Email { get; }

        public string? FirstName { get; }

        public Guid? Id { get; }

        public string? LastName { get; }

        public string? JobTitle { get; }

        public bool? OnboardingRequired { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class UserProfileData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Nested objects such as User, Role, Customer and Preference are built by the same reader
        /// from their own fields. Each absent one stays null.
        /// </summary>
        public UserProfileData(
            string __typename,
            Guid? id = default,
            bool? isActive = default,
            bool? byofEulaAccepted = default,
            UserData? user = default,
            DateTimeOffset? tempUserExpiryDate = default,
            RoleData? role = default,
            CustomerData? customer = default,
            IReadOnlyList<TeamData>? teams = default,
            UserPreferenceData? preference = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Id = id;
            IsActive = isActive;
            ByofEulaAccepted = byofEulaAccepted;
            User = user;
            // TempUserExpiryDate goes through the "DateTime" scalar parser and keeps the offset
            // that parser returns.
            TempUserExpiryDate = tempUserExpiryDate;
            Role = role;
            Customer = customer;
            Teams = teams;
            Preference = preference;
        }

        public string __typename { get; }

        public Guid? Id { get; }

        public bool? IsActive { get; }

        public bool? ByofEulaAccepted { get; }

        public UserData? User { get; }

        public DateTimeOffset? TempUserExpiryDate { get; }

        public RoleData? Role { get; }

        public CustomerData? Customer { get; }

        public IReadOnlyList<TeamData>? Teams { get; }

        public UserPreferenceData? Preference { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ProjectSettingsData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Status is parsed by the serializer registered under "ProjectStatus". The three dates go
        /// through the "DateTime" parser.
        /// </summary>
        public ProjectSettingsData(
            string __typename,
            ProjectStatus? status = default,
            bool? autoActivateFontsForMembers = default,
            bool? allowFontAdditionsByCollaborators = default,
            bool? allowFontImportsByCollaborators = default,
            bool? allowFontDownloadsByCollaborators = default,
            bool? enableProjectLevelImportedFonts = default,
            DateTimeOffset? expiryDate = default,
            DateTimeOffset? publishedAt = default,
            DateTimeOffset? archivedAt = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Status = status;
            AutoActivateFontsForMembers = autoActivateFontsForMembers;
            AllowFontAdditionsByCollaborators = allowFontAdditionsByCollaborators;
            AllowFontImportsByCollaborators = allowFontImportsByCollaborators;
            AllowFontDownloadsByCollaborators = allowFontDownloadsByCollaborators;
            EnableProjectLevelImportedFonts = enableProjectLevelImportedFonts;
            // A null date means the field was absent or null.
            ExpiryDate = expiryDate;
            PublishedAt = publishedAt;
            ArchivedAt = archivedAt;
        }

        public string __typename { get; }

        public ProjectStatus? Status { get; }

        public bool? AutoActivateFontsForMembers { get; }

        public bool? AllowFontAdditionsByCollaborators { get; }

        public bool? AllowFontImportsByCollaborators { get; }

        public bool? AllowFontDownloadsByCollaborators { get; }

        public bool? EnableProjectLevelImportedFonts { get; }

        public DateTimeOffset? ExpiryDate { get; }

        public DateTimeOffset? PublishedAt { get; }

        public DateTimeOffset? ArchivedAt { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DocumentMetadataFontInfoData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Every field is optional. Is3pf is a bool? like the other flags, so absent and false stay
        /// distinct.
        /// </summary>
        public DocumentMetadataFontInfoData(
            string __typename,
            string? psName = default,
            string? fontSenseId = default,
            string? md5 = default,
            string? familyName = default,
            string? version = default,
            string? format = default,
            bool? is3pf = default,
            string? styleId = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            PsName = psName;
            FontSenseId = fontSenseId;
            Md5 = md5;
            FamilyName = familyName;
            Version = version;
            Format = format;
            Is3pf = is3pf;
            StyleId = styleId;
        }

        public string __typename { get; }

        public string? PsName { get; }

        public string? FontSenseId { get; }

        public string? Md5 { get; }

        public string? FamilyName { get; }

        public string? Version { get; }

        public string? Format { get; }

        public bool? Is3pf { get; }

        public string? StyleId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DocumentMetadataData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// FontsInfo entries are read as DocumentMetadataFontInfoData. Type is a string field, not
        /// a CLR type.
        /// </summary>
        public DocumentMetadataData(
            string __typename,
            string? fileIdentifier = default,
            IReadOnlyList<DocumentMetadataFontInfoData>? fontsInfo = default,
            string? type = default,
            string? version = default,
            string? documentProjectId = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            FileIdentifier = fileIdentifier;
            FontsInfo = fontsInfo;
            Type = type;
            Version = version;
            DocumentProjectId = documentProjectId;
        }

        public string __typename { get; }

        public string? FileIdentifier { get; }

        public IReadOnlyList<DocumentMetadataFontInfoData>? FontsInfo { get; }

        public string? Type { get; }

        public string? Version { get; }

        public string? DocumentProjectId { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DocumentMetadataResponseData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Success null means the field was absent. Errors and Metadata are read independently, so
        /// both can be present.
        /// </summary>
        public DocumentMetadataResponseData(
            string __typename,
            bool? success = default,
            DocumentMetadataData? metadata = default,
            IReadOnlyList<ErrorDetailData>? errors = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Success = success;
            Metadata = metadata;
            Errors = errors;
        }

        public string __typename { get; }

        public bool? Success { get; }

        public DocumentMetadataData? Metadata { get; }

        public IReadOnlyList<ErrorDetailData>? Errors { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DownloadUrlData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// Url is declared as a string, so it is kept as text and never passes through the "URL"
        /// parser.
        /// </summary>
        public DownloadUrlData(
            string __typename,
            string? md5 = default,
            string? url = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Md5 = md5;
            Url = url;
        }

        public string __typename { get; }

        public string? Md5 { get; }

        public string? Url { get; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class DownloadUrlResponseData
        : global::StrawberryShake.ITypeSystemData
    {
        /// <summary>
        /// DownloadUrls and Errors are separate lists. A null Success says nothing about whether
        /// DownloadUrls is empty.
        /// </summary>
        public DownloadUrlResponseData(
            string __typename,
            bool? success = default,
            IReadOnlyList<ErrorDetailData>? errors = default,
            IReadOnlyList<DownloadUrlData>? downloadUrls = default)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            Success = success;
            Errors = errors;
            DownloadUrls = downloadUrls;
        }

        public string __typename { get; }

        public bool? Success { get; }

        public IReadOnlyList<ErrorDetailData>? Errors { get; }

        public IReadOnlyList<DownloadUrlData>? DownloadUrls { get; }
    }
}
