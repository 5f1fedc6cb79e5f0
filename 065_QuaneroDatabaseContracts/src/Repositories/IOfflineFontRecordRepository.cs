using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

/// <summary>
/// Stored OfflineFontRecord entries, looked up and updated by key.
/// </summary>
public interface IOfflineFontRecordRepository : IEntityRepository<OfflineFontRecord>
{
}
