namespace Quanero.ZeroMqRouter.Internal.Wrappers
{
	/// <summary>
	/// JSON data of a MESSAGE_NACK the router sends back when it cannot deliver a message.
	/// </summary>
	public class NackMessage
	{
		/// <summary>
		/// The target the undelivered message was addressed to.
		/// </summary>
		public string Target { get; set; } = string.Empty;

		/// <summary>
		/// Event type of the undelivered message.
		/// </summary>
		public string EventType { get; set; } = string.Empty;

		public string Message { get; set; } = string.Empty;
	}
}
