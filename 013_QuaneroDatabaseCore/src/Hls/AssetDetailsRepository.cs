/*
 * Binds the shared Realm entity repository to asset detail records. Each connection comes from the
 * HLS database setup, and records are converted between the domain model and its Realm object in
 * both directions.
 */
using Quanero.Database.Contracts.Dto.Hls;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Hls;

public class AssetDetailsRepository(IHlsDbSetup hlsDbSetup) : RealmBaseEntityRepository<AssetDetails, AssetDetailsRealm>(hlsDbSetup.CreateConnection)
{
    protected override AssetDetails ToDomain(AssetDetailsRealm realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override AssetDetailsRealm ToRealm(AssetDetails domainEntity)
    {
        return AssetDetailsRealm.FromDomain(domainEntity);
    }
}
