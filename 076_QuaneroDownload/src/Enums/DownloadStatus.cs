/*
 * Outcomes a download can report: success or a specific failure kind.
 */
namespace Quanero.Download.Enums;

public enum DownloadStatus
{
    Success,
    Failed,
    InvalidChecksum,
    Cancelled,
    InvalidDestinationPath,
    InvalidUrl
}
