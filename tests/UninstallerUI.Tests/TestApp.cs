using Avalonia;
using Avalonia.Headless;
using Quanero.UninstallerUI;

[assembly: AvaloniaTestApplication(typeof(UninstallerUI.Tests.TestApp))]
// The jobs share the fixed install folder under /Applications, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UninstallerUI.Tests;

/// <summary>The uninstaller's own App (its resources, styles and localization) on the headless platform.</summary>
public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}
