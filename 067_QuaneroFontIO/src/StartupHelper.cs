/*
 * Startup chores run before the host starts. DeleteOlderLogs removes date-stamped core-library log
 * files older than a configured number of days, and GetFilteredCommandLineArgs reduces the command
 * line to the "--" switches the mode check reads. All file access goes through IFileSystem, so the
 * logic works against any implementation of that abstraction.
 */
using Quanero.FontIO.Interface;
using Quanero.Sharable.Common.DataModal.Configurations.Logger;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;

namespace Quanero.FontIO
{
    public class StartupHelper : IStartupHelper
    {
        private readonly IFileSystem fileSystem;
        private readonly ILogger logger;
        private readonly IFontIOPathHelper fontIOPathHelper;

        public StartupHelper(IFileSystem fileSystem, IFontIOPathHelper fontIOPathHelper, ILogger logger)
        {
            this.fileSystem = fileSystem;
            this.logger = logger;
            this.fontIOPathHelper = fontIOPathHelper;
        }

        public void DeleteOlderLogs(LogConfigOptions logConfigOptions)
        {
            try
            {
                var numberOfDaysTokeepInLog = logConfigOptions.DaysToKeepFontIoCoreLibLogs;
                // Only "*.log" files directly in the core-library log directory are considered;
                // subfolders are not searched. A missing directory throws, and the catch below
                // logs it without deleting anything.
                var logFiles = fileSystem.Directory.GetFiles(fontIOPathHelper.FontIOCoreLibLogPath, "*.log");
                var now = DateTime.Now;

                foreach (var file in logFiles)
                {
                    var logFileName = fileSystem.Path.GetFileNameWithoutExtension(file);
                    // The date is taken from the part of the name before the first underscore, so
                    // a name like <yyyyMMdd>_x gives its leading eight digits. A name with no
                    // underscore is parsed whole.
                    var dateString = logFileName.Split('_')[0];

                    if (!DateTime.TryParseExact(dateString, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime fileDate))
                        logger.Warning("Filename {FileName} does not match expected date format.", logFileName);
                    else
                        if ((now - fileDate).Days > numberOfDaysTokeepInLog)
                    {
                        fileSystem.File.Delete(file);
                        logger.Information("Deleted file: {FileName}", logFileName);
                    }


                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole pass, so files after the failing one stay in place
                // until the next start.
                logger.Error(ex, "Failed to delete FontIOCoreLib logs");
            }
        }

        public IList<string> GetFilteredCommandLineArgs(string[] args)
        {
            // Arguments keep their case and order, so the mode check still meets the first switch
            // first.
            return args.Where(arg => arg.StartsWith("--")).ToList();
        }
    }
}
