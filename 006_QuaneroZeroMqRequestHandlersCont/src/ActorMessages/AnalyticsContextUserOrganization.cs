/*
 * Immutable record describing a user's company: its name, country and industry strings, plus trial
 * and test flags.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record AnalyticsContextUserOrganization
{
    public required string CompanyName { get; init; }
    public required bool IsTrialCompany{ get; init; }
    /// <summary>
    /// This is the one optional member; left unset, it stays null, unlike the required trial flag.
    /// </summary>
    public bool? IsTestCompany { get; init; }
    public required string CompanyCountry { get; init; }
    public required string CompanyIndustry { get; init; }
}
