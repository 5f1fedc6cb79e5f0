using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.Models;

/// <summary>
/// ZeroMQ audit event item used to track user actions.
///
/// SubjectMetaData uses Dictionary&lt;string, object?&gt; instead of Dictionary&lt;string, string&gt;
/// so that non-string JSON values (numbers, booleans, objects, arrays) are accepted as-is without coercion.
///
/// Payload:
///{
///   "operation": "string",
///   "operationState": "string",
///   "eventTypes": ["string"],
///   "serviceName": "string",
///   "userAgent": "string",
///   "eventId": "string",
///   "xCorrelationId": "string",
///   "occurredAt": "2025-01-15T10:13:45.123Z",
///   "subjectType": "string",
///   "subjectIds": ["string"],
///   "subjectMetaData": { "key": "any JSON value" },
///   "platformEnvironment": "string",
///   "errorCode": "string",
///   "errorClassification": "string",
///   "errorMessage": "string"
/// }
/// </summary>
public sealed record ZeroMqTrackAuditEventItem
{
   /// <summary>
   /// getter/setter for Operation
   /// </summary>
   public required string Operation { get; init; }

   /// <summary>
   /// getter/setter for OperationState
   /// </summary>
   public required string OperationState { get; init; }

   /// <summary>
   /// getter/setter  for EventTypes
   /// </summary>
   public List<string> EventTypes { get; init; } = [];

   /// <summary>
   /// getter/setter  for ServiceName
   /// </summary>
   public string ServiceName { get; init; } = string.Empty;

   /// <summary>
   /// getter/setter  for UserAgent
   /// </summary>
   public string UserAgent { get; init; } = string.Empty;

   /// <summary>
   /// getter/setter  for EventId
   /// </summary>
   public string? EventId { get; init; }

   /// <summary>
   /// getter/setter  for XCorrelationId
   /// </summary>
   public string? XCorrelationId { get; init; }

   /// <summary>
   /// getter/setter for OccurredAt
   /// </summary>
   public DateTime? OccurredAt { get; init; }

   /// <summary>
   /// getter/setter for SubjectType
   /// </summary>
   public string SubjectType { get; init; } = string.Empty;

   /// <summary>
   /// getter/setter for SubjectIds
   /// </summary>
   public List<string> SubjectIds { get; init; } = [];

   /// <summary>
   /// getter/setter for SubjectMetaData
   /// object? values so that non-string JSON tokens are accepted without coercion
   /// </summary>
   public Dictionary<string, object?> SubjectMetaData { get; init; } = [];

   /// <summary>
   /// getter/setter for PlatformEnvironment
   /// </summary>
   public string PlatformEnvironment { get; init; } = string.Empty;

   /// <summary>
   /// getter/setter for ErrorCode
   /// </summary>
   public string? ErrorCode { get; init; }

   /// <summary>
   /// getter/setter for ErrorClassification
   /// </summary>
   public string? ErrorClassification { get; init; }

   /// <summary>
   /// getter/setter for ErrorMessage
   /// </summary>
   public string? ErrorMessage { get; init; }
}

/// <summary>
/// ZeroMqTrackAuditEventRequest
/// </summary>
public sealed record ZeroMqTrackAuditEventRequest
{
   /// <summary>
   /// List of audit events
   /// </summary>
   public List<ZeroMqTrackAuditEventItem> Events { get; init; } = [];
}

/// <summary>
/// ZeroMQ response for track audit events.
/// </summary>
public sealed record ZeroMqTrackAuditEventResponse
{
   /// <summary>
   /// Status of the response (success | error).
   /// </summary>
   public required string Status { get; init; }

   /// <summary>
   /// Error details (populated for error status).
   /// </summary>
   public string ErrorMessage { get; init; } = string.Empty;

   /// <summary>
   /// Creates error response.
   /// </summary>
   public static ZeroMqTrackAuditEventResponse CreateErrorResponse(string errorMessage)
   {
      // Status is the literal "error". The message is passed through unchanged, so an empty one
      // leaves Status as the only thing that sets this apart from success.
      return new ZeroMqTrackAuditEventResponse
      {
         Status = "error",
         ErrorMessage = errorMessage
      };
   }

   /// <summary>
   /// Creates success response.
   /// </summary>
   public static ZeroMqTrackAuditEventResponse CreateSuccessResponse()
   {
      // ErrorMessage keeps its empty default. Readers must check Status, because an empty
      // ErrorMessage alone does not prove success.
      return new ZeroMqTrackAuditEventResponse
      {
         Status = "success",
      };
   }
}
