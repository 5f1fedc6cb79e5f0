/*
 * JSON shape of a notification: four nullable strings mapped to lowercase keys through Newtonsoft
 * JsonProperty attributes.
 */
using Newtonsoft.Json;

namespace Quanero.NotificationService.Contracts.Models;

public sealed class NotificationPayload
{
    [JsonProperty("id")]
    public string? Id { get; set; }

    [JsonProperty("type")]
    public string? Type { get; set; }

    [JsonProperty("data")]
    public string? Data { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }
}
