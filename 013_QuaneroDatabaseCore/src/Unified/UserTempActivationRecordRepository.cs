/*
 * Keeps temporary activation records per user in Realm. Each method opens its own realm through
 * the factory from the unified database setup. Reads convert live Realm objects to domain objects
 * before the realm closes. Deletes look rows up by Id inside a write transaction, and any Id with
 * no stored row is skipped.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Core.Realm;

namespace Quanero.Database.Core.Unified;

public class UserTempActivationRecordRepository : RealmBaseEntityRepository<UserTempActivationRecord, UserTempActivationRecordDto>, IUserTempActivationRecordRepository
{
	public UserTempActivationRecordRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection)
	{
	}

	public IList<UserTempActivationRecord> GetRecordsForUser(string userId)
	{
		using var realm = ConnectionFactory();
		var records = realm.All<UserTempActivationRecordDto>().Filter("UserId == $0", userId);
		List<UserTempActivationRecord> result = [];
		// AddRange converts every row while the realm is open, because live objects cannot be read
		// after it is disposed.
		result.AddRange(records.Select(ToDomain));
		return result;
	}

	public void DeleteRecords(IList<UserTempActivationRecord> records)
	{
		using var realm = ConnectionFactory();
		realm.Write(() =>
		{
			foreach (var record in records)
			{
				var dto = realm.Find<UserTempActivationRecordDto>(record.Id);
				if (dto != null)
				{
					realm.Remove(dto);
                }
			}
		});
	}

	public IList<UserTempActivationRecord> DeleteRecordsForUser(string userId)
	{
		using var realm = ConnectionFactory();
		var recordsToDelete = realm.All<UserTempActivationRecordDto>()
			.Filter("UserId == $0", userId)
			.ToList();

		List<UserTempActivationRecord> result = [];
		// The rows are converted before the write, because a Realm object that has been removed
		// can no longer be read. The returned list therefore describes what was deleted.
		result.AddRange(recordsToDelete.Select(ToDomain));

		realm.Write(() =>
		{
			foreach (var record in recordsToDelete)
			{
				realm.Remove(record);
			}
		});
		
		return result;
	}
	
	public void SyncRecords(IList<UserTempActivationRecord> recordsToAdd, IList<UserTempActivationRecord> recordsToDelete)
	{
		using var realm = ConnectionFactory();
		realm.Write(() =>
		{
			foreach (var recordToAdd in recordsToAdd)
			{
				// With update: true, a record whose Id already exists overwrites the stored row
				// instead of failing.
				realm.Add(ToRealm(recordToAdd), update: true);
			}

			// Deletes run after the adds in the same transaction, so an Id that appears in both
			// lists ends up removed. Both changes commit together or not at all.
			foreach (var recordToDelete in recordsToDelete)
			{
				var dto = realm.Find<UserTempActivationRecordDto>(recordToDelete.Id);
				if (dto != null)
				{
					realm.Remove(dto);
                }
			}
		});
	}

	protected override UserTempActivationRecord ToDomain(UserTempActivationRecordDto realmEntity)
	{
		return realmEntity.ToDomain();
	}

	protected override UserTempActivationRecordDto ToRealm(UserTempActivationRecord domainEntity)
	{
		return UserTempActivationRecordDto.FromDomain(domainEntity);
	}
}
