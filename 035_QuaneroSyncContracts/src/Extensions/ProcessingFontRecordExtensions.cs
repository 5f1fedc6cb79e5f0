/*
 * Extension methods for a processing font record: one marks it completed with a UTC time, and the
 * other formats its fields and elapsed time as one log line.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.Sync.Contracts.Extensions;

public static class ProcessingFontRecordExtensions
{
    /// <summary>
    /// Sets Completed and stamps UtcNow, and ToLogString later measures elapsed time against that
    /// stamp.
    /// </summary>
    public static void MarkCompleted(this Models.ProcessingFontRecord record)
    {
        record.Status = RequestStatus.Completed;
        record.CompletedAt = DateTime.UtcNow;
    }

    public static string ToLogString(this Models.ProcessingFontRecord record, DateTime? now = null)
    {
        now ??= DateTime.UtcNow;
        // An unfinished record falls back to now: a start of 10:00:00, no CompletedAt and a now of
        // 10:00:05 give a TimeTaken of 00:00:05.
        var timeTaken = (record.CompletedAt ?? now.Value) - record.BatchStartTime;
        return $"ActivationId: {record.ActivationId}, " +
               $"Action: {record.Action}, " +
               $"Error: {record.Error}, " +
               $"ErrorMessage: {record.ErrorMessage}, " +
               $"Stage: {record.Stage}, " +
               $"Status: {record.Status}, " +
               $"ActivationState: {record.FontActivationState} " +
               $"BatchId: {record.BatchId} " +
               $"TimeTaken: {timeTaken}";
    }
}
