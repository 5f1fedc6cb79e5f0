/*
 * Adds a SQLiteConnection to the base pair of old and new versions.
 */
using SQLite;

namespace Quanero.Database.Contracts.Params;

public record SqliteMigrationParams(int OldVersion, int NewVersion, SQLiteConnection Connection)
    : MigrationParams(OldVersion, NewVersion);
