namespace Quanero.Sharable.Common.DataModal.Configurations.Logger;

/// <summary>
/// "PerformanceLog" section: whether timings are logged.
/// </summary>
public class PerformanceLogOptions
{
    public bool IsEnabled { get; set; }
}
