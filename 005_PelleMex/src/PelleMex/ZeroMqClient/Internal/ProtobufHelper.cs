/*
 * Turns serialized protobuf bytes into the message's Data string, giving "{}" for empty input or a
 * null Data, and rethrows malformed bytes as ArgumentException.
 */
using System;
using Google.Protobuf;
using Suitcase.Zeromq.V2;

namespace PelleMex.ZeroMqClient.Internal;

internal static class ProtobufHelper
{
	public static string ExtractDataFromProtobuf(byte[] protobufData)
	{
		ArgumentNullException.ThrowIfNull(protobufData);

		if (protobufData.Length == 0)
			return "{}";

		try
		{
			var message = Message.Parser.ParseFrom(protobufData);
			return message.Data ?? "{}";
		}
		catch (InvalidProtocolBufferException ex)
		{
			throw new ArgumentException($"Invalid protobuf data: {ex.Message}", nameof(protobufData), ex);
		}
	}
}
