/*
 * Reply wrapping an UpsertInstalledFontsResult, plus an optional Exception.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

public class UpsertInstalledFontsResponse(UpsertInstalledFontsResult result) : IDbResponseMessage
{
    /// <summary>
    /// Failure path builds a result with three zero counts, an empty string list and three empty
    /// FontActivationRecord lists, so Result is never null; check Exception to tell failure from an
    /// empty upsert.
    /// </summary>
    public UpsertInstalledFontsResponse(Exception exception)
        : this(new UpsertInstalledFontsResult(
            0,
            0,
            0,
            new List<string>(),
            new List<FontActivationRecord>(),
            new List<FontActivationRecord>(),
            new List<FontActivationRecord>()))
    {
        Exception = exception;
    }

    public DbId DbId { get; } = DbId.UnifiedDb;
    public UpsertInstalledFontsResult Result { get; } = result;
    public Exception? Exception { get; }
}
