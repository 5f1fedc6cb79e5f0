/*
 * Startup chores: removing older logs per log configuration and filtering command-line arguments.
 */
using Quanero.Sharable.Common.DataModal.Configurations.Logger;
using Quanero.Sharable.Common.Interface;

namespace Quanero.FontIO
{
    public interface IStartupHelper
    {
        void DeleteOlderLogs(LogConfigOptions logConfigOptions);
        IList<string> GetFilteredCommandLineArgs(string[] args);
    }
}
