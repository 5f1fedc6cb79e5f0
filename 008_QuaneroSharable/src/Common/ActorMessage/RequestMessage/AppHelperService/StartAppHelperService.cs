namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.AppHelperService;

/// <summary>
/// Asks the app helper process manager to launch the helper process (with retries).
/// </summary>
public class StartAppHelperService
{
}

/// <summary>
/// Told by the manager to itself when a launch, with its retries, has finished.
/// </summary>
public class ServiceLaunchCompleted
{
}
