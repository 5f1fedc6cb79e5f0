namespace Quanero.Sharable.Commmon.Interface
{
    /// <summary>
    /// Contract for writing performance measurements as plain text messages.
    /// </summary>
    public interface IPerformanceLogHelper
    {
       void LogMessage(string message);

       /// <summary>
       /// One installer milestone as "{milestone}>{local time}", the form the other performance
       /// lines use.
       /// </summary>
       void LogInfoForInstallerPerformance(System.Threading.CancellationToken token, string milestone) =>
           LogMessage($"{milestone}>{System.DateTime.Now}");
    }
}
