using System.Text.Json;
using System.Text.Json.Serialization;
using Quanero.Database.Contracts.Helpers;

namespace Quanero.ZeroMqRequestHandlers.Contracts.Serialization;

/// <summary>
/// System.Text.Json converter for the Dictionary&lt;string, string&gt; activationContext in ZeroMQ messages.
/// Accepts any JSON object and coerces its values (strings, numbers, booleans, objects, arrays) to strings.
/// A null or missing value yields an empty activation context; keys are compared case-insensitively
/// and blank keys are skipped.
/// </summary>
public sealed class ActivationContextDictionarySystemTextJsonConverter : JsonConverter<Dictionary<string, string>>
{
   /// <inheritdoc />
   public override Dictionary<string, string> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
   {
      // A JSON null token is answered before parsing, so a null activationContext gives the empty
      // context rather than an error.
      if (reader.TokenType == JsonTokenType.Null)
      {
         return ActivationContextHelper.Empty;
      }

      // ParseValue moves the reader past the whole value, as a converter must. Every value is
      // turned into a string before the document is disposed at the end of the method.
      using var doc = JsonDocument.ParseValue(ref reader);
      var root = doc.RootElement;

      if (root.ValueKind is JsonValueKind.Undefined or JsonValueKind.Null)
      {
         return ActivationContextHelper.Empty;
      }

      if (root.ValueKind != JsonValueKind.Object)
      {
         throw new JsonException("Expected object for activationContext");
      }

      // Keys differ only by case here. If "Mode":"a" is followed by "mode":"b", one entry remains:
      // the first key's spelling with the value "b".
      var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

      foreach (var prop in root.EnumerateObject())
      {
         if (string.IsNullOrWhiteSpace(prop.Name))
         {
            continue;
         }

         // Numbers keep their raw spelling, so 1.50 becomes "1.50". Objects and arrays become
         // their raw JSON text.
         dict[prop.Name] = CoerceToString(prop.Value);
      }

      return dict;
   }

   /// <inheritdoc />
   public override void Write(Utf8JsonWriter writer, Dictionary<string, string> value, JsonSerializerOptions options)
   {
      writer.WriteStartObject();
      foreach (var kvp in value)
      {
         // Every value is written as a JSON string, so a number read earlier comes back quoted.
         // Keys are written as stored, with no blank-key filter.
         writer.WriteString(kvp.Key, kvp.Value);
      }

      writer.WriteEndObject();
   }

   private static string CoerceToString(JsonElement element)
   {
      return element.ValueKind switch
      {
         JsonValueKind.String => element.GetString() ?? string.Empty,
         JsonValueKind.True => "true",
         JsonValueKind.False => "false",
         JsonValueKind.Number => element.GetRawText(),
         JsonValueKind.Null or JsonValueKind.Undefined => string.Empty,
         _ => element.GetRawText()
      };
   }
}
