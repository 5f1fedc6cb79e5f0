namespace Quanero.Shareable.Contracts.Messages.ExternalProcess
{
    /// <summary>
    /// Request to stop a running process
    /// </summary>
    /// <param name="ServiceId">The unique service ID of the process to stop</param>
    /// <param name="Graceful">If true, attempts graceful shutdown; if false, kills immediately</param>
    public record StopProcess(string ServiceId, bool Graceful = true);
}
