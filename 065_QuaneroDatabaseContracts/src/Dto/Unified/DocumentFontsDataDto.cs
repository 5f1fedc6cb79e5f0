using Quanero.Database.Contracts.Models.Unified;
using Realms;

namespace Quanero.Database.Contracts.Dto.Unified;

[MapTo("DocumentFontsData")]
[Preserve(AllMembers = true)]
public partial class DocumentFontsDataDto : IRealmObject
{
    /// <summary>
    /// Id is the Realm primary key that identifies the stored record, and it starts as an empty
    /// string rather than null.
    /// </summary>
    [PrimaryKey]
    [PropertyChanged.DoNotNotify]
    public string Id { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string DocId { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string DocPath { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string DocMd5 { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string PsName { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string AppName { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string AppVersion { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public bool FoundMissing { get; set; }

    [PropertyChanged.DoNotNotify]
    public string AppId { get; set; } = string.Empty;

    /// <summary>
    /// Unlike the other two flags, this one defaults to true, so a record built with the
    /// parameterless constructor counts as eligible until it is set otherwise.
    /// </summary>
    [PropertyChanged.DoNotNotify]
    public bool EligibleForDeactivation { get; set; } = true;

    [PropertyChanged.DoNotNotify]
    public string FontMd5 { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public string StyleId { get; set; } = string.Empty;

    [PropertyChanged.DoNotNotify]
    public bool Is3pf { get; set; } = false;

    /// <summary>
    /// Realm needs this parameterless constructor to create instances when it reads records back.
    /// </summary>
    public DocumentFontsDataDto() { }

    public DocumentFontsDataDto(DocumentFontsData data)
    {
        Id = data.Id;
        DocId = data.DocId;
        DocPath = data.DocPath;
        DocMd5 = data.DocMd5;
        PsName = data.PsName;
        AppName = data.AppName;
        AppVersion = data.AppVersion;
        FoundMissing = data.FoundMissing;
        AppId = data.AppId;
        EligibleForDeactivation = data.EligibleForDeactivation;
        FontMd5 = data.FontMd5;
        StyleId = data.StyleId;
        Is3pf = data.Is3pf;
    }

    public static DocumentFontsDataDto FromDomain(DocumentFontsData data) => new(data);

    /// <summary>
    /// The arguments are positional, so their order must match the domain constructor's parameters.
    /// A new field must be added here and in the copying constructor.
    /// </summary>
    public DocumentFontsData ToDomain() => new(
        Id, DocId, DocPath, DocMd5, PsName, AppName, AppVersion,
        FoundMissing, AppId, EligibleForDeactivation, FontMd5, StyleId, Is3pf);
}
