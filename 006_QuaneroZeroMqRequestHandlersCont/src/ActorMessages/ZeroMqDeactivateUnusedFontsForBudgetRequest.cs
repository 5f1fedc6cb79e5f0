/*
 * Request body read with Newtonsoft.Json. The "mode" value is parsed from an enum name into the
 * nullable ModeOrNull, and Mode falls back to OperatingMode.Unknown when it is absent.
 */
using Quanero.FontBudgetManagement.Contracts.Enums;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed class ZeroMqDeactivateUnusedFontsForBudgetRequest
{
    [Newtonsoft.Json.JsonProperty("mode")]
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public OperatingMode? ModeOrNull { get; set; }

    [Newtonsoft.Json.JsonIgnore]
    public OperatingMode Mode => ModeOrNull ?? OperatingMode.Unknown;
}
