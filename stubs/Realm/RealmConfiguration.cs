// Replaces the Realm package: the configuration a realm is opened with.
using Realms.Schema;

namespace Realms;

public abstract class RealmConfigurationBase
{
    protected RealmConfigurationBase(string? optionalPath)
    {
        var personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        var baseDirectory = string.IsNullOrEmpty(personal) ? Environment.CurrentDirectory : personal;
        DatabasePath = System.IO.Path.GetFullPath(optionalPath ?? "default.realm", baseDirectory);
    }

    public string DatabasePath { get; }

    public ulong SchemaVersion { get; set; }

    /// <summary>The model types; when none are given, the types the modules registered.</summary>
    public RealmSchema? Schema { get; set; }

    /// <summary>Kept as given; the stand-in store does not encrypt its file.</summary>
    public byte[]? EncryptionKey { get; set; }

    public bool IsReadOnly { get; set; }
}

public class RealmConfiguration : RealmConfigurationBase
{
    public delegate void MigrationCallbackDelegate(Migration migration, ulong oldSchemaVersion);

    public RealmConfiguration(string? optionalPath = null) : base(optionalPath) { }

    /// <summary>When the file's schema version differs, its objects are dropped instead of migrated.</summary>
    public bool ShouldDeleteIfMigrationNeeded { get; set; }

    /// <summary>Called inside a write when the file's schema version is lower than <see cref="RealmConfigurationBase.SchemaVersion"/>.</summary>
    public MigrationCallbackDelegate? MigrationCallback { get; set; }
}

/// <summary>Handed to the migration callback; the realm being migrated.</summary>
public sealed class Migration
{
    internal Migration(Realm newRealm) => NewRealm = newRealm;

    public Realm NewRealm { get; }
}
