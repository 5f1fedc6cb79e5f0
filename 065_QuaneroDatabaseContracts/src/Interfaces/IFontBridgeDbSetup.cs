using Quanero.Database.Contracts.Results;
using Realms;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Defines the contract for setting up, migrating, and connecting to the Realm font bridge database.
/// </summary>
public interface IFontBridgeDbSetup
{
    /// <summary>
    /// Asynchronously sets up the Realm font bridge database, including migration check and initial seeding.
    /// </summary>
    /// <returns>A task that represents the asynchronous setup operation.</returns>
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
    /// Returns the database file path as a string. This interface has the same members and
    /// signatures as IUnifiedDbSetup, but the two share no common base interface.
    /// </summary>
    string GetDbPath();
}
