/*
 * Configures the HLS Realm database at a fixed location under a configured workspace folder, then
 * forwards migration and connection requests to the shared Realm setup. SetupAsync must run first,
 * because the Realm setup throws DbSetupRequiredException for any later call until it has been
 * configured.
 */
using Quanero.Database.Contracts.Dto.Hls;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Database.Core.Hls;

public class HlsDbSetup(IRealmDbSetup realmDbSetup, IKeyValueVault keyValueVault) : IHlsDbSetup
{
    private static readonly List<string> _workspaceKeys = ["RoamingWorkspace", "Workspace"];

    public Task SetupAsync()
    {
        // UseExistingOnly means a missing file throws DbFileNotFoundException instead of being
        // created. An empty path from GetHlsDbPath fails validation before any file check.
        var initializationParams = new RealmInitializationParams(
            GetHlsDbPath(),
            1,
            new[]
            {
                typeof(AssetDetailsRealm),
                typeof(FontMetaDataRealm),
                typeof(FamilyMetaDataRealm),
                typeof(ClassificationRealm),
                typeof(VisualPropertiesRealm),
                typeof(UserDetailsRealm)
            },
            null,
            DbCreationMode.UseExistingOnly);
        
        return realmDbSetup.SetupAsync(initializationParams);
    }

    public Task<MigrationResult> MigrateAsync()
    {
        // The step list is empty but not null, so a version change that Realm detects reaches the
        // runner with no steps instead of failing for missing steps.
        return realmDbSetup.MigrateAsync([]);
    }

    public Realms.Realm CreateConnection()
    {
        return realmDbSetup.CreateConnection();
    }

    private string GetHlsDbPath()
    {
        // Keys are tried in order, so RoamingWorkspace wins over Workspace. The first non-null
        // value is used even if it is empty, and an empty value gives an empty path.
        var workspacePath = _workspaceKeys
            .Select(x => keyValueVault.GetValue(VaultId.Configurations, x))
            .FirstOrDefault(x => x != null) ?? string.Empty;
        
        if (string.IsNullOrEmpty(workspacePath))
        {
            return string.Empty;
        }

        return Path.Combine(workspacePath, ".Databases", "ObleZoService", "SERVICE", "CrudDB.realm");
    }
}
