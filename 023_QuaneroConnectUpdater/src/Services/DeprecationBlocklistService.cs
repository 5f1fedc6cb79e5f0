/*
 * Decides whether a user or company id appears on a remote blocklist by downloading the document
 * at the given URL and searching it. IsUserOrCompanyBlockedAsync fetches the text and picks JSON
 * when it begins with '{' after leading whitespace, XML otherwise. It hands the text to
 * ParseJsonList or ParseXmlList, which match ids case-insensitively. Any fetch or parse error is
 * logged and reported as not blocked.
 */
using System.Net.Http;
using System.Text.Json;
using System.Xml;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.ConnectUpdater.Configuration.Options;
namespace Quanero.ConnectUpdater.Services;
/// <summary>
/// Fetches blocklist from the given URL and checks userId/companyId. Parsed as JSON when content starts with '{', otherwise as XML.
/// </summary>
public class DeprecationBlocklistService : IDeprecationBlocklistService
{
   private readonly IHttpClientFactory _httpClientFactory;
   private readonly IOptions<DownloadConfigOptions> _downloadOptions;
   private readonly ILogger<DeprecationBlocklistService> _logger;
   public DeprecationBlocklistService(
   IHttpClientFactory httpClientFactory,
   IOptions<DownloadConfigOptions> downloadOptions,
   ILogger<DeprecationBlocklistService> logger)
   {
      _httpClientFactory = httpClientFactory;
      _downloadOptions = downloadOptions;
      _logger = logger;
   }
   public async Task<bool> IsUserOrCompanyBlockedAsync(string? blocklistUrl, string? userId, string? companyId, CancellationToken cancellationToken = default)
   {
      // With no URL, or with neither id supplied, there is nothing to check, so the answer is
      // false and no request is made.
      if (string.IsNullOrWhiteSpace(blocklistUrl))
      {
         return false;
      }
      if (string.IsNullOrEmpty(userId) && string.IsNullOrEmpty(companyId))
      {
         return false;
      }
      try
      {
         using var http = _httpClientFactory.CreateClient();
         var timeoutSec = _downloadOptions.Value.HttpClientTimeOutInSec;
         // Zero or negative configured values leave HttpClient's default timeout in place.
         if (timeoutSec > 0)
         {
            http.Timeout = TimeSpan.FromSeconds(timeoutSec);
         }
         using var response = await http.GetAsync(new Uri(blocklistUrl), cancellationToken);
         // A non-success status throws HttpRequestException, which is caught below and returned as
         // false.
         response.EnsureSuccessStatusCode();
         var payload = await response.Content.ReadAsStringAsync(cancellationToken);
         if (string.IsNullOrWhiteSpace(payload))
         {
            return false;
         }
         var trimmed = payload.TrimStart();
         // Only the start is trimmed for this check; the untrimmed payload is what gets parsed.
         if (trimmed.StartsWith('{'))
         {
            return ParseJsonList(payload, userId, companyId);
         }
         return ParseXmlList(payload, userId, companyId);
      }
      catch (Exception ex)
      {
         _logger.LogError(ex, "Deprecation blocklist fetch/parse failed for {Url}", blocklistUrl);
         return false;
      }
   }
   /// <summary>
   /// Tries camelCase property names, then PascalCase, because JsonDocument lookups are
   /// case-sensitive. For example, {"UserIds":["u1"]} with userId "U1" matches on the third check.
   /// </summary>
   private static bool ParseJsonList(string json, string? userId, string? companyId)
   {
      using var doc = JsonDocument.Parse(json);
      var root = doc.RootElement;
      if (root.TryGetProperty("userIds", out var user) && user.ValueKind == JsonValueKind.Array && IsInArray(user, userId))
      {
         return true;
      }
      if (root.TryGetProperty("companyIds", out var company) && company.ValueKind == JsonValueKind.Array && IsInArray(company, companyId))
      {
         return true;
      }
      if (root.TryGetProperty("UserIds", out var user2) && user2.ValueKind == JsonValueKind.Array && IsInArray(user2, userId))
      {
         return true;
      }
      if (root.TryGetProperty("CompanyIds", out var company2) && company2.ValueKind == JsonValueKind.Array && IsInArray(company2, companyId))
      {
         return true;
      }
      return false;
   }
   private static bool IsInArray(JsonElement array, string? value)
   {
      // A null or empty id never matches, so each list is skipped for whichever id the caller did
      // not supply.
      if (string.IsNullOrEmpty(value))
      {
         return false;
      }
      foreach (var element in array.EnumerateArray())
      {
         // Non-string elements such as numbers are skipped, so [123] does not match "123".
         if (element.ValueKind == JsonValueKind.String && string.Equals(element.GetString(), value, StringComparison.OrdinalIgnoreCase))
         {
            return true;
         }
      }
      return false;
   }
   private static bool ParseXmlList(string xml, string? userId, string? companyId)
   {
      // A null XmlResolver keeps LoadXml from fetching external entities or DTDs.
      var doc = new XmlDocument { XmlResolver = null };
      doc.LoadXml(xml);
      // Company ids are checked before user ids, and a match on either returns true.
      if (!string.IsNullOrEmpty(companyId) &&
          ContainsInXmlList(
         doc,
         "CompanyId",
         "companyId",
         "companyid",
         "CompanyIds",
         companyId))
      {
         return true;
      }
      if (!string.IsNullOrEmpty(userId) &&
          ContainsInXmlList(
         doc,
         "UserId",
         "userId",
         "userid",
         "UserIds",
         userId))
      {
         return true;
      }
      return false;
   }
   /// <summary>
   /// The last argument is the value to find and the ones before it are tag names. The names are
   /// searched in order because GetElementsByTagName matches them case-sensitively. With fewer than
   /// two arguments there is no tag to search.
   /// </summary>
   private static bool ContainsInXmlList(XmlDocument doc, params string[] namesAndValue)
   {
      if (namesAndValue.Length < 2)
      {
         return false;
      }
      var value = namesAndValue[namesAndValue.Length - 1];
      for (var i = 0; i < namesAndValue.Length - 1; i++)
      {
         var nodes = doc.GetElementsByTagName(namesAndValue[i]);
         if (nodes is null)
         {
            continue;
         }
         foreach (XmlNode node in nodes)
         {
            // InnerText is trimmed before comparing, so <UserId> u1 </UserId> matches "u1".
            if (node.InnerText != null && string.Equals(node.InnerText.Trim(), value, StringComparison.OrdinalIgnoreCase))
            {
               return true;
            }
         }
      }
      return false;
   }
}
