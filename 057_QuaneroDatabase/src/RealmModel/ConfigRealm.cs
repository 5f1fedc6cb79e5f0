/*
 * Maps a shared ConfigDetail into a Realm object, copying its token, install permission and
 * download folder.
 */
using Realms;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.Database.RealmModel;

public partial class ConfigRealm : IRealmObject
{
    /// <summary>
    /// As the primary key, each Token identifies one stored config record.
    /// </summary>
    [PrimaryKey]
    public string Token { get; set; }

    public bool IsInstallAllowed { get; set; }

    public string DownloadFolder { get; set; }

    public ConfigRealm(ConfigDetail configDetail)
    {
        Token = configDetail.Token;
        IsInstallAllowed = configDetail.IsInstallAllowed;
        DownloadFolder = configDetail.DownloadFolder;
    }
}
