/*
 * Sends a JSON event to either of two endpoints, reporting success.
 */
using System.Threading.Tasks;

namespace Quanero.AnalyticsHttpClient.Interface;

public interface IAnalyticsClient
{
    Task<bool> SendEventAsync(string content);
    Task<bool> SendAdobeEventAsync(string content);
}
