namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;

/// <summary>
/// Sent by the main controller to start the installed-fonts module; requests sent before it wait.
/// </summary>
public class RequestInitialiseInstalledFontsInfoModule
{
}
