/*
 * Maps a shared AssetDetails model onto a Realm-storable object: states are stored as strings via
 * ToString, timestamps as tick counts, and the nested metadata is wrapped in new FontMetaDataRealm
 * and FamilyMetaDataRealm instances.
 */
#nullable enable
using Realms;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Database.RealmModel;

public partial class AssetDetailsRealm : IRealmObject
{
    /// <summary>
    /// Id is the primary key, so adding a second object with an existing Id fails in Realm unless
    /// it is written as an update.
    /// </summary>
    [PrimaryKey]
    public string Id { get; set; }

    public string FontMd5 { get; set; }

    public string RemoteState { get; set; }

    public string LocalState { get; set; }

    public string JobState { get; set; }

    public string FileName { get; set; }

    public string DownloadPath { get; set; }

    public string ActivationPath { get; set; }

    public long ServerModifiedAt { get; set; }

    public long LocalModifiedAt { get; set; }

    public string UserId { get; set; }

    public int RetryCount { get; set; }

    public string FamilyId { get; set; }

    public string? ErrorMsg { get; set; }

    public int Cursor { get; set; }

    public FontMetaDataRealm? FontMetaData { get; set; }

    public FamilyMetaDataRealm? FamilyMetaData { get; set; }

    public AssetDetailsRealm(AssetDetails data)
    {
        Id = data.Id;
        FontMd5 = data.FontMd5;
        RemoteState = data.RemoteState.ToString();
        LocalState = data.LocalState.ToString();
        JobState = data.JobState.ToString();
        DownloadPath = data.DownloadPath;
        FileName = data.FileName;
        ActivationPath = data.ActivationPath;
        // A null server time is stored as 0 ticks, so 0 reads back as "not set".
        ServerModifiedAt = data.ServerModifiedAt?.Ticks ?? 0L;
        LocalModifiedAt = data.LocalModifiedAt.Ticks;
        UserId = data.UserId;
        RetryCount = data.RetryCount;
        FamilyId = data.FamilyId;
        FamilyMetaData = new FamilyMetaDataRealm(data.FamilyMetaData);
        FontMetaData = new FontMetaDataRealm(data.FontMetaData);
        // A null error message is saved as an empty string, although the property allows null.
        ErrorMsg = data.ErrorMsg ?? string.Empty;
        Cursor = data.Cursor;
    }

    /// <summary>
    /// Realm needs this parameterless constructor to create instances when it reads objects back.
    /// </summary>
    private AssetDetailsRealm()
    {
    }
}
