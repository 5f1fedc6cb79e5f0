/*
 * Messages for batched font activation and deactivation: each batch record wraps a sequence of
 * per-font requests, and a shared response reports success or the exception that caused failure.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;

namespace Quanero.Sync.Contracts.ActorMessages
{
    public record ActivateFonts(IEnumerable<ActivateFont> FontActivationRequests);

    public class DeactivateFont
    {
        public required string FontMd5 { get; init; }
        public string? UserId { get; init; }
        public string? ActivationId { get; init; }
        public Dictionary<string, string> ActivationContext { get; init; } = ActivationContextHelper.Empty;
        public ActivationContextUpdateMode ActivationContextUpdateMode { get; init; }
        /// <summary>
        /// A new GUID string is generated for each instance unless the sender sets one, so requests
        /// get distinct correlation IDs by default.
        /// </summary>
        public string CorrelationId { get; init; } = Guid.NewGuid().ToString();
        public RequestSource Source { get; init; } = RequestSource.REST_DIRECT;
        public FontSource FontSource { get; init; } = FontSource.Shareable;
    }

    public record DeactivateFonts(IEnumerable<DeactivateFont> DeactivateFontRequests);

    public class FontActivationDeactivationResponse
    {
        public bool Success { get; init; }
        public Exception? Exception { get; init; }
    }
}
