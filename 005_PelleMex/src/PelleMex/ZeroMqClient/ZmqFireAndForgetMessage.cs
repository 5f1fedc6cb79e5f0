/*
 * Checks four strings, packs them into a Suitcase protobuf Message and serializes it once, in the
 * constructor. The resulting bytes are kept alongside the event type and correlation ID for the
 * caller to read. A null or empty argument, or a failed serialization, throws, so every instance
 * that exists already holds its bytes. IsValid checks both the flag and a non-empty buffer.
 */
using System;
using Google.Protobuf;
using Suitcase.Zeromq.V2;

namespace PelleMex.ZeroMqClient
{
    public class ZmqFireAndForgetMessage
    {
        internal string EventType { get; }
        
        internal string CorrelationId { get; }
        
        internal byte[] SerializedData { get; }
        
        /// <summary>
        /// Set only after ToByteArray returns, so it is true for every constructed instance.
        /// </summary>
        private readonly bool _isValid;

        public ZmqFireAndForgetMessage(string eventType, string source, string data, string correlationId)
        {
            // Empty strings are rejected as well as null because Message leaves empty fields out
            // of its encoding, so they could not be told apart from unset fields.
            if (string.IsNullOrEmpty(eventType))
                throw new ArgumentException("eventType cannot be null or empty", nameof(eventType));
            if (string.IsNullOrEmpty(source))
                throw new ArgumentException("source cannot be null or empty", nameof(source));
            if (string.IsNullOrEmpty(data))
                throw new ArgumentException("data cannot be null or empty", nameof(data));
            if (string.IsNullOrEmpty(correlationId))
                throw new ArgumentException("correlationId cannot be null or empty", nameof(correlationId));

            EventType = eventType;
            CorrelationId = correlationId;
                
            var msg = new Message
            {
                EventType = eventType,
                Source = source,
                Data = data,
                CorrelationId = correlationId
            };

            try
            {
                SerializedData = msg.ToByteArray();
                _isValid = true;
            }
            catch (Exception ex)
            {
                // Wraps any serializer error so that a failed build surfaces as one exception
                // type.
                throw new InvalidOperationException("Failed to serialize protobuf message", ex);
            }
        }

        public bool IsValid()
        {
            // Each non-empty field takes at least a tag byte, a length byte and one character, so
            // the buffer here is at least 12 bytes.
            return _isValid && SerializedData != null && SerializedData.Length > 0;
        }
    }
}
