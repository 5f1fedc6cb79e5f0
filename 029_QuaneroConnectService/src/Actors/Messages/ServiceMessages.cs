/*
 * Request and reply records for initializing the main and login controllers; each reply carries a
 * success flag and optional error text.
 */
using Akka.Actor;

namespace Quanero.ConnectService.Actors.Messages;

public static class ServiceMessages
{
    public sealed record InitMainController();
    public sealed record InitMainControllerResponse(bool Success, string? ErrorMessage = null);
    
    public sealed record InitLoginController();
    public sealed record InitLoginControllerResponse(bool Success, string? ErrorMessage = null);
}
