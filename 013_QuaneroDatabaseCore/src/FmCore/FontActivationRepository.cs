/*
 * Serves FontActivation records through the shared SQLite entity repository, converting between
 * the domain model and its DTO in both directions.
 */
using Quanero.Database.Contracts.Dto.FmCore;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.FmCore;
using Quanero.Database.Core.Sqlite;

namespace Quanero.Database.Core.FmCore;

public class FontActivationRepository : SqliteBaseEntityRepository<FontActivation, FontActivationDto>
{
    /// <summary>
    /// CreateConnection is passed as a method group, so the base class receives a factory for
    /// opening connections rather than a single open connection.
    /// </summary>
    public FontActivationRepository(IFmCoreDbSetup fmCoreDbSetup) : base(fmCoreDbSetup.CreateConnection)
    {
    }

    protected override FontActivation ToDomain(FontActivationDto sqliteEntity) => sqliteEntity.ToDomain();
    protected override FontActivationDto FromDomain(FontActivation domainEntity) => FontActivationDto.FromDomain(domainEntity);
}
