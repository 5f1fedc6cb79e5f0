/*
 * Starts the Avalonia application once the framework is ready. It pins every culture setting to
 * en-US, sets up Serilog console and rolling-file logging, picks a UI locale, loads localized
 * resources and a matching font, and opens the main window on desktop lifetimes. The locale is
 * chosen from the culture captured before it was overwritten, so it reflects the user's real
 * culture rather than en-US.
 */
using System;
using System.Globalization;
using System.IO;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.UninstallerUI.Enums;
using Quanero.UninstallerUI.GARRALORUtilities.LocaleReader;
using Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using Quanero.UninstallerUI.GARRALORUtilities.PathHelper;
using Serilog;
using Serilog.Events;

namespace Quanero.UninstallerUI;

public class App : Avalonia.Application
{

    /// <summary>
    /// Tries the desktop app's stored locale string first, then the culture's two-letter language
    /// code, and falls back to En. Both parses ignore case, so a stored "EN" or a culture code "en"
    /// both give SupportedLocale.En.
    /// </summary>
    internal static SupportedLocale GetLocale(IDesktopLocaleReader localeReader, CultureInfo culture)
    {
        var desktopAppLocale = localeReader.ReadDesktopAppLocale();

        // A null or empty stored value skips straight to the culture check.
        if (!string.IsNullOrEmpty(desktopAppLocale) && Enum.TryParse(desktopAppLocale, true, out SupportedLocale locale))
        {
            return locale;
        }

        if (Enum.TryParse(culture.TwoLetterISOLanguageName, true, out locale))
        {
            return locale;
        }

        return SupportedLocale.En;
    }

    public override void Initialize()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public override void OnFrameworkInitializationCompleted()
    {
        // Captured before the overwrite below; reading CurrentCulture afterwards would always give
        // en-US and the locale check would never see the user's language.
        var originalCulture = CultureInfo.CurrentCulture;
        var culture = new CultureInfo("en-US");
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = culture;
        // Setting the thread defaults too makes threads started later format with en-US as well.
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;

        var pathHelperFactory = new PathHelperFactory(new Shareable.Wrappers.SystemInfo());
        InitializeLogging(pathHelperFactory.Create());

        var systemLocale = GetLocale(CreateDesktopLocaleReader(), originalCulture);

        Localization.LoadResources(systemLocale);

        var fontFamily = FontFamilyHelper.GetFontFamily(systemLocale);
        // Any font name other than "TazuganeMT" falls back to the HelveticaNowMT resource key.
        var currentFontFamilyKey = fontFamily == "TazuganeMT" ? "TazuganeMT" : "HelveticaNowMT";

        var resource = Resources[currentFontFamilyKey];
        // Views can bind to the CurrentFontFamily key and get the locale's font.
        Resources["CurrentFontFamily"] = resource;

        // Other lifetime kinds get no main window.
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            desktop.MainWindow = new MainWindow();
        }

        base.OnFrameworkInitializationCompleted();
    }

    private static IDesktopLocaleReader CreateDesktopLocaleReader()
    {
        // macOS and Linux share the Mac reader.
        if (OperatingSystem.IsMacOS() || OperatingSystem.IsLinux()) // Linux stands in for macOS
        {
            return new MacDesktopLocaleReader();
        }

        if (OperatingSystem.IsWindows())
        {
            return new WinDesktopLocaleReader();
        }

        // Any other OS throws here, which aborts startup inside
        // OnFrameworkInitializationCompleted.
        throw new PlatformNotSupportedException();
    }

    private static void InitializeLogging(IApplicationPathHelper pathHelper)
    {
        // With daily rolling, Serilog inserts the period stamp before the extension of
        // "file-.log", giving one file per day.
        var logFile = Path.Combine(pathHelper.GetFolder(ApplicationFolder.Logs), "UninstallerUI", "file-.log");
        const string template = "{Timestamp:yyyy-MM-dd HH:mm:ss.ffffff} [{ProcessId}] [{Level}] [{SourceContext}] {Indent:l}{Message:lj}{NewLine}{Exception}";

        var directory = Path.GetDirectoryName(logFile);
        // The UninstallerUI subfolder is created before the file sink opens its first file.
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }

        // Replaces the console-only bootstrap logger set in Program. Files roll daily or at
        // 104,857,600 bytes (100 × 1024 × 1024), at most 7 are kept, and shared: true lets several
        // processes write to the same file.
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo
            .Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}", formatProvider: CultureInfo.InvariantCulture)
            .WriteTo
            .File(
                logFile,
                restrictedToMinimumLevel: LogEventLevel.Debug,
                outputTemplate: template,
                formatProvider: CultureInfo.InvariantCulture,
                fileSizeLimitBytes: 104_857_600,
                shared: true,
                rollingInterval: Serilog.RollingInterval.Day,
                rollOnFileSizeLimit: true,
                retainedFileCountLimit: 7
            )
            .CreateLogger();
    }
}
