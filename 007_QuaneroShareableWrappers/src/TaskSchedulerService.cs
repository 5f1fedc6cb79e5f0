using System.Runtime.Versioning;
using System.Text;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Wrappers;

/// <summary>
/// Windows Task Scheduler tasks, managed through schtasks.exe. A logon task starts the given
/// executable whenever any user logs on.
/// </summary>
[SupportedOSPlatform("windows")]
public class TaskSchedulerService : ITaskSchedulerService
{
    private const string SchTasks = "schtasks.exe";
    /// <summary>
    /// Task Scheduler's XML namespace; every element of the definition must carry it.
    /// </summary>
    private static readonly XNamespace TaskNs = "http://schemas.microsoft.com/windows/2004/02/mit/task";

    private readonly IProcessHelper _processHelper;
    private readonly ILogger<TaskSchedulerService> _logger;

    public TaskSchedulerService(IProcessHelper processHelper, ILogger<TaskSchedulerService> logger)
    {
        _processHelper = processHelper;
        _logger = logger;
    }

    /// <summary>
    /// Creates the task, or replaces one of the same name, from a task definition written to a
    /// temporary file.
    /// </summary>
    public bool RegisterLogonTask(string taskNameBase, string executablePath, string description, string? arguments = null)
    {
        // A GUID in the file name keeps concurrent registrations of the same task from sharing one
        // definition file.
        var definitionPath = Path.Combine(Path.GetTempPath(), $"{taskNameBase}-{Guid.NewGuid():N}.xml");
        try
        {
            var exec = new XElement(TaskNs + "Exec", new XElement(TaskNs + "Command", executablePath));
            if (!string.IsNullOrEmpty(arguments))
            {
                exec.Add(new XElement(TaskNs + "Arguments", arguments));
            }

            // IgnoreNew keeps a single running instance; PT0S removes the run-time limit; the
            // battery settings let it start and keep running on battery.
            var definition = new XDocument(
                new XElement(TaskNs + "Task", new XAttribute("version", "1.2"),
                    new XElement(TaskNs + "RegistrationInfo", new XElement(TaskNs + "Description", description)),
                    new XElement(TaskNs + "Triggers",
                        new XElement(TaskNs + "LogonTrigger", new XElement(TaskNs + "Enabled", "true"))),
                    new XElement(TaskNs + "Principals",
                        new XElement(TaskNs + "Principal", new XAttribute("id", "Author"),
                            // BUILTIN\Users: the task runs in the session of whoever logs on.
                            new XElement(TaskNs + "GroupId", "S-1-5-32-545"),
                            new XElement(TaskNs + "RunLevel", "LeastPrivilege"))),
                    new XElement(TaskNs + "Settings",
                        new XElement(TaskNs + "MultipleInstancesPolicy", "IgnoreNew"),
                        new XElement(TaskNs + "DisallowStartIfOnBatteries", "false"),
                        new XElement(TaskNs + "StopIfGoingOnBatteries", "false"),
                        new XElement(TaskNs + "ExecutionTimeLimit", "PT0S"),
                        new XElement(TaskNs + "Enabled", "true")),
                    new XElement(TaskNs + "Actions", new XAttribute("Context", "Author"), exec)));

            // Written as UTF-16 with a byte order mark, the encoding schtasks reads task XML in.
            File.WriteAllText(definitionPath, definition.ToString(), Encoding.Unicode);

            // /F replaces an existing task of the same name without prompting.
            return Run($"/Create /TN \"{taskNameBase}\" /XML \"{definitionPath}\" /F", "register", taskNameBase);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to register logon task {TaskName}", taskNameBase);
            return false;
        }
        finally
        {
            // Runs on success and on failure; File.Delete raises no error for a file that is
            // already gone.
            try { File.Delete(definitionPath); } catch (IOException) { }
        }
    }

    public bool UnregisterTask(string taskNameBase)
    {
        return Run($"/Delete /TN \"{taskNameBase}\" /F", "unregister", taskNameBase);
    }

    public bool TaskExists(string taskNameBase)
    {
        // A missing task gives a non-zero exit code, so it is logged as a warning and returns
        // false.
        return Run($"/Query /TN \"{taskNameBase}\"", "query", taskNameBase);
    }

    /// <summary>
    /// Never throws: a failure to start schtasks is logged and returns false.
    /// </summary>
    private bool Run(string arguments, string action, string taskName)
    {
        try
        {
            // Only the exit code decides success; standard output is ignored.
            var (code, _, error) = _processHelper.ExecProcess(SchTasks, arguments);
            if (code != 0)
            {
                _logger.LogWarning("schtasks could not {Action} task {TaskName} (exit code {Code}): {Error}", action, taskName, code, error);
            }

            return code == 0;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "schtasks could not {Action} task {TaskName}", action, taskName);
            return false;
        }
    }
}
