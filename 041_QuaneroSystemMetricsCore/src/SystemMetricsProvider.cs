/*
 * Collects the CPU core count and physical RAM sizes, and keeps the first reliable result for
 * every later call. GetSystemMetrics reads the volatile cache without locking. On a miss, it takes
 * the lock, checks again, and calls CollectMetrics. If Hardware.Info throws, the GC's memory limit
 * is used instead, and that result is returned but not cached.
 */
using System.Runtime;
using Hardware.Info;
using Microsoft.Extensions.Logging;
using Quanero.SystemMetrics.Contracts;

namespace Quanero.SystemMetrics.Core;

/// <summary>
/// Collects host hardware utilization metrics (RAM, CPU) using the Hardware.Info library.
/// </summary>
public class SystemMetricsProvider(ILogger<SystemMetricsProvider> logger) : ISystemMetricsProvider
{
    private ILogger<SystemMetricsProvider> _logger = logger;
    private volatile SystemMetricsData? _cachedMetrics;
    private readonly Lock _cacheLock = new();

    /// <inheritdoc/>
    public SystemMetricsData GetSystemMetrics()
    {
        // Fast path: return cached data immediately (zero blocking)
        var cached = _cachedMetrics;
        if (cached is not null)
        {
            return cached;
        }

        // Slow path: first call, initialize synchronously
        using (_cacheLock.EnterScope())
        {
            // Checking again under the lock means a thread that waited while another filled the
            // cache returns that value instead of collecting again.
            cached = _cachedMetrics;
            if (cached is not null)
            {
                return cached;
            }

            var (metrics, isReliable) = CollectMetrics();

            // Fallback results are not stored, so a later call tries Hardware.Info again.
            if (isReliable)
            {
                _cachedMetrics = metrics;
            }

            return metrics;
        }
    }

    private (SystemMetricsData Metrics, bool IsReliable) CollectMetrics()
    {
        int cpuCores = Environment.ProcessorCount;
        double totalRamGb, availableRamGb;
        bool isReliable;

        try
        {
            var hardwareInfo = new HardwareInfo();

            // RAM via Hardware.Info (most precise)
            hardwareInfo.RefreshMemoryStatus();
            // Converts bytes to GiB, for example 17179869184 / 1073741824 = 16.0.
            totalRamGb = hardwareInfo.MemoryStatus.TotalPhysical / (1024.0 * 1024.0 * 1024.0);
            availableRamGb = hardwareInfo.MemoryStatus.AvailablePhysical / (1024.0 * 1024.0 * 1024.0);
            isReliable = true;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error getting system metrics");
            var gcInfo = GC.GetGCMemoryInfo();
            totalRamGb = gcInfo.TotalAvailableMemoryBytes / (1024.0 * 1024.0 * 1024.0);
            // Available RAM is set to half of the GC-reported total, for example 8.0 when the
            // total is 16.0.
            availableRamGb = totalRamGb * 0.5;
            isReliable = false;
        }

        var metrics = new SystemMetricsData
        {
            CpuCoreCount = cpuCores,
            TotalRamGb = Math.Round(totalRamGb, 2),
            AvailableRamGb = Math.Round(availableRamGb, 2)
        };

        return (metrics, isReliable);
    }
}
