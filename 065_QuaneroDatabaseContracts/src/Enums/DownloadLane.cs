/*
 * Download lanes for fonts; Bulk is zero and so the default value.
 */
namespace Quanero.Database.Contracts.Enums;

public enum DownloadLane
{
    Bulk,
    Interactive,
    Critical,
    Foreground,
}
