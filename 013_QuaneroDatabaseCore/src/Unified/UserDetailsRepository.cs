/*
 * Maps user details between the domain model and its Realm DTO for the unified database. It adds
 * no queries beyond the base repository, which opens its connections through the unified setup.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Unified
{
    public class UserDetailsRepository : RealmBaseEntityRepository<UserDetails, UserDetailsDto>
    {
        public UserDetailsRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection) { }

        protected override UserDetails ToDomain(UserDetailsDto realmEntity) => realmEntity.ToDomain();

        protected override UserDetailsDto ToRealm(UserDetails domainEntity) =>
            UserDetailsDto.FromDomain(domainEntity);
    }
}
