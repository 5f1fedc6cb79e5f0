namespace Quanero.Sharable.Commmon.Interface
{
    /// <summary>
    /// Contract for writing performance measurements as plain text messages.
    /// </summary>
    public interface IPerformanceLogHelper
    {
       void LogMessage(string message);
    }
}
