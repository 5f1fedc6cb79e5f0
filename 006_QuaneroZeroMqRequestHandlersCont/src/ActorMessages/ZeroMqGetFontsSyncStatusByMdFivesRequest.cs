/*
 * Asks for the sync status of the fonts listed in MdFives, a list that must be set at
 * construction.
 */
using System.Collections.Generic;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record ZeroMqGetFontsSyncStatusByMdFivesRequest
{
    public required IReadOnlyList<string> MdFives { get; init; }
}
