/*
 * Configures a Realm database file from validated parameters, then opens instances, runs schema
 * migrations and deletes the file on request. SetupAsync must come first: it builds the
 * configuration that every other call reuses, makes sure the file exists, and compacts it.
 * MigrateAsync stores the caller's steps and opens an instance, so Realm itself decides whether a
 * migration is due and invokes MigrateCallback, which records the outcome in shared fields.
 * CreateConnection maps Realm's open failures to the library's own exception types.
 */
using System.IO.Abstractions;
using System.Runtime.ExceptionServices;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Errors;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using Quanero.Database.Core.Helper;
using Realms;
using Realms.Exceptions;

namespace Quanero.Database.Core.Realm;

using Realm = Realms.Realm;

public class RealmDbSetup : IRealmDbSetup
{
    private readonly IMigrationStepsRunner _migrationStepsRunner;
    private readonly IFileSystem _fileSystem;
    private RealmInitializationParams _initializationParams = null!;
    private RealmConfiguration _realmConfiguration = null!;
    /// <summary>
    /// Shared between MigrateAsync and MigrateCallback. MigrateAsync resets the result and sets the
    /// steps before opening an instance.
    /// </summary>
    private MigrationResult? _migrationResult;
    private IEnumerable<ISchemaMigrationStep<RealmMigrationParams>>? _migrationSteps;

    public RealmDbSetup(IMigrationStepsRunner migrationStepsRunner, IFileSystem fileSystem)
    {
        _migrationStepsRunner = migrationStepsRunner;
        _fileSystem = fileSystem;
    }

    public Task SetupAsync(RealmInitializationParams initializationParams)
    {
        ValidationHelper.ValidateInitializationParams(initializationParams);
        _initializationParams = initializationParams;
        // ShouldDeleteIfMigrationNeeded is false, so a raised schema version keeps the data and
        // goes through MigrateCallback instead.
        var config = new RealmConfiguration(initializationParams.DbPath)
        {
            SchemaVersion = (ulong)initializationParams.DbVersion,
            Schema = initializationParams.Schema,
            ShouldDeleteIfMigrationNeeded = false,
            MigrationCallback = MigrateCallback
        };
            
        // Encryption is enabled only for a non-null key, which must decode to exactly 64 bytes.
        if (initializationParams.EncryptionKey != null)
        {
            config.EncryptionKey = ParseEncryptionKey(initializationParams.EncryptionKey);
        }

        _realmConfiguration = config;
            
        // Existence is checked before compacting, so DoNotCreate fails before any file work.
        // Compaction failures are ignored. Only here, before this setup opens any instance, is a
        // stale lock file removed.
        EnsureDatabaseExists(initializationParams, _realmConfiguration, deleteStaleLockFile: true);
        TryCompact(_realmConfiguration);
            
        return Task.CompletedTask;
    }

    public Task<MigrationResult> MigrateAsync(IEnumerable<ISchemaMigrationStep<RealmMigrationParams>> migrationSteps)
    {
        EnsureInitialized();
        // Cleared so that a result from an earlier call is never returned. If Realm does not
        // invoke the callback, the field stays null and Skipped is reported.
        _migrationResult = null;
        _migrationSteps = migrationSteps;
        
        try
        {
            // Opening and disposing an instance is what makes Realm run its migration when the
            // file's schema version is below the configured one.
            using var realm = Realm.GetInstance(_realmConfiguration);
        }
        catch (Exception ex)
        {
            // When the failure arrives wrapped in an AggregateException, the inner exception is
            // unwrapped so the result carries the original cause.
            var migrationException = ex is AggregateException { InnerException: not null } aggregateException 
                ? aggregateException.InnerException 
                : ex;
            _migrationResult = new MigrationResult(MigrationStatus.Failed, migrationException);
        }

        return Task.FromResult(_migrationResult ?? new MigrationResult(MigrationStatus.Skipped));
    }

    public Realm CreateConnection()
    {
        EnsureInitialized();
            
        try
        {
            // If a migration is due and MigrateAsync has set no steps, MigrateCallback throws
            // DbMigrationRequiredException from inside this open.
            return Realm.GetInstance(_realmConfiguration);
        }
        catch (AggregateException ex) when(ex.InnerException is DbMigrationRequiredException)
        {
            throw ex.InnerException;
        }
        catch (Exception ex) when (ex is RealmMigrationNeededException or RealmMigrationException)
        {
            throw new DbMigrationRequiredException(ex);
        }
        catch (Exception ex) when (ex is RealmInvalidDatabaseException)
        {
            throw new DbInvalidDataException("The Realm database is invalid or corrupted", ex);
        }
        catch (Exception ex)
        {
            throw new DbException("Failed to open Realm database", ex);
        }
    }

    public bool Delete()
    {
        try
        {
            // Inside the try, so DbSetupRequiredException escapes the filter and reaches the
            // caller. Any other failure, including a missing file under UseExistingOnly, returns
            // false. Under a creating mode this check may create the file before it is deleted.
            EnsureInitialized();
            Realm.DeleteRealm(_realmConfiguration);
            return true;
        }
        catch (Exception ex) when (ex is not DbSetupRequiredException)
        {
            return false;
        }
    }

    private void MigrateCallback(Migration migration, ulong oldVersion)
    {
        // Any open that needs a migration before MigrateAsync has supplied steps fails here, and
        // CreateConnection reports this as a migration being required.
        if (_migrationSteps == null)
        {
            throw new DbMigrationRequiredException("Migration Steps were not provided");
        }

        // Realm passes the old version as a ulong; it is narrowed to int and paired with the
        // configured target version and the migration handle.
        var migrationParams = new RealmMigrationParams((int)oldVersion, _initializationParams.DbVersion, migration);
        // The result is stored for MigrateAsync to return. A failed run is thrown so Realm aborts
        // the migration and the file keeps its old version; MigrateAsync reports it as Failed.
        _migrationResult = _migrationStepsRunner.RunMigrationsAsync(_migrationSteps, migrationParams).GetAwaiter().GetResult();
        if (_migrationResult.Status is MigrationStatus.Failed)
        {
            // Rethrows the step's own exception with its original stack trace.
            ExceptionDispatchInfo.Throw(_migrationResult.Exception!);
        }
    }

    private void EnsureInitialized()
    {
        // True until SetupAsync has run, because both fields start null through their null!
        // initializers.
        if (_initializationParams == null || _realmConfiguration == null)
        {
            throw new DbSetupRequiredException();
        }
            
        // Every later call checks the file again, so a file removed after setup is either
        // recreated or reported missing, depending on the creation mode.
        EnsureDatabaseExists(_initializationParams, _realmConfiguration, deleteStaleLockFile: false);
    }
        
    private void EnsureDatabaseExists(RealmInitializationParams initializationParams, RealmConfiguration realmConfiguration, bool deleteStaleLockFile)
    {
        // The lock file is the database path with .lock appended.
        var lockFile = initializationParams.DbPath + ".lock";
        if (_fileSystem.File.Exists(initializationParams.DbPath))
        {
            // On setup, a lock file left beside the present database is cleaned up. Later calls
            // keep it, as open instances coordinate through it.
            if (deleteStaleLockFile && _fileSystem.File.Exists(lockFile))
            {
                try
                {
                    _fileSystem.File.Delete(lockFile);
                }
                catch
                {
                    // Ignore exceptions if we can't delete it
                }
            }
            return;
        }
            
        // UseExistingOnly never creates a file. Other modes create the missing folders and an
        // empty database.
        if (initializationParams.DbCreationMode is DbCreationMode.UseExistingOnly)
        {
            throw new DbFileNotFoundException(initializationParams.DbPath);
        }
            
        try
        {
            var dbDir = Path.GetDirectoryName(initializationParams.DbPath) ?? string.Empty;
            _fileSystem.Directory.CreateDirectory(dbDir);
            // For Realm, creating an instance will create the DB
            Realm.GetInstance(realmConfiguration).Dispose();
        }
        catch (Exception ex) when (ex is not DbFileNotFoundException)
        {
            throw new DbCreationException("Failed to create database", initializationParams.DbPath, ex);
        }
    }

    /// <summary>
    /// Compaction is best effort: any exception is swallowed and setup continues.
    /// </summary>
    private static void TryCompact(RealmConfiguration realmConfiguration)
    {
        try
        {
            Realm.Compact(realmConfiguration);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Decodes Base64 and requires exactly 64 bytes. For example, an 88-character padded Base64
    /// string decodes to 64 bytes and passes, while 32 bytes fails the length check.
    /// </summary>
    private static byte[] ParseEncryptionKey(string encryptionKey)
    {
        try
        {
            var byteArray = Convert.FromBase64String(encryptionKey);
            const int realmEncryptionKeySize = 64;
            if (byteArray.Length != realmEncryptionKeySize)
            {
                throw new DbInitializationParamsInvalidException("encryptionKey", $"The encryption key is not a valid {realmEncryptionKeySize} bytes encryption key");
            }

            return byteArray;
        }
        catch (Exception ex) when (ex is not DbInitializationParamsInvalidException)
        {
            throw new DbInitializationParamsInvalidException("encryptionKey", "The encryption key is not a valid Base64-encoded string.");
        }
    }
}
