namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo;

/// <summary>
/// Pauses the local font scans (while a sync runs); requests are queued until ResumeProcessing.
/// </summary>
public class HoldProcessing
{
}

public class ResumeProcessing
{
}
