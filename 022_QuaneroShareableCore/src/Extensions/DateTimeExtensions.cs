/*
 * Converts a DateTime to milliseconds since the Unix epoch.
 */
using System;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.Shareable.Core.Extensions;

public static class DateTimeExtensions
{
    public static long ToUnixMilliseconds(this DateTime value)
    {
        // Local values are converted to UTC first; Unspecified values are relabelled as UTC with
        // the clock value unchanged.
        var utc = value.Kind switch
        {
            DateTimeKind.Utc => value,
            DateTimeKind.Local => value.ToUniversalTime(),
            _ => DateTime.SpecifyKind(value, DateTimeKind.Utc)
        };

        return new DateTimeOffset(utc).ToUnixTimeMilliseconds();
    }
}
