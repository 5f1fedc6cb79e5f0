/*
 * Base request that carries a caller request id and a font file path, both required.
 */
namespace Quanero.FontManager.Contracts.Configs;

public class FontOperationRequest
{
    public required string RequestId { get; init; }
    public required string FontPath { get; init; }
}
