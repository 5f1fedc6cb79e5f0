/*
 * The reply expected for ReadInstalledVersionsReport, holding an error or the installed reports.
 * Reports starts as an empty array, so the error constructor leaves it empty, not null.
 */
using ObleZo.Utilities.Model;

namespace ObleZo.HLS.Actors.Messages.Launcher
{
    public class InstalledVersionsReport
    {
        public Exception Error;
        public InstalledReport[] Reports = { };

        public InstalledVersionsReport(Exception exception)
        {
            Error = exception;
        }

        public InstalledVersionsReport(InstalledReport[] appliedReports)
        {
            Reports = appliedReports;
        }
    }
}
