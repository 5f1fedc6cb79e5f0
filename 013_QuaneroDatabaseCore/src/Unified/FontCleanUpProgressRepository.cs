#region

using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;

#endregion

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Repository implementation for managing font cleanup progress entries using Realm
/// </summary>
public class FontCleanUpProgressRepository(IUnifiedDbSetup unifiedDbSetup)
    : RealmBaseEntityRepository<FontCleanUpProgress, FontCleanUpProgressDto>(unifiedDbSetup.CreateConnection),
      IFontCleanUpProgressRepository
{
    /// <summary>
    /// this method updates all the entries to complete status bypassing the business logic & altering the data accordingly
    /// </summary>
    /// <param name="cleanedFontsPerEntry">this is used when some process has cleaned up the font while updating to remove/add fonts of this entry</param>
    /// <param name="failedFontsPerEntry">this is used when some process has failed to clean up some fonts while updating</param>
    /// <returns>number of entries updated</returns>
    public int BulkUpdateAllToCompleted(Dictionary<string, int> cleanedFontsPerEntry = null, 
                                        Dictionary<string, int> failedFontsPerEntry = null)
    {
        using var realm = ConnectionFactory();
        // The query runs inside the transaction. If anything throws before Commit, disposing the
        // transaction rolls back every change.
        using var transaction = realm.BeginWrite();
        // Status is stored as the enum name, so every comparison depends on this ToString form.
        var completedStatus = FontCleanupStatus.Completed.ToString();
        // Entries that are already completed are left alone, so their CompletedAt is kept.
        var entities         = realm.All<FontCleanUpProgressDto>().Where(e => e.Status != completedStatus).ToList();
        var now = DateTimeOffset.UtcNow;
        var count = 0;

        foreach (var entity in entities)
        {
            // When a dictionary is supplied, an entry missing from it gets 0, not its stored
            // count.
            var cleanedFonts = cleanedFontsPerEntry != null ? cleanedFontsPerEntry.GetValueOrDefault(entity.UserId) : entity.CleanedFonts;
            var failedFonts = failedFontsPerEntry != null ? failedFontsPerEntry.GetValueOrDefault(entity.UserId) : entity.FailedFonts;
            
            // Cleaned is lowered so that cleaned plus failed fits TotalFonts, and failed is kept
            // as given. With total 10, cleaned 8 and failed 5, cleaned becomes 5. If failed alone
            // exceeds the total, cleaned becomes 0 and the sum still exceeds it.
            if ((cleanedFonts + failedFonts) > entity.TotalFonts)
            {
                cleanedFonts = Math.Max(0, entity.TotalFonts - failedFonts);
            }
            
            entity.Status = completedStatus;
            entity.CleanedFonts = cleanedFonts;
            entity.FailedFonts = failedFonts;
            entity.RemainingFonts = 0;
            entity.CompletedAt = now;
            count++;
        }
        transaction.Commit();
        return count;
    }

    public int DeleteAllWhereStatusCompleted()
    {
        using var realm = ConnectionFactory();
        var completedStatus = FontCleanupStatus.Completed.ToString();
        // Materialised first, so the returned count reflects what was removed.
        var toDelete = realm.All<FontCleanUpProgressDto>().Filter("Status == $0", completedStatus).ToList();
        realm.Write(() =>
        {
            foreach (var entity in toDelete)
            {
                realm.Remove(entity);
            }
        });
        return toDelete.Count;
    }

    #region Implementation of abstract members from RealmBaseEntityRepository

    public override void Add(FontCleanUpProgress entity)
    {
        // Always forwards with the flag set to true, the same form that
        // FontBridgeConfigRepository.Update uses.
        Add(entity, true);
    }
    
    protected override FontCleanUpProgress ToDomain(FontCleanUpProgressDto realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override FontCleanUpProgressDto ToRealm(FontCleanUpProgress domainEntity)
    {
        return FontCleanUpProgressDto.FromDomain(domainEntity);
    }

    #endregion
}
