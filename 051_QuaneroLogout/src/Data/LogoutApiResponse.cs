/*
 * Holds the logout endpoint's JSON reply, where the "success" field maps onto Success.
 */
using Newtonsoft.Json;

namespace Quanero.Logout.Data
{
    public class LogoutApiResponse
    {
        [JsonProperty("success")]
        public bool Success { get; }

        public LogoutApiResponse(bool success)
        {
            Success = success;
        }
    }
}
