using System;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Quanero.Sharable.Common.ProcessLogger
{
    /// <summary>
    /// Writes one summary line per install pass to the program's log: what ended, who started it,
    /// how many fonts it handled, how long it took and which families it touched.
    /// </summary>
    public class InstallProcessLogger
    {
        public Task LogInstalledFonts(string processName, string triggeredBy, DateTime start, int fontCount,
            CancellationToken token, string fontFamiliesLog)
        {
            var seconds = (DateTime.Now - start).TotalSeconds;
            Log.Information("{ProcessName} by {TriggeredBy}: {FontCount} fonts in {Seconds:0.##} s{Cancelled} {FontFamilies}",
                processName, triggeredBy, fontCount, seconds, token.IsCancellationRequested ? " (cancelled)" : "", fontFamiliesLog);
            return Task.CompletedTask;
        }
    }
}
