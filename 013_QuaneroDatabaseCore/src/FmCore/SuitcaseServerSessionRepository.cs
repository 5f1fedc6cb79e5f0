/*
 * Serves SuitcaseServerSession records through SqliteBaseRepository rather than the entity base
 * class, mapping between the domain model and its DTO.
 */
using Quanero.Database.Contracts.Dto.FmCore;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.FmCore;
using Quanero.Database.Core.Sqlite;

namespace Quanero.Database.Core.FmCore;

public class SuitcaseServerSessionRepository : SqliteBaseRepository<SuitcaseServerSession, SuitcaseServerSessionDto>
{
    /// <summary>
    /// Uses the same connection factory from the FmCore setup as FontActivationRepository.
    /// </summary>
    public SuitcaseServerSessionRepository(IFmCoreDbSetup fmCoreDbSetup) : base(fmCoreDbSetup.CreateConnection)
    {
    }

    protected override SuitcaseServerSession ToDomain(SuitcaseServerSessionDto sqliteEntity) => sqliteEntity.ToDomain();
    protected override SuitcaseServerSessionDto FromDomain(SuitcaseServerSession domainEntity) => SuitcaseServerSessionDto.FromDomain(domainEntity);
}
