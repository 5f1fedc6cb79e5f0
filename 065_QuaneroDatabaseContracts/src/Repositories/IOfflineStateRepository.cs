using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

/// <summary>
/// Stored OfflineStateRecord entries, looked up and updated by key.
/// </summary>
public interface IOfflineStateRepository : IEntityRepository<OfflineStateRecord>
{
}
