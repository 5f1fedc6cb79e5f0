/*
 * Stores a font bridge configuration as a Realm record and copies its fields between the domain
 * record and its DTO. SaveConfig writes through Update, GetConfig reads the first stored record,
 * and DeleteConfig clears every record. Each Task method does its work synchronously and returns a
 * task that has already completed.
 */
#region
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;
#endregion

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Repository for font bridge configuration records
/// </summary>
public class FontBridgeConfigRepository(IUnifiedDbSetup dbSetup) : RealmBaseEntityRepository<FontBridgeConfigRecord, FontBridgeConfigRecordDto>(dbSetup.CreateConnection), IFontBridgeConfigRepository
{
    /// <summary>
    /// Updates or creates a font bridge configuration record
    /// </summary>
    public override void Update(FontBridgeConfigRecord entity)
    {
        // Routes updates into the base Add with its flag set to true, so Update and SaveConfig
        // share one write path.
        Add(entity, true);
    }
    
    /// <summary>
    /// Stores the single configuration record, replacing the one stored before.
    /// </summary>
    public Task SaveConfig(FontBridgeConfigRecord config, CancellationToken ct = default)
    {
        Update(config);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Yields null when no record is stored; if several exist, whichever GetAll lists first is
    /// returned.
    /// </summary>
    public Task<FontBridgeConfigRecord?> GetConfig() => Task.FromResult(GetAll().FirstOrDefault());

    public Task DeleteConfig(CancellationToken ct = default)
    {
        // Removes every stored record of this type, not only one by Id, and never consults the
        // token.
        DeleteAll();
        return Task.CompletedTask;
    }

    protected override FontBridgeConfigRecord ToDomain(FontBridgeConfigRecordDto dto)
    {
        // Only Id, InstallFonts and DownloadFolder are copied, so a new field must be added here
        // and in ToRealm to survive a round trip.
        return new FontBridgeConfigRecord
        {
            Id             = dto.Id,
            InstallFonts   = dto.InstallFonts,
            DownloadFolder = dto.DownloadFolder
        };
    }

    protected override FontBridgeConfigRecordDto ToRealm(FontBridgeConfigRecord domain)
    {
        return new FontBridgeConfigRecordDto
        {
            Id             = domain.Id,
            InstallFonts   = domain.InstallFonts,
            DownloadFolder = domain.DownloadFolder
        };
    }
}
