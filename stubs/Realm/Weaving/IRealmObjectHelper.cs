// Replaces the Realm package: the helper interface generated models expose through [Woven].
namespace Realms.Weaving;

public interface IRealmObjectHelper
{
    void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults);
    ManagedAccessor CreateAccessor();
    IRealmObjectBase CreateInstance();
    bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out RealmValue value);
}
