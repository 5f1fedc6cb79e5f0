namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Names of the request workflows, as they appear in the workflow log lines.
/// </summary>
public static class WorkflowNames
{
    public const string DirectActivateFonts = "DirectActivateFonts";
}
