using System.Text.Json;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Core;
using Service.Tests.Support;

namespace Service.Tests.Uninstaller;

/// <summary>
/// A machine as the service leaves it for a signed-in user, made through the service's own files:
/// a workspace with a font, that font registered in the fonts folder (a link, as libFontIOCore does)
/// beside a system font that is not Vallania's, a plug-in at the path of the product's plug-in
/// config, and the launch agent plist loaded through launchctl. The uninstaller deletes
/// /Applications/Vallania Connect +: it is put back on Dispose.
/// </summary>
public class UninstallerMachine : ServiceFixture
{
    public const string AgentPlist = "/Library/LaunchAgents/com.vallania.connect.service.plist";
    private const string AppDir = "/Applications/Vallania Connect +";
    private readonly string _appBackup;
    private readonly string _pluginApp = "/Applications/Adobe Photoshop 2025";
    private readonly bool _pluginAppExisted;

    public UninstallerMachine() : this(null)
    {
    }

    protected UninstallerMachine(string? extraSettingsJson) : base(extraSettingsJson, start: false)
    {
        Workspace = Path.Combine(Home, "Library", "Application Support", "Vallania Connect Plus", "Workspace");
        WorkspaceFont = Path.Combine(Workspace, "ws-1", "fonts", "ServiceTestsSans.ttf");
        Directory.CreateDirectory(Path.GetDirectoryName(WorkspaceFont)!);
        File.Copy(Directory.EnumerateFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories).First(), WorkspaceFont);
        RegisteredFont = Path.Combine(FontsDir, "ServiceTestsSans.ttf");
        File.CreateSymbolicLink(RegisteredFont, WorkspaceFont);
        OtherFont = Path.Combine(FontsDir, "DejaVuSerif.ttf");
        File.CreateSymbolicLink(OtherFont, Directory.EnumerateFiles("/usr/share/fonts", "DejaVuSerif.ttf", SearchOption.AllDirectories).First());

        _pluginAppExisted = Directory.Exists(_pluginApp);
        var variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["applications"] = "/Applications", ["userApplicationSupport"] = Path.Combine(Home, "Library", "Application Support") };
        Plugin = PluginsConfigHelper.GetPluginPathsForApp(PluginsConfigHelper.Load(), Platform.Mac, variables, "photoshop", 2025)[0];
        Directory.CreateDirectory(Path.Combine(Plugin, "Contents"));
        File.WriteAllText(Path.Combine(Plugin, "Contents", "Info.plist"), "<plist/>");

        _appBackup = Path.Combine(Root, "app-backup");
        if (Directory.Exists(AppDir)) CopyDir(AppDir, _appBackup);

        Directory.CreateDirectory(Path.GetDirectoryName(AgentPlist)!);
        File.WriteAllText(AgentPlist, """
            <?xml version="1.0" encoding="UTF-8"?>
            <plist version="1.0"><dict>
              <key>Label</key><string>com.vallania.connect.service</string>
              <key>ProgramArguments</key><array><string>sleep</string><string>300</string></array>
            </dict></plist>
            """);
        var (code, output) = Shell(Path.Combine(RepoRoot, "stubs", "launchctl", "launchctl"), "bootstrap", $"gui/{UserId}", AgentPlist);
        Assert.True(code == 0, output);
    }

    public string Workspace { get; }
    public string WorkspaceFont { get; }
    public string RegisteredFont { get; }
    public string OtherFont { get; }
    public string Plugin { get; }

    /// <summary>Whether the launchctl stand-in has the agent loaded.</summary>
    public bool AgentLoaded => Shell(Path.Combine(RepoRoot, "stubs", "launchctl", "launchctl"), "list").Output.Contains("com.vallania.connect.service");

    public (int Code, string Output) Shell(string file, params string[] args)
    {
        var info = new System.Diagnostics.ProcessStartInfo(file) { RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (string arg in args) info.ArgumentList.Add(arg);
        info.Environment["LAUNCHCTL_STANDIN_DIR"] = Environment["LAUNCHCTL_STANDIN_DIR"];
        using var process = System.Diagnostics.Process.Start(info)!;
        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output);
    }

    private static void CopyDir(string from, string to)
    {
        foreach (string dir in Directory.EnumerateDirectories(from, "*", SearchOption.AllDirectories)) Directory.CreateDirectory(Path.Combine(to, Path.GetRelativePath(from, dir)));
        Directory.CreateDirectory(to);
        foreach (string file in Directory.EnumerateFiles(from, "*", SearchOption.AllDirectories)) File.Copy(file, Path.Combine(to, Path.GetRelativePath(from, file)), true);
    }

    public override void Dispose()
    {
        if (AgentLoaded) Shell(Path.Combine(RepoRoot, "stubs", "launchctl", "launchctl"), "bootout", $"gui/{UserId}", AgentPlist);
        File.Delete(AgentPlist);
        if (Directory.Exists(_appBackup) && !Directory.Exists(AppDir)) CopyDir(_appBackup, AppDir);
        if (!_pluginAppExisted && Directory.Exists(_pluginApp)) Directory.Delete(_pluginApp, true);
        else if (Directory.Exists(Plugin)) Directory.Delete(Plugin, true);
        base.Dispose();
    }
}

/// <summary>The same machine with the helper (that removes the fonts) missing at its configured path.</summary>
public sealed class UninstallerMachineWithoutHelper() : UninstallerMachine("""{ "HelperServiceConfiguration": { "ExecutablePath": "/nonexistent/HelperService" } }""");

/// <summary>The service's `--uninstaller` mode on the Mac branch.</summary>
public class UninstallerTests(UninstallerMachine machine) : IClassFixture<UninstallerMachine>
{
    [Fact]
    public void Uninstaller_removes_plugin_fonts_and_workspace_unloads_the_agent_sends_its_events_and_exits_0()
    {
        var (exitCode, output) = machine.Run(["--uninstaller"], TimeSpan.FromSeconds(120));

        Assert.True(exitCode == 0, $"exit {exitCode}:\n{output}");
        Assert.False(Directory.Exists(machine.Plugin), "plug-in left");
        Assert.False(File.Exists(machine.RegisteredFont) || new FileInfo(machine.RegisteredFont).LinkTarget is not null, "Vallania font still registered");
        Assert.NotNull(new FileInfo(machine.OtherFont).LinkTarget);
        Assert.False(Directory.Exists(machine.Workspace), "workspace left");
        Assert.Contains($"bootout gui/{ServiceFixture.UserId} {UninstallerMachine.AgentPlist}", machine.LaunchctlCalls);
        Assert.False(machine.AgentLoaded, "launch agent still loaded");
        Assert.False(File.Exists(UninstallerMachine.AgentPlist), "agent plist left");

        using var http = new HttpClient();
        var audit = JsonDocument.Parse(http.GetStringAsync(machine.Server.BaseUrl + "/intake/audit").Result).RootElement;
        Assert.Contains(audit.GetProperty("items").EnumerateArray(), item => item.GetProperty("body").ToString().Contains("app.uninstalled"));
        var analytics = JsonDocument.Parse(http.GetStringAsync(machine.Server.BaseUrl + "/intake/analytics").Result).RootElement;
        Assert.Contains(analytics.GetProperty("items").EnumerateArray(), item => item.GetProperty("body").ToString().Contains("app.uninstalled", StringComparison.OrdinalIgnoreCase) || item.GetProperty("body").ToString().Contains("AppUninstalled", StringComparison.OrdinalIgnoreCase));
    }
}

public class UninstallerFailureTests(UninstallerMachineWithoutHelper machine) : IClassFixture<UninstallerMachineWithoutHelper>
{
    [Fact]
    public void A_failing_font_cleanup_exits_with_its_code_1_and_stops_there()
    {
        var (exitCode, output) = machine.Run(["--uninstaller"], TimeSpan.FromSeconds(120));

        Assert.True(exitCode == 1, $"exit {exitCode}:\n{output}");
        Assert.False(Directory.Exists(machine.Plugin), "plug-in cleanup runs before the fonts");
        Assert.NotNull(new FileInfo(machine.RegisteredFont).LinkTarget);
        Assert.True(Directory.Exists(machine.Workspace), "steps after the failing one ran");
    }
}
