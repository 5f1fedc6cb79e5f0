/*
 * Realm record under the fixed primary key "SetupMode", storing an app version string.
 */
using MongoDB.Bson;
using Realms;

namespace Quanero.Database.RealmModel;
public class SetupModeRealm:RealmObject
{
    [Realms.PrimaryKey]
    public string Id { get; set; } = "SetupMode";

    public string AppVersion { get; set; }=string.Empty;
}
