// Conversions the Realm source generator adds to each model (its half is absent here).
using Realms;

namespace Quanero.Database.Contracts.Dto.Hls;

public partial class FamilyMetaDataRealm
{
    public static explicit operator FamilyMetaDataRealm?(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<FamilyMetaDataRealm>();

    public static implicit operator RealmValue(FamilyMetaDataRealm? val) => val is null ? RealmValue.Null : RealmValue.Object(val);
}
