using System.IO.Abstractions;
using ObleZo.Utilities.Abstract;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.Utilities;

/// <summary>
/// Unloads launchd jobs through launchctl; a plist that is not there is skipped.
/// </summary>
public class PListHelper : ObleZo.Utilities.Abstract.IPListHelper
{
    private const string Launchctl = "launchctl";
    private readonly IFileSystem fileSystem;
    private readonly IQuaneroProcessHelper processHelper;

    public PListHelper(IFileSystem fileSystem, IQuaneroProcessHelper processHelper)
    {
        this.fileSystem = fileSystem;
        this.processHelper = processHelper;
    }

    public string SystemLaunchAgentsDir => "/Library/LaunchAgents";

    public string LaunchDaemonsDir => "/Library/LaunchDaemons";

    public void UnloadLaunchAgent(string plistPath, int uid)
    {
        // uid 501 targets the "gui/501" domain.
        Bootout($"gui/{uid}", plistPath);
    }

    public void UnloadLaunchDaemon(string plistPath)
    {
        Bootout("system", plistPath);
    }

    private void Bootout(string domain, string plistPath)
    {
        // A missing plist does nothing and raises no error, so unloading twice is harmless.
        if (!fileSystem.File.Exists(plistPath))
        {
            return;
        }
        var (exitCode, _, error) = processHelper.ExecProcess(Launchctl, new List<string> { "bootout", domain, plistPath });
        // Any non-zero exit from launchctl throws, with its stderr text in the message.
        if (exitCode != 0)
        {
            throw new InvalidOperationException($"launchctl bootout {domain} {plistPath} failed ({exitCode}): {error}");
        }
    }
}
