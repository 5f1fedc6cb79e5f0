/*
 * Sends a fire-and-forget START_LOGOUT event over the ZeroMQ client with an empty JSON body and a
 * fresh correlation id, and logs whether it went out.
 */
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
namespace Quanero.ConnectUpdater.Services;
/// <summary>
/// ZMQ client for ConnectService. Sends START_LOGOUT; no response expected.
/// </summary>
public sealed class ConnectServiceLogoutService : IConnectServiceLogout
{
   private readonly IZeroMqClient _zeroMqClient;
   private readonly ILogger<ConnectServiceLogoutService> _logger;
   private const string EmptyPayload = "{}";
   public ConnectServiceLogoutService(
   IZeroMqClient zeroMqClient,
   ILogger<ConnectServiceLogoutService> logger)
   {
      _zeroMqClient = zeroMqClient;
      _logger = logger;
   }
   public Task RequestStartLogoutAsync(CancellationToken cancellationToken = default)
   {
      // When the client is not connected, the request is only logged and dropped; nothing is
      // retried and no error reaches the caller.
      if (!_zeroMqClient.IsConnected)
      {
         _logger.LogWarning("ZMQ not connected; cannot send START_LOGOUT to ConnectService");
         return Task.CompletedTask;
      }
      var sent = _zeroMqClient.SendEvent(
      "MT_BG_SERVICE",
      "START_LOGOUT",
      EmptyPayload,
      Guid.NewGuid().ToString());
      if (!sent)
      {
         _logger.LogWarning("Failed to send START_LOGOUT to ConnectService");
      }
      else
      {
         _logger.LogInformation("Sent START_LOGOUT to ConnectService");
      }
      // The returned task is already completed, and a false send result shows up only in the log.
      return Task.CompletedTask;
   }
}
