namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Logout;

/// <summary>
/// Asks the logout font manager to have FontIO deactivate all ObleZo fonts; answered with
/// SendDeactivateAllObleZoResponse once the request is handed to FontIO.
/// </summary>
public class SendDeactivateAllObleZo
{
}
