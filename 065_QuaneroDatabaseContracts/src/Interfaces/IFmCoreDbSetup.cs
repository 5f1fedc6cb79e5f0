using Quanero.Database.Contracts.Results;
using Quanero.Shareable.Contracts.Enums;
using SQLite;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// Defines the contract for setting up, migrating, and connecting to the local SQLite database.
/// </summary>
public interface IFmCoreDbSetup
{
    /// <summary>
    /// Asynchronously sets up the local SQLite database, including schema creation and initial setup for the specified platform.
    /// </summary>
    /// <param name="platform">The platform for which the database is being set up (e.g., Win, Mac).</param>
    /// <returns>A task that represents the asynchronous setup operation.</returns>
    Task SetupAsync(Platform platform);

    /// <summary>
    /// Asynchronously executes the database migration process, updating the SQLite schema as needed.
    /// </summary>
    /// <returns>A task that represents the asynchronous migration operation, returning the result of the migration process.</returns>
    Task<MigrationResult> MigrateAsync();

    /// <summary>
    /// Creates and returns a new connection to the SQLite database.
    /// </summary>
    /// <returns>A new <see cref="SQLiteConnection"/> instance for accessing the database.</returns>
    SQLiteConnection CreateConnection();
}
