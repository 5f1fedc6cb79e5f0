namespace Quanero.Sharable.Common.DataModal.Configurations.Logger;

/// <summary>
/// "Logger" section: how many days of FontIO core library logs are kept.
/// </summary>
public class LogConfigOptions
{
    public int DaysToKeepFontIoCoreLibLogs { get; set; } = 7;
}
