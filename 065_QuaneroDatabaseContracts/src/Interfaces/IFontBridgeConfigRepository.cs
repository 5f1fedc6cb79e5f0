/*
 * Repository contract for the font bridge configuration record, adding save, read and delete to
 * the generic entity repository it extends.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Interfaces;

public interface IFontBridgeConfigRepository : Repositories.IEntityRepository<FontBridgeConfigRecord>
{
    Task SaveConfig(FontBridgeConfigRecord config, CancellationToken ct = default);

    Task<FontBridgeConfigRecord?> GetConfig();
    
    Task DeleteConfig(CancellationToken ct = default);
}
