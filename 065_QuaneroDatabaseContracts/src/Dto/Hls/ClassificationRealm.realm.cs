// Conversions the Realm source generator adds to each model (its half is absent here).
using Realms;

namespace Quanero.Database.Contracts.Dto.Hls;

public partial class ClassificationRealm
{
    public static explicit operator ClassificationRealm?(RealmValue val) => val.Type == RealmValueType.Null ? null : val.AsRealmObject<ClassificationRealm>();

    public static implicit operator RealmValue(ClassificationRealm? val) => val is null ? RealmValue.Null : RealmValue.Object(val);
}
