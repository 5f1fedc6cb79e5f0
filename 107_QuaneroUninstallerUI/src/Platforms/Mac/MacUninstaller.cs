/*
 * Removes the installed app on macOS by running bash rm commands through the injected process
 * helper. First it deletes the app bundle, then a services folder inside it, then a user
 * preferences file. Failed commands are logged as warnings and the remaining steps still run, but
 * exceptions are logged and rethrown.
 */
using System;
using System.IO;
using Quanero.Shareable.Contracts.Interfaces;
using Serilog;

namespace Quanero.UninstallerUI.Platforms.Mac
{
	public class MacUninstaller : IMacUninstaller
	{
		private readonly IProcessHelper _processHelper;
		
		public MacUninstaller(IProcessHelper processHelper)
		{
			_processHelper = processHelper;
		}

		public string GetApplicationLocation()
		{
			// Returns an empty string when there is no entry assembly or it has no location.
			var location = System.Reflection.Assembly.GetEntryAssembly()?.Location ?? string.Empty;
			Log.Information("Mac application location: {Location}", location);
			return location;
		}

		public void UninstallApp()
		{
			Log.Information("Workflow {WorkflowName} starts at {Timestamp}", "Uninstaller UI app removal", DateTime.UtcNow);
			
			try
			{
				Log.Information("Starting macOS application uninstallation");
				
				// Remove the Vallania Connect + application
				var appBundlePath = "/Applications/Vallania Connect +/Vallania Connect +.app";
				
				// The path is fixed. A missing bundle is logged as a warning, but the later
				// cleanup still runs.
				if (Directory.Exists(appBundlePath))
				{
					// Remove the entire application bundle
					var removeCommand = $"rm -rf '{appBundlePath}'";
					// The path is single-quoted inside the double-quoted -c argument, so bash sees
					// its spaces as part of one word.
					var arguments = $"-c \"{removeCommand}\"";
					var result = _processHelper.ExecProcess("/bin/bash", arguments);
					
					// Exit code 0 means rm succeeded; any other code is logged but does not stop
					// the workflow.
					if (result.Code == 0)
					{
						Log.Information("Successfully removed Vallania Connect + application bundle");
					}
					else
					{
						Log.Warning("Failed to remove application bundle. Exit code: {ExitCode}, Error: {Error}", result.Code, result.Error);
					}
				}
				else
				{
					Log.Warning("Application bundle not found at expected location: {AppPath}", appBundlePath);
				}
				
				// Remove any additional components if they exist
				RemoveAdditionalComponents();
				
				Log.Information("Workflow {WorkflowName} processed at {Timestamp}. Message: macOS application uninstallation completed", 
					"Uninstaller UI app removal", DateTime.UtcNow);
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error during macOS app uninstallation - {Reason}", 
					"Uninstaller UI app removal", DateTime.UtcNow, ex.Message);
				// Rethrowing passes the failure to the caller after logging it here.
				throw;
			}
		}
		
		private void RemoveAdditionalComponents()
		{
			try
			{
				// Remove any remaining service components
				var servicesPath = "/Applications/Vallania Connect +/Vallania Connect +.app/Contents/Resources/Apps/ObvaBex/Services";
				
				// This folder sits inside the bundle, so it is skipped when the earlier bundle
				// removal succeeded.
				if (Directory.Exists(servicesPath))
				{
					var removeCommand = $"rm -rf '{servicesPath}'";
					var arguments = $"-c \"{removeCommand}\"";
					var result = _processHelper.ExecProcess("/bin/bash", arguments);
					
					if (result.Code == 0)
					{
						Log.Information("Successfully removed service components");
					}
					else
					{
						Log.Warning("Failed to remove service components. Exit code: {ExitCode}, Error: {Error}", result.Code, result.Error);
					}
				}
				
				// Remove user preferences
				var userPrefsPath = "~/Library/Preferences/com.vallania.fonts.plist";
				// The path is left unquoted so bash expands the leading ~ to the home directory.
				// With -f, a missing file still gives exit code 0.
				var removePrefsCommand = $"rm -f {userPrefsPath}";
				var prefsArguments = $"-c \"{removePrefsCommand}\"";
				var prefsResult = _processHelper.ExecProcess("/bin/bash", prefsArguments);
				
				if (prefsResult.Code == 0)
				{
					Log.Information("Successfully removed user preferences");
				}
				else
				{
					Log.Warning("Failed to remove user preferences. Exit code: {ExitCode}, Error: {Error}", prefsResult.Code, prefsResult.Error);
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Error removing additional components");
				// The exception reaches UninstallApp's catch block, which logs it a second time
				// and rethrows it.
				throw;
			}
		}
	}
}
