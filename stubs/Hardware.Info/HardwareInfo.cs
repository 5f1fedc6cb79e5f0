// Replaces the unserved package Hardware.Info: HardwareInfo.RefreshMemoryStatus() and
// MemoryStatus (TotalPhysical, AvailablePhysical), read from /proc/meminfo.
namespace Hardware.Info;

public class MemoryStatus
{
    /// <summary>Total physical memory in bytes.</summary>
    public ulong TotalPhysical { get; set; }

    /// <summary>Physical memory available to new work, in bytes.</summary>
    public ulong AvailablePhysical { get; set; }
}

public class HardwareInfo
{
    private const string MemInfoPath = "/proc/meminfo";

    public MemoryStatus MemoryStatus { get; private set; } = new();

    /// <summary>
    /// Reads MemTotal and MemAvailable (kB) from /proc/meminfo. Throws when the file or the
    /// MemTotal line is missing, so callers can fall back.
    /// </summary>
    public void RefreshMemoryStatus()
    {
        ulong? total = null;
        ulong? available = null;
        ulong free = 0, buffers = 0, cached = 0;

        foreach (string line in File.ReadLines(MemInfoPath))
        {
            int colon = line.IndexOf(':');
            if (colon <= 0)
            {
                continue;
            }

            string key = line[..colon];
            string[] parts = line[(colon + 1)..].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || !ulong.TryParse(parts[0], out ulong value))
            {
                continue;
            }

            ulong bytes = parts.Length > 1 && parts[1] == "kB" ? value * 1024 : value;
            switch (key)
            {
                case "MemTotal": total = bytes; break;
                case "MemAvailable": available = bytes; break;
                case "MemFree": free = bytes; break;
                case "Buffers": buffers = bytes; break;
                case "Cached": cached = bytes; break;
            }
        }

        if (total is null)
        {
            throw new InvalidOperationException($"MemTotal not found in {MemInfoPath}");
        }

        // Kernels older than 3.14 have no MemAvailable line: free + buffers + page cache instead.
        MemoryStatus = new MemoryStatus
        {
            TotalPhysical = total.Value,
            AvailablePhysical = available ?? free + buffers + cached
        };
    }
}
