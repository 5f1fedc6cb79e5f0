using Quanero.Database.Contracts.Results;
using Realms;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Same members as IFontBridgeDbSetup but a separate type, so one cannot be passed where the other
/// is expected. Each Realm from CreateConnection is confined to the thread that opened it.
/// </summary>
public interface IUnifiedDbSetup
{
    /// <summary>
    /// Performs initialization tasks for the unified database.
    /// </summary>
    Task SetupAsync();

    /// <summary>
    /// Asynchronously executes the database migration process, updating the Realm schema as needed.
    /// </summary>
    /// <returns>A task that represents the asynchronous migration operation, returning the result of the migration process.</returns>
    Task<MigrationResult> MigrateAsync();

    /// <summary>
    /// Creates and returns a new connection to the Realm database.
    /// </summary>
    /// <returns>A new <see cref="Realm"/> instance for accessing the database.</returns>
    Realm CreateConnection();

    /// <summary>
    /// Cleanly closes all Realm connections, deletes the database file,
    /// and re-runs seeding on a fresh database.
    /// </summary>
    /// <returns>A task that represents the async reset operation.</returns>
    Task ResetAsync();

    /// <summary>
    /// Gets the full path to the current UnifiedDb.
    /// </summary>
    string GetDbPath();
}
