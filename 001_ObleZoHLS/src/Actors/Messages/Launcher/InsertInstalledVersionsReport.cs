/*
 * Carries the component reports that UIWorkerActor asks the version database actor to store.
 */
using ObleZo.Utilities.Model;

namespace ObleZo.HLS.Actors.Messages.Launcher
{
    public class InsertInstalledVersionsReport
    {

        public InstalledReport[] Reports;

        public InsertInstalledVersionsReport(InstalledReport[] reports)
        {
            Reports = reports;
        }
    }
}
