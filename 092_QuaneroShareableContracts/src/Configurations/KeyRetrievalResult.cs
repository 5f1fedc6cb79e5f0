/*
 * Pairs the returned key text with a result-type value; both must be set at creation.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Configurations;

public class KeyRetrievalResult
{
    public required string Key { get; init; }

    public required KeyRetrievalResultType ResultType { get; init; }
}
