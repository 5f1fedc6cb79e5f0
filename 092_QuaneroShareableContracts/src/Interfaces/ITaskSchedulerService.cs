/*
 * Declares registering, removing and checking a logon task by its base name, each returning a
 * bool.
 */
namespace Quanero.Shareable.Contracts.Interfaces;

public interface ITaskSchedulerService
{
    bool RegisterLogonTask(string taskNameBase, string executablePath, string description, string? arguments = null);

    bool UnregisterTask(string taskNameBase);

    bool TaskExists(string taskNameBase);
}
