namespace Quanero.Shareable.Contracts.Messages.ExternalProcess
{
    /// <summary>
    /// Request to start a registered process
    /// </summary>
    /// <param name="ServiceId">The unique service ID of the process to start</param>
    public record StartProcess(string ServiceId);
}
