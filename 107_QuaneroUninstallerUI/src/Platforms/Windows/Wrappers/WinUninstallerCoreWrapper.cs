/*
 * Wraps exports of a native core library in managed static methods that report failure as false or
 * an empty string instead of throwing. Each public method first checks OperatingSystem.IsWindows,
 * then logs, calls one P/Invoke export and maps a non-zero int result to true. Exports that return
 * strings hand back a native UTF-16 pointer. The wrapper copies it with Marshal.PtrToStringUni and
 * releases it with the matching Free export before it checks the managed string. Exceptions are
 * logged and turned into the failure value, including the DllNotFoundException or
 * EntryPointNotFoundException raised when the library or an export cannot be loaded.
 */
using System;
using Serilog;

namespace Quanero.UninstallerUI.Platforms.Windows.Wrappers
{
    /// <summary>
    /// Win Uninstaller Core wrapper for calling WinUninstallerCore.dll functions
    /// </summary>
    public static class WinUninstallerCoreWrapper
    {
        /// <summary>
        /// Registers the application for restart.
        /// </summary>
        /// <param name="commandLine">The command line to restart the application with</param>
        /// <param name="flags">Restart flags</param>
        /// <returns>True if registration was successful, false otherwise</returns>
        public static bool RegisterApplicationRestart(string? commandLine = null, uint flags = 0)
        {
            try
            {
                // The platform check comes before any P/Invoke, so on other systems the native
                // library is never loaded and the method returns false without throwing.
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("RegisterApplicationRestart is only supported on Windows");
                    return false;
                }

                // With the defaults, commandLine is null and flags is 0; a null string is
                // marshalled as a null pointer to the export.
                Log.Information("Registering application restart with command line: {CommandLine}, flags: {Flags}", commandLine, flags);
                
                // Zero from the export means failure and any other value means success, so a
                // native return of 1 or -1 both give true.
                var result = RegisterApplicationRestartNative(commandLine, flags) != 0;
                
                if (result)
                {
                    Log.Information("Application restart registration successful");
                }
                else
                {
                    Log.Warning("Application restart registration failed");
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error registering application restart");
                // A failure to load or call the export looks to callers the same as a native
                // failure, since both give false.
                return false;
            }
        }

        /// <summary>
        /// Uninstalls a Windows Store app using its package full name.
        /// </summary>
        /// <param name="packageFullName">The package full name of the app to uninstall</param>
        /// <returns>True if uninstallation was successful, false otherwise</returns>
        public static bool UninstallWindowsStoreApp(string packageFullName)
        {
            // The start entry is written before the try. On a non-Windows early return it
            // therefore has no matching processed or failed entry.
            Log.Information("Workflow {WorkflowName} starts at {Timestamp}", "Uninstaller UI Windows Store app removal", DateTime.UtcNow);
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("UninstallWindowsStoreApp is only supported on Windows");
                    return false;
                }

                Log.Information("Attempting to uninstall Windows Store app: {PackageFullName}", packageFullName);
                
                // packageFullName goes to the export as a UTF-16 string without any managed-side
                // format check; matching it to an installed package happens natively.
                var result = UninstallWindowsStoreAppNative(packageFullName) != 0;
                
                if (result)
                {
                    Log.Information("Windows Store app uninstallation successful");
                }
                else
                {
                    Log.Warning("Windows Store app uninstallation failed");
                }

                // Written for both native success and native failure; only an exception produces
                // the failed entry instead.
                Log.Information("Workflow {WorkflowName} processed at {Timestamp}", "Uninstaller UI Windows Store app removal", DateTime.UtcNow);
                return result;
            }
            catch (Exception ex)
            {
                // ex.Message is logged as its own structured property as well as through the
                // attached exception.
                Log.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error uninstalling Windows Store app -  {Reason}",
                    "Uninstaller UI Windows Store app removal",
                    DateTime.UtcNow,
                    ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Installs an app installer package from the specified URL.
        /// </summary>
        /// <param name="packageUrl">The URL of the app installer package</param>
        /// <returns>True if installation was successful, false otherwise</returns>
        public static bool InstallAppInstallerPackage(string packageUrl)
        {
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("InstallAppInstallerPackage is only supported on Windows");
                    return false;
                }

                Log.Information("Installing app installer package from: {PackageUrl}", packageUrl);
                
                // packageUrl is passed through unchanged; any download and install is done by the
                // export, and this method only maps its int result to a bool.
                var result = InstallAppInstallerPackageNative(packageUrl) != 0;
                
                if (result)
                {
                    Log.Information("App installer package installation successful");
                }
                else
                {
                    Log.Warning("App installer package installation failed");
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error installing app installer package");
                return false;
            }
        }

        // DLL Import declarations
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int RegisterApplicationRestartNative([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string? pwzCommandline, uint dwFlags);

        /// <summary>
        /// Every import uses the Unicode character set, so string parameters cross as UTF-16
        /// pointers. Without an EntryPoint, the export name must equal the C# method name, e.g.
        /// UninstallWindowsStoreAppNative.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int UninstallWindowsStoreAppNative([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string packageFullName);

        /// <summary>
        /// EntryPoint binds this differently named method to the export InstallAppInstallerPackage,
        /// because the public wrapper already uses that name with the same string parameter list.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", EntryPoint = "InstallAppInstallerPackage", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int InstallAppInstallerPackageNative([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string packageUrl);

        /// <summary>
        /// The bool return uses default marshalling as a 4-byte Win32 BOOL. The out pointer refers
        /// to native memory that must go back through FreePackageName after copying.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool GetCurrentPackageFullNameEx(out nint packageFullName);

        /// <summary>
        /// Takes the pointer produced by GetCurrentPackageFullNameEx; it must be called only after
        /// the string has been copied out.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void FreePackageName(nint packageFullName);
        
        /// <summary>
        /// Returns an int flag rather than a bool, mapped below with the same non-zero rule as the
        /// other int exports.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int IsWindowsStoreAppNative();

        /// <summary>
        /// Like the full-name export, it returns a success flag and an out pointer, which is
        /// released with FreePackageFamilyName.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool GetPackageFamilyNameEx(out nint packageFamilyName);

        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void FreePackageFamilyName(nint packageFamilyName);

        /// <summary>
        /// appName is marshalled as a UTF-16 string; the int result follows the zero-is-failure
        /// rule.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int UninstallTraditionalAppNative([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string appName);

        /// <summary>
        /// This import overloads the public parameterless GetAppVersion, and the out parameter
        /// tells them apart. The call with an out argument in that method binds here.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool GetAppVersion(out nint version);

        /// <summary>
        /// Releases the version string pointer once GetAppVersion has copied it into managed
        /// memory.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void FreeAppVersion(nint version);

        /// <summary>
        /// Takes no arguments and returns an int; TestDllFunction treats any non-zero value as a
        /// working library.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("WinUninstallerCore.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int TestFunction();

        /// <summary>
        /// Gets the current package full name using DLL export.
        /// </summary>
        /// <returns>Package full name or empty string if not found</returns>
        public static string GetCurrentPackageFullName()
        {
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("Not running on Windows, returning empty");
                    return string.Empty;
                }

                Log.Information("Calling GetCurrentPackageFullNameEx...");
                // The raw pointer is logged so that a true result with a zero pointer can be told
                // apart from a real string.
                var result = GetCurrentPackageFullNameEx(out var packageFullNamePtr);
                Log.Information("GetCurrentPackageFullNameEx result: {Success}, ptr: {Ptr}", result, packageFullNamePtr);
                
                // Both the success flag and a non-zero pointer are required; a true result with a
                // zero pointer falls through to the warning and an empty result.
                if (result && packageFullNamePtr != IntPtr.Zero)
                {
                    // The string is copied into managed memory before FreePackageName releases the
                    // native buffer; in the other order the copy would read freed memory.
                    var packageFullName = System.Runtime.InteropServices.Marshal.PtrToStringUni(packageFullNamePtr) ?? string.Empty;
                    Log.Information("Package name from DLL: '{PackageName}'", packageFullName);
                    // Freed before the emptiness check, so a buffer holding an empty string is
                    // still released.
                    FreePackageName(packageFullNamePtr);
                    
                    if (!string.IsNullOrEmpty(packageFullName))
                    {
                        Log.Information("Found package name: {PackageName}", packageFullName);
                        return packageFullName;
                    }
                }

                // Reached when the export returns false, when the pointer is zero, or when the
                // copied name is empty; all three give string.Empty.
                Log.Warning("Could not determine package name - GetCurrentPackageFullNameEx failed or returned empty");
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error getting current package full name");
                return string.Empty;
            }
        }

        /// <summary>
        /// Checks if running as a Windows Store application.
        /// </summary>
        /// <returns>True if running as a Windows Store app, false otherwise</returns>
        public static bool IsWindowsStoreApp()
        {
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("Not running on Windows, returning false");
                    return false;
                }

                Log.Information("Calling IsWindowsStoreAppNative...");
                var result = IsWindowsStoreAppNative();
                // Any non-zero value means a Store app, so both 1 and 2 give true, and only 0
                // gives false.
                var isStoreApp = result != 0;
                Log.Information("IsWindowsStoreAppNative result: {Result}, isStoreApp: {IsStoreApp}", result, isStoreApp);
                return isStoreApp;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error checking if running as Windows Store app");
                // An exception, such as a failure to load the library, gives false and so reads as
                // not running as a Store app.
                return false;
            }
        }

        /// <summary>
        /// Gets the package family name using DLL export.
        /// </summary>
        /// <returns>Package family name or empty string if not found</returns>
        public static string GetPackageFamilyName()
        {
            try
            {
                // Returns empty without a warning on other systems, unlike the methods above.
                if (!OperatingSystem.IsWindows())
                {
                    return string.Empty;
                }

                // Only the success flag gates the copy. PtrToStringUni returns null for a zero
                // pointer, and the ?? below turns that into an empty string.
                if (GetPackageFamilyNameEx(out var packageFamilyNamePtr))
                {
                    var packageFamilyName = System.Runtime.InteropServices.Marshal.PtrToStringUni(packageFamilyNamePtr) ?? string.Empty;
                    // Released after the copy and before the emptiness check, for the same reason
                    // as in GetCurrentPackageFullName.
                    FreePackageFamilyName(packageFamilyNamePtr);
                    
                    if (!string.IsNullOrEmpty(packageFamilyName))
                    {
                        Log.Information("Found package family name: {FamilyName}", packageFamilyName);
                        return packageFamilyName;
                    }
                }

                Log.Warning("Could not determine package family name");
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error getting package family name");
                return string.Empty;
            }
        }

        /// <summary>
        /// Uninstalls a traditional Windows application.
        /// </summary>
        /// <param name="appName">Name of the traditional Windows application to uninstall</param>
        /// <returns>true if uninstallation was successful; otherwise, false</returns>
        public static bool UninstallTraditionalApp(string appName)
        {
            // As in the Store app removal, the start entry precedes the platform check, so
            // non-Windows runs log only the start.
            Log.Information("Workflow {WorkflowName} starts at {Timestamp}", "Uninstaller UI traditional app removal", DateTime.UtcNow);
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("UninstallTraditionalApp is only supported on Windows");
                    return false;
                }

                Log.Information("Attempting to uninstall traditional app: {AppName}", appName);
                
                // The export resolves appName to an installed app; this method only maps its int
                // result, non-zero meaning success.
                var result = UninstallTraditionalAppNative(appName) != 0;
                
                if (result)
                {
                    Log.Information("Traditional app uninstallation successful");
                }
                else
                {
                    Log.Warning("Traditional app uninstallation failed");
                }

                Log.Information("Workflow {WorkflowName} processed at {Timestamp}", "Uninstaller UI traditional app removal", DateTime.UtcNow);
                return result;
            }
            catch (Exception ex)
            {
                // Exceptions give false after a failed entry that carries ex.Message as its Reason
                // property.
                Log.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error uninstalling traditional app - {Reason}", 
                    "Uninstaller UI traditional app removal", DateTime.UtcNow, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the current application version using DLL export.
        /// </summary>
        /// <returns>Application version or empty string if not found.</returns>
        public static string GetAppVersion()
        {
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    // On other systems the result is empty with nothing logged.
                    return string.Empty;
                }

                // Binds to the private extern overload with the out parameter, not recursively to
                // this parameterless method.
                if (GetAppVersion(out var versionPtr))
                {
                    // Copied before FreeAppVersion runs, so the managed string does not depend on
                    // the native buffer.
                    var version = System.Runtime.InteropServices.Marshal.PtrToStringUni(versionPtr) ?? string.Empty;
                    FreeAppVersion(versionPtr);
                    
                    if (!string.IsNullOrEmpty(version))
                    {
                        Log.Information("Found app version: {Version}", version);
                        return version;
                    }
                }

                // Covers a false export result and an empty version string; callers cannot tell
                // these cases apart from the return value.
                Log.Warning("Could not determine app version");
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error getting app version");
                return string.Empty;
            }
        }

        /// <summary>
        /// Test function to verify DLL is providing expected response.
        /// </summary>
        /// <returns>True if test function returns a non-zero value, false otherwise</returns>
        public static bool TestDllFunction()
        {
            try
            {
                if (!OperatingSystem.IsWindows())
                {
                    Log.Warning("TestDllFunction is only supported on Windows");
                    return false;
                }

                Log.Information("Testing DLL function call...");
                // Only the bool form of the result is logged, so the raw int the export returned
                // is not recorded.
                var result = TestFunction();
                var isSuccess = result != 0;
                
                Log.Information("Test function result: {Result}", isSuccess);
                return isSuccess;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error testing DLL function");
                // A missing library or export throws on this call and ends here as false, which is
                // what makes the method usable as a load check.
                return false;
            }
        }
    }
}
