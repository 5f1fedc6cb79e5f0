using System.Diagnostics;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// Opens a URL in the user's default browser through the shell (open on macOS, the URL
    /// handler on other systems); a failure to start it is reported as false.
    /// </summary>
    public class SystemProcess : ISystemProcess
    {
        public bool OpenBrowser(string url)
        {
            try
            {
                using var process = Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
