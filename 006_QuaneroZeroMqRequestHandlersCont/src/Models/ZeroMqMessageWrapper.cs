using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.Models;

/// <summary>
/// Internal wrapper for ZeroMQ messages between actor message handler and request handler
/// </summary>
/// <typeparam name="TData">Type of the message data.</typeparam>
public record ZeroMqMessageWrapper<TData> where TData : class
{
   /// <summary>
   /// Parsed message data.
   /// </summary>
   public TData? Data { get; init; }

   /// <summary>
   /// Request context with original message metadata.
   /// </summary>
   public required ZeroMqRequestContext Context { get; init; }

   /// <summary>
   /// Validation exception that occurred during message processing, if any.
   /// </summary>
   public Exception? ValidationException { get; init; }
}

/// <summary>
/// ZeroMQ request context with message metadata.
/// This is internal domain context, ZeroMqMessageReceived is used only for internal mapping.
/// </summary>
public record ZeroMqRequestContext
{
   /// <summary>
   /// Unique identifier of the message sender.
   /// </summary>
   public required string SenderId { get; init; }

   /// <summary>
   /// Correlation ID for tracking request flow.
   /// </summary>
   public required string CorrelationId { get; init; }

   /// <summary>
   /// Event type for message routing.
   /// </summary>
   public required string EventType { get; init; }

   /// <summary>
   /// Creates context from received ZeroMQ message.
   /// </summary>
   /// <param name="message">Received ZeroMQ message.</param>
   public static ZeroMqRequestContext CreateContext(ZeroMqMessageReceived message)
   {
      // Only the sender, correlation and event type carry over from the received message. A
      // handler that needs any other field of that message cannot get it from this context. All
      // three are required members, so each must be set here.
      return new ZeroMqRequestContext
      {
         SenderId = message.SenderId,
         CorrelationId = message.CorrelationId,
         EventType = message.EventType
      };
   }
}
