/*
 * Result record for a font sync status query, carrying a success flag, optional error text, the
 * font items and optional paging data.
 */
using System;
using System.Collections.Generic;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record FontsSyncStatusResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }

    public required IList<FontSyncStatusItem> Fonts { get; init; }
    public PaginationInfo? Pagination { get; init; }

    /// <summary>
    /// Builds a failed result with an empty font array so Fonts is not null, while Pagination stays
    /// null.
    /// </summary>
    public static FontsSyncStatusResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage,
        Fonts = Array.Empty<FontSyncStatusItem>()
    };
}
