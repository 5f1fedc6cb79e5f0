/*
 * Finds an existing SQLite database file under the per-user application data folder for the given
 * platform. It passes that path, the mapped model types and the creation mode to the shared SQLite
 * setup, which also handles migration and supplies connections. The repositories in this folder
 * take CreateConnection as their connection factory.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Database.Core.FmCore;

public class FmCoreDbSetup : IFmCoreDbSetup
{
    private readonly ISqliteDbSetup _sqliteDbSetup;
    private readonly IPathHelper _pathHelper;

    public FmCoreDbSetup(ISqliteDbSetup sqliteDbSetup, IPathHelper pathHelper)
    {
        _sqliteDbSetup = sqliteDbSetup;
        _pathHelper = pathHelper;
    }

    public Task SetupAsync(Platform platform)
    {
        var applicationDataPath = GetApplicationDataPath(platform);
        // Passing a collection expression to Path.Combine uses its string-array overload, so the
        // file ends up four folders below the platform's application data folder.
        var dbPath = Path.Combine([applicationDataPath, "Quavavan", "Connect Fonts", "Connect Fonts.fontvault", "SuitcaseFusion.db"]);
        // The schema version is fixed at 1 and only the two listed model types are mapped. No
        // encryption key is given, and UseExistingOnly tells the SQLite setup to use an existing
        // file rather than create one.
        var sqliteInitializationParams = new SqliteInitializationParams(
            dbPath,
            1,
            [typeof(Database.Contracts.Models.FmCore.FontActivation), typeof(Database.Contracts.Models.FmCore.SuitcaseServerSession)],
            EncryptionKey: null,
            DbCreationMode: DbCreationMode.UseExistingOnly);
        return _sqliteDbSetup.SetupAsync(sqliteInitializationParams);
    }

    public Task<MigrationResult> MigrateAsync()
    {
        // The step list is empty, so there are no schema steps to run, and the result comes
        // straight from the SQLite setup.
        return _sqliteDbSetup.MigrateAsync(Array.Empty<ISchemaMigrationStep<SqliteMigrationParams>>());
    }

    public SQLite.SQLiteConnection CreateConnection() => _sqliteDbSetup.CreateConnection();

    private string GetApplicationDataPath(Platform platform)
    {
        // Any platform other than Mac or Windows throws here. Because SetupAsync is not async, the
        // exception reaches the caller directly instead of inside a faulted task.
        return platform switch
        {
            Platform.Mac => _pathHelper.GetFolderPath(MacFolder.UserApplicationSupport),
            Platform.Windows => _pathHelper.GetFolderPath(WinFolder.UserApplicationData),
            _ => throw new PlatformNotSupportedException($"Platform {platform} not supported"),
        };
    }
}
