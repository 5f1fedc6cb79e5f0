/*
 * Per-user source progress: UTC start time set at creation, page, message count, failure flag.
 */
namespace Quanero.FontStorage.Contracts.Models;

public class FontStorageSourceState
{
    public required string UserId { get; init; }
    public DateTimeOffset StartTime { get; init; } = DateTimeOffset.UtcNow;
    public int Page { get; set; }
    public int MsgCount { get; set; }
    public bool SourceFailed { get; set; }
}
