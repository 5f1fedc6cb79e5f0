/*
 * Shares one fixed ten-second TimeSpan for external process operations.
 */
namespace Quanero.Shareable.Contracts.Messages.ExternalProcess
{
    public static class ExternalProcessTimeouts
    {
        public static readonly TimeSpan ProcessOperation = TimeSpan.FromSeconds(10);
    }
}
