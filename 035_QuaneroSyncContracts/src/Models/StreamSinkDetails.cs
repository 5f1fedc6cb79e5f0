/*
 * Mutable font counters for a stream run; Empty creates a fresh zeroed instance on each access.
 */
namespace Quanero.Sync.Contracts.Models;

public class StreamSinkDetails
{
    public int ProcessedFontsCount { get; set; }

    public int ActivatedFontsCount { get; set; }

    public int DeactivatedFontsCount { get; set; }

    public static StreamSinkDetails Empty => new()
    {
    };
}
