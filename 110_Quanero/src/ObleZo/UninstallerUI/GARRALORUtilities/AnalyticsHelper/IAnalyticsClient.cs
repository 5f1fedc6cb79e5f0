/*
 * Declares an asynchronous client that sends string event content, with each send yielding a
 * boolean result.
 */
using System.Threading.Tasks;

namespace ObleZo.UninstallerUI.GARRALORUtilities.AnalyticsHelper
{
    public interface IAnalyticsClient
    {
        Task<bool> SendEventAsync(string content);

        Task<bool> SendAdobeEventAsync(string content);
    }
}
