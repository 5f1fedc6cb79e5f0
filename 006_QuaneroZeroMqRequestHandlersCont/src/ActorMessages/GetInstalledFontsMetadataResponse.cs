/*
 * Defines a request with optional page and source values and the matching response, which carries
 * installed font metadata, paging details and a success flag.
 */
using System;
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetInstalledFontsMetadata
{
    /// <summary>
    /// All three values are nullable, so an omitted one stays null rather than defaulting to zero.
    /// </summary>
    public int? PageNo { get; init; }
    public int? PageSize { get; init; }
    public string? Source { get; init; }
}

public sealed record GetInstalledFontsMetadataResponse
{
    public required bool Success { get; init; }
    public string? ErrorMessage { get; init; }
    public required PaginationInfo PageInfo { get; init; }
    public required IList<InstalledFontsMetaData> Data { get; init; }

    /// <summary>
    /// The error result still fills PageInfo, reporting page 1 with zero size, count and pages, and
    /// sets Data to an empty array.
    /// </summary>
    public static GetInstalledFontsMetadataResponse CreateError(string errorMessage) => new()
    {
        Success = false,
        ErrorMessage = errorMessage,
        PageInfo = new PaginationInfo { Page = 1, PageSize = 0, TotalCount = 0, TotalPages = 0, HasNextPage = false, HasPreviousPage = false },
        Data = Array.Empty<InstalledFontsMetaData>()
    };
}
