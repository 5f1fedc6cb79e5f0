using System;
using System.Collections.Generic;

using Realms;

using Quanero.Database.Core.Realm;
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Core.Unified
{
    /// <summary>
    /// Realm-backed implementation of <see cref="IUserFontPreferenceRepository"/>.
    /// </summary>
    public class UserFontPreferenceRepository : RealmBaseEntityRepository<UserFontPreference, UserFontPreferenceDto>, IUserFontPreferenceRepository
    {
        /// <summary>
        /// Creates a new instance of the repository.
        /// </summary>
        /// <param name="unifiedDbSetup">Unified database setup.</param>
        public UserFontPreferenceRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection) { }

        /// <summary>
        /// Returns preferences for a set of PS names scoped to a user ID.
        /// </summary>
        /// <param name="psNames">PS names to query.</param>
        /// <param name="userId">User ID to scope the lookup.</param>
        /// <returns>Dictionary keyed by PS name containing available preferences.</returns>
        public IReadOnlyDictionary<string, UserFontPreference> GetByPsNamesAndUserId(
            IEnumerable<string> psNames,
            string userId)
        {
            // One connection serves every lookup in the loop, and each DTO is mapped before it is
            // disposed.
            using var connection = ConnectionFactory();

            // Keys compare case-insensitively, so names that differ only in case share one entry,
            // and the later one overwrites the earlier.
            var resultMap = new Dictionary<string, UserFontPreference>(StringComparer.OrdinalIgnoreCase);

            foreach (var psName in psNames)
            {
                // Preferences are stored under a composite id built from the PS name and the
                // userId, so each name costs one primary-key Find.
                var compositeId = UserFontPreference.BuildId(psName, userId);
                var dto = connection.Find<UserFontPreferenceDto>(compositeId);

                // Names with no stored preference are left out of the map rather than mapped to
                // null. Empty input gives an empty map.
                if (dto != null) resultMap[psName] = ToDomain(dto);
            }

            return resultMap;
        }

        #region Unified mapping

        protected override UserFontPreference ToDomain(UserFontPreferenceDto realmEntity) => realmEntity.ToDomain();

        protected override UserFontPreferenceDto ToRealm(UserFontPreference domainEntity) => UserFontPreferenceDto.FromDomain(domainEntity);

        #endregion
    }
}
