/*
 * Binds the shared Realm entity repository to user detail records. Each connection comes from the
 * HLS database setup, and records are converted between UserDetail and its Realm object.
 */
using Quanero.Database.Contracts.Dto.Hls;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Hls;

public class UserDetailsRepository(IHlsDbSetup hlsDbSetup) : RealmBaseEntityRepository<UserDetail, UserDetailsRealm>(hlsDbSetup.CreateConnection)
{
    protected override UserDetail ToDomain(UserDetailsRealm realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override UserDetailsRealm ToRealm(UserDetail domainEntity)
    {
        return UserDetailsRealm.FromDomain(domainEntity);
    }
}
