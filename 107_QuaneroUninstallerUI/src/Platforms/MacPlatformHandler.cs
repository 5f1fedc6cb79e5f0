/*
 * Logs the requested application mode on macOS and switches on it; UPDATER, UNINSTALLER and LAUNCH
 * take no further action here. Any exception is logged and rethrown as an
 * InvalidOperationException whose message names the mode and whose inner exception is the
 * original.
 */
using System;
using Quanero.UninstallerUI.Enums;
using Serilog;

namespace Quanero.UninstallerUI.Platforms
{
    /// <summary>
    /// macOS-specific platform handler.
    /// </summary>
    public class MacPlatformHandler : IPlatformHandler
    {
        /// <summary>
        /// Handles application mode for macOS.
        /// </summary>
        /// <param name="mode">Application mode</param>
        /// <param name="args">Command line arguments</param>
        public void ProcessApplicationMode(ApplicationMode mode, string[] args)
        {
            try
            {
                Log.Information("Processing macOS application mode: {Mode}", mode);
                
                switch (mode)
                {
                    case ApplicationMode.UPDATER:
                        break;
                    case ApplicationMode.UNINSTALLER:
                        break;
                    case ApplicationMode.LAUNCH:
                        break;
                    default:
                        // Reached for values outside the three named cases, such as an integer
                        // cast to ApplicationMode that matches no member.
                        Log.Warning("Application mode: {Mode}", mode);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error processing macOS application mode: {Mode}", mode);
                throw new InvalidOperationException($"Failed to process macOS application mode '{mode}'", ex);
            }
        }
    }
}
