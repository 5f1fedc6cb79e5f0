using Quanero.Database.Contracts.Results;
using Realms;
using System.Threading.Tasks;

namespace Quanero.Database.Contracts.Interfaces;

/// <summary>
/// An interface that provides methods for setting up the Realm database.
/// </summary>
public interface IHlsDbSetup
{
    /// <summary>
    /// Performs the necessary setup tasks for the HLS database, such as creating tables and initializing data.
    /// </summary>
    /// <returns>A Task representing the asynchronous operation.</returns>
    Task SetupAsync();

    /// <summary>
    /// Performs the migration process for the HLS database schema.
    /// </summary>
    /// <returns>A Task that represents the asynchronous operation and contains a MigrationResult object representing the result of the migration process.</returns>
    Task<MigrationResult> MigrateAsync();

    /// <summary>
    /// Creates a new connection to the Realm database.
    /// </summary>
    /// <returns>
    /// A <see cref="Realm"/> object representing the connection to the Realm database.
    /// </returns>
    Realm CreateConnection();
}
