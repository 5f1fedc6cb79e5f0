/*
 * Converts OfflineFontRecord between its domain form and its Realm DTO by hand, storing the
 * ActivationType scope as its enum name. All other storage behaviour comes from the generic Realm
 * base repository, which is built with the unified database connection factory.
 */
namespace Quanero.Database.Core.Unified;

using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;
using System;

/// <summary>
/// Repository for managing OfflineFontRecord domain to Realm conversions.
/// </summary>
public class OfflineFontRecordRepository : RealmBaseEntityRepository<OfflineFontRecord, OfflineFontRecordDto>, IOfflineFontRecordRepository
{
    public OfflineFontRecordRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection)
    {
    }

    protected override OfflineFontRecord ToDomain(OfflineFontRecordDto dto)
    {
        return new OfflineFontRecord
        {
            Md5 = dto.Md5,
            Scope = Enum.Parse<ActivationType>(dto.Scope),
            CreatedAt = dto.CreatedAt
        };
    }

    protected override OfflineFontRecordDto ToRealm(OfflineFontRecord domain)
    {
        return new OfflineFontRecordDto
        {
            Md5 = domain.Md5,
            Scope = domain.Scope.ToString(),
            CreatedAt = domain.CreatedAt
        };
    }
}
