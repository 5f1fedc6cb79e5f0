using System.IO.Abstractions;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Errors;
using SQLite;
using SQLiteException = SQLite.SQLiteException;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using Quanero.Database.Core.Helper;

namespace Quanero.Database.Core.Sqlite;

public class SqliteDbSetup : ISqliteDbSetup
{
    private readonly IMigrationStepsRunner _migrationStepsRunner;
    private readonly IFileSystem _fileSystem;
    private SqliteInitializationParams _initializationParams = null!;
    private SQLiteConnectionString _sqliteConnectionString = null!;
    /// <summary>
    /// The version the file is believed to have. It starts at 1, and GetSchemaVersion never lowers
    /// it because it takes the maximum.
    /// </summary>
    private int _dbVersion;

    public SqliteDbSetup(IMigrationStepsRunner migrationStepsRunner, IFileSystem fileSystem)
    {
        _migrationStepsRunner = migrationStepsRunner;
        _fileSystem = fileSystem;
        _dbVersion = 1;
    }

    public Task SetupAsync(SqliteInitializationParams initializationParams)
    {
        ValidationHelper.ValidateInitializationParams(initializationParams);

        var connectionString = InitializeConnection(initializationParams);
        // Checked before EnsureDbExists, so a newly created file keeps the version set by
        // InitializeDatabase and is not read again.
        var dbExists = _fileSystem.File.Exists(initializationParams.DbPath);
            
        EnsureDbExists(initializationParams, connectionString);

        if (dbExists)
        {
            using var conn = new SQLiteConnection(connectionString);
            // For example, a stored user_version of 3 gives 3, while 0 gives the in-memory value,
            // which is 1 on a fresh instance.
            _dbVersion = GetSchemaVersion(conn);
        }
            
        return Task.CompletedTask;
    }

    public async Task<MigrationResult> MigrateAsync(IEnumerable<ISchemaMigrationStep<SqliteMigrationParams>> migrationSteps)
    {
        EnsureInitialized();

        // Only equal versions skip. A stored version below or above the configured one both count
        // as needing migration.
        if (!RequiresMigration())
        {
            return new MigrationResult(MigrationStatus.Skipped);
        }
            
        return await ExecuteMigrationAsync(migrationSteps);
    }

    public SQLiteConnection CreateConnection()
    {
        try
        {
            EnsureInitialized();
            // Throws DbMigrationRequiredException naming both versions until MigrateAsync has
            // brought them into line.
            EnsureMigrated();
            var conn = new SQLiteConnection(_sqliteConnectionString);
            // Running a query makes SQLite read the file, so corrupt or non-database files fail
            // here and are mapped below. The value read is discarded.
            GetSchemaVersion(conn);
            return conn;
        }
        catch (SQLiteException ex)
        {
            // Corrupt, Format and NonDBFile mean the file's contents are unusable. Other SQLite
            // errors become a general DbException, and non-SQLite exceptions such as
            // DbMigrationRequiredException pass through uncaught.
            if (ex.Result is SQLite3.Result.Corrupt or SQLite3.Result.Format or SQLite3.Result.NonDBFile)
            {
                throw new DbInvalidDataException("The SQLite database is invalid or corrupted", ex);
            }

            throw new DbException("Failed to open SQLite database", ex);
        }
    }

    public bool Delete()
    {
        try
        {
            EnsureInitialized();

            // Only the database file is removed, and true is also returned when no file existed.
            // EnsureInitialized may itself create the file first when the creation mode allows it.
            if (_fileSystem.File.Exists(_initializationParams.DbPath))
            {
                _fileSystem.File.Delete(_initializationParams.DbPath);
            }
                
            return true;
        }
        catch (Exception ex) when (ex is not DbSetupRequiredException)
        {
            return false;
        }
    }

    private void EnsureInitialized()
    {
        if (_initializationParams == null || _sqliteConnectionString == null)
        {
            throw new DbSetupRequiredException();
        }
            
        EnsureDbExists(_initializationParams, _sqliteConnectionString);
    }

    private void EnsureMigrated()
    {
        if (RequiresMigration())
        {
            throw new DbMigrationRequiredException($"Database schema version {_dbVersion} does not match expected version {_initializationParams.DbVersion}. Migration required.");
        }
    }

    private bool RequiresMigration()
    {
        return _dbVersion != _initializationParams.DbVersion;
    }

    private void EnsureDbExists(SqliteInitializationParams initializationParams, SQLiteConnectionString connectionString)
    {
        if (_fileSystem.File.Exists(initializationParams.DbPath))
        {
            return;
        }
            
        // Thrown before the try, so it is not wrapped. Failures creating folders or tables become
        // DbCreationException.
        if (initializationParams.DbCreationMode is DbCreationMode.UseExistingOnly)
        {
            throw new DbFileNotFoundException(initializationParams.DbPath);
        }
            
        try
        {
            _fileSystem.Directory.CreateDirectory(Path.GetDirectoryName(initializationParams.DbPath) ?? string.Empty);
            InitializeDatabase(initializationParams, connectionString);
        }
        catch (Exception ex)
        {
            throw new DbCreationException("Failed to create database", initializationParams.DbPath, ex);
        }
    }

    private SQLiteConnectionString InitializeConnection(SqliteInitializationParams initializationParams)
    {
        _initializationParams = initializationParams;
        // Opens read-write, creating the file if absent, with full mutex. DateTime and TimeSpan
        // values are stored as ticks, and the encryption key is passed through as given.
        _sqliteConnectionString = new SQLiteConnectionString(
            initializationParams.DbPath,
            SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex,
            true,
            initializationParams.EncryptionKey,
            null,
            null,
            null,
            "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff",
            true);

        return _sqliteConnectionString;
    }

    private void InitializeDatabase(SqliteInitializationParams initializationParams, SQLiteConnectionString connectionString)
    {
        using var conn = new SQLiteConnection(connectionString);
        // A fresh file has user_version 0, so this yields the in-memory version, 1 on a new
        // instance.
        _dbVersion = GetSchemaVersion(conn);
        
        // Tables are created only when that version already equals the configured one. With a
        // configured version of 2, a new file stays empty at version 1, and MigrateAsync's steps
        // must build it.
        if (!RequiresMigration())
        {
            CreateTables(conn, initializationParams.Types);
        }
    }

    /// <summary>
    /// Takes the larger of the in-memory and stored values, so a stored version below the in-memory
    /// one is never adopted.
    /// </summary>
    private int GetSchemaVersion(SQLiteConnection connection) =>
        Math.Max(_dbVersion, connection.ExecuteScalar<int>("PRAGMA user_version;"));

    /// <summary>
    /// The version is written into the statement text rather than bound as a parameter.
    /// </summary>
    private static void UpdateSchemaVersion(SQLiteConnection connection, int schemaVersion) =>
        connection.Execute($"PRAGMA user_version = {schemaVersion};");

    private static void CreateTables(SQLiteConnection connection, IEnumerable<Type> types)
    {
        foreach (var type in types)
        {
            connection.CreateTable(type);
        }
    }

    private async Task<MigrationResult> ExecuteMigrationAsync(IEnumerable<ISchemaMigrationStep<SqliteMigrationParams>> migrationSteps)
    {
        try
        {
            using var connection = new SQLiteConnection(_sqliteConnectionString);
            // All steps share this transaction, so any result other than Success rolls everything
            // back and leaves both the stored and in-memory versions unchanged.
            connection.BeginTransaction();
            var migrationParams = new SqliteMigrationParams(_dbVersion, _initializationParams.DbVersion, connection);
            var result = await _migrationStepsRunner.RunMigrationsAsync(migrationSteps, migrationParams);
                
            if (result.Status is not MigrationStatus.Success)
            {
                connection.Rollback();
                return result;
            }
                
            // The new version is written inside the same transaction, so data changes and version
            // commit together. _dbVersion follows only after the commit.
            UpdateSchemaVersion(connection, _initializationParams.DbVersion);
            connection.Commit();
            _dbVersion = _initializationParams.DbVersion;
            connection.Close();
                
            return result;
        }
        catch (Exception ex)
        {
            // Exceptions from opening, the steps or the commit are returned as Failed instead of
            // thrown, and the transaction is never committed.
            return new MigrationResult(MigrationStatus.Failed, ex);
        }
    }
}
