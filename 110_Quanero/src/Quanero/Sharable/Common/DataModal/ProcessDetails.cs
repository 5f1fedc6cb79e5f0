namespace Quanero.Sharable.Common.DataModal;

/// <summary>
/// Identity of a running process: its id, name and executable path.
/// </summary>
public class ProcessDetails
{
    public int ProcessId { get; set; }
    public string ProcessName { get; set; }
    public string ExecutablePath { get; set; }
}
