/*
 * Realm record holding an access token copied from a TokenDetail; each new instance gets a fresh
 * GUID string as its primary key.
 */
using MongoDB.Bson;
using Realms;

namespace Quanero.Database.RealmModel;

public partial class Token : IRealmObject
{
    [PrimaryKey] public string Id { get; set; } = Guid.NewGuid().ToString();
    public string AccessToken { get; set; } = null!;

    public Token(Sharable.Common.DataModal.TokenDetail tokenDetail)
    {
        AccessToken = tokenDetail.AccessToken;
    }
}
