/*
 * Reply event types, each being an Events request type with "_RESPONSE" appended.
 * Events.GetResponseEventType returns these same literals, so both must change together.
 */
namespace Quanero.PluginManagement.Contracts.Enums;

/// <summary>
/// Canonical response event types sent back to plugins after processing.
/// </summary>
public static class ResponseEvents
{
    public const string FONTSMISSINGRESPONSE = "FONTS_MISSING_RESPONSE";
    public const string DOCUMENTOPENRESPONSE = "DOCUMENT_OPEN_RESPONSE";
    public const string DOCUMENTOPENEDRESPONSE = "DOCUMENT_OPENED_RESPONSE";
    public const string DOCUMENTCLOSERESPONSE = "DOCUMENT_CLOSE_RESPONSE";
    public const string DOCUMENTCLOSEDRESPONSE = "DOCUMENT_CLOSED_RESPONSE";
    public const string APPOPENRESPONSE = "APP_OPEN_RESPONSE";
    public const string APPCLOSERESPONSE = "APP_CLOSE_RESPONSE";
}
