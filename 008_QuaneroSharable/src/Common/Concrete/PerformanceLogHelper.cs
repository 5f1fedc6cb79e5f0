using Quanero.Sharable.Commmon.Interface;
using Serilog;

namespace Quanero.Sharable.Common.Concrete
{
    /// <summary>
    /// Writes the performance lines ("{milestone}>{time}[>{result}]") to the program's log, marked
    /// so they can be picked out of it.
    /// </summary>
    public class PerformanceLogHelper : IPerformanceLogHelper
    {
        private readonly ILogger logger;

        public PerformanceLogHelper(ILogger logger)
        {
            this.logger = logger.ForContext("SourceContext", "Performance");
        }

        public void LogMessage(string message)
        {
            logger.Information("[Performance] {PerformanceMessage}", message);
        }
    }
}
