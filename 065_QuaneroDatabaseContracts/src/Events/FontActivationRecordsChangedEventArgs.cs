/*
 * Event data listing the font activation records that were modified and those that were deleted.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Events;

public sealed class FontActivationRecordsChangedEventArgs : EventArgs
{
    /// <summary>
    /// Both lists default to empty arrays, so a raiser can set only one of them and handlers can
    /// still enumerate both, unless a raiser sets one to null.
    /// </summary>
    public IReadOnlyList<FontActivationRecord> Modified { get; init; } = Array.Empty<FontActivationRecord>();
    public IReadOnlyList<FontActivationRecord> Deleted { get; init; } = Array.Empty<FontActivationRecord>();
}
