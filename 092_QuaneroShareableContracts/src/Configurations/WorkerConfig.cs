/*
 * Worker-count bounds from constructor arguments: startup count required, with a minimum of 1 and
 * a maximum of 10 by default.
 */
namespace Quanero.Shareable.Contracts.Configurations;

public class WorkerConfig(
    int startupWorkers,
    int minWorkerCount = 1,
    int maxWorkerCount = 10)
{
    public int MinWorkerCount { get; } = minWorkerCount;

    public int MaxWorkerCount { get; } = maxWorkerCount;

    public int StartupWorkers { get; } = startupWorkers;
}
