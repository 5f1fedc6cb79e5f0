/*
 * Persists the offline or online state record in Realm through the generic base repository,
 * copying Id, IsOnline and UpdatedAt directly between the domain object and the DTO.
 */
namespace Quanero.Database.Core.Unified;

using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;

public class OfflineStateRepository : RealmBaseEntityRepository<OfflineStateRecord, OfflineStateRecordDto>, IOfflineStateRepository
{
    public OfflineStateRepository(IUnifiedDbSetup dbSetup) : base(dbSetup.CreateConnection)
    {
    }

    /// <summary>
    /// Update is routed to the base Add with updateExisting set to true, instead of the base
    /// Update.
    /// </summary>
    public override void Update(OfflineStateRecord entity)
    {
        Add(entity, updateExisting: true);
    }

    protected override OfflineStateRecord ToDomain(OfflineStateRecordDto dto) => new OfflineStateRecord
    {
        Id = dto.Id,
        IsOnline = dto.IsOnline,
        UpdatedAt = dto.UpdatedAt
    };

    protected override OfflineStateRecordDto ToRealm(OfflineStateRecord domain) => new OfflineStateRecordDto
    {
        Id = domain.Id,
        IsOnline = domain.IsOnline,
        UpdatedAt = domain.UpdatedAt
    };
}
