using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Params;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Core;

/// <summary>
/// Runs the migration steps that lie between the old and the new schema version, one after the
/// other in version order. The first failing step stops the run.
/// </summary>
public class MigrationRunner : IMigrationStepsRunner
{
    public async Task<MigrationResult> RunMigrationsAsync<TMigrationParams>(
        IEnumerable<ISchemaMigrationStep<TMigrationParams>> steps,
        TMigrationParams migrationParams) where TMigrationParams : MigrationParams
    {
        if (migrationParams.NewVersion < migrationParams.OldVersion)
        {
            return new MigrationResult(MigrationStatus.Downgrade);
        }

        var applicable = steps
            .Where(step => step.FromVersion >= migrationParams.OldVersion && step.ToVersion <= migrationParams.NewVersion)
            .OrderBy(step => step.FromVersion)
            .ToList();
        if (applicable.Count == 0)
        {
            return new MigrationResult(MigrationStatus.Skipped);
        }

        try
        {
            foreach (var step in applicable)
            {
                await step.ApplyAsync(migrationParams);
            }
        }
        catch (Exception ex)
        {
            return new MigrationResult(MigrationStatus.Failed, ex);
        }

        return new MigrationResult(MigrationStatus.Success);
    }
}
