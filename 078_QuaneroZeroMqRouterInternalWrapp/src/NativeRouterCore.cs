using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqRouter.Internal;
using MessageStruct = Suitcase.Zeromq.V2.Message;

namespace Quanero.ZeroMqRouter.Internal.Wrappers
{
	/// <summary>
	/// Managed wrapper around native ZeroMQ router for message routing
	/// </summary>
	internal sealed class NativeRouterCore : IDisposable
	{
		// errno values
		private const int EINTR = 4;
		private const int EAGAIN = 11; // Resource temporarily unavailable
		private const int ETIMEDOUT = 60; // Operation timed out (macOS)
		private const int MaxSendRetries = 3;
		private const int MaxDealers = 10000; // Maximum allowed dealers per router (for testing scenarios)

		// Protocol constants for sender identification
		private const string RouterSource = "ROUTER";

		/// <summary>EventTypes that represent a client deregistering from the router (graceful or forced).</summary>
		private static readonly HashSet<string> DisconnectEvents = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"CLIENT_DISCONNECTED",
			"PLUGIN_SHUTDOWN"
		};

		private readonly RouterConfiguration config;
		private readonly ILogger<NativeRouterCore> _logger;
		/// <summary>
		/// Keys are UTF-8-decoded dealer identities and values are the local time last seen. Every
		/// access must hold dealersLock.
		/// </summary>
		private readonly Dictionary<string, DateTime> connectedDealers = new Dictionary<string, DateTime>();
		private readonly object dealersLock = new object();
		private IntPtr context = IntPtr.Zero;
		private IntPtr routerSocket = IntPtr.Zero;
		private bool isRunning;
		private Task messageProcessingTask;
		private readonly Task cleanupTask;
		private CancellationTokenSource cancellationTokenSource;

		#region Constructor & Properties

		/// <summary>Initializes a new instance of the <see cref="NativeRouterCore"/> class.</summary>
		public NativeRouterCore(RouterConfiguration configuration, ILogger<NativeRouterCore> logger)
		{
			config = configuration ?? throw new ArgumentNullException(nameof(configuration));
			this._logger = logger ?? throw new ArgumentNullException(nameof(logger));

			_logger.LogInformation("Router core initialized");
		}

		/// <summary>
		/// Gets the count of currently connected dealers.
		/// </summary>
		public int ConnectedDealerCount
		{
			get
			{
				lock (this.dealersLock)
				{
					return this.connectedDealers.Count;
				}
			}
		}

		/// <summary>
		/// Gets a snapshot of currently connected dealer IDs.
		/// </summary>
		public IReadOnlyList<string> ConnectedDealers
		{
			get
			{
				lock (this.dealersLock)
				{
					// The copy is made under the lock so callers can enumerate it without holding
					// dealersLock.
					return new List<string>(this.connectedDealers.Keys).AsReadOnly();
				}
			}
		}

		#endregion Constructor & Properties

		#region Event Handling

		/// <summary>
		/// Raised when a message is successfully routed
		/// </summary>
		public event EventHandler<MessageRoutedEventArgs> MessageRouted;

		/// <summary>
		/// Raised when a dealer successfully connects
		/// </summary>
		public event EventHandler<DealerConnectionEventArgs> DealerConnected;

		/// <summary>
		/// Raised when a dealer explicitly disconnects (e.g., CLIENT_DISCONNECTED message)
		/// </summary>
		public event EventHandler<DealerConnectionEventArgs> DealerDisconnected;

		/// <summary>
		/// Raised when routing error occurs
		/// </summary>
		public event EventHandler<RoutingErrorEventArgs> RoutingError;

		#endregion Event Handling

		#region Service Lifecycle

		/// <summary>
		/// Starts the router service in a background task
		/// </summary>
		public void Start()
		{
			try
			{
				this._logger.LogDebug("Starting router service...");

				// Ensure socket directory exists
				if (this.config.AutoCreateSocketDirectory)
				{
					this.EnsureSocketDirectoryExists();
					this._logger.LogDebug("Socket directory ensured: {SocketDirectory}", this.config.SocketDirectory);
				}

				// Clean up existing socket file
				if (this.config.AutoCleanupSocket)
				{
					this.CleanupSocketFile();
					this._logger.LogDebug("Cleaned up existing socket file");
				}

				// Create ZeroMQ context
				this.context = NativeZeroMQ.zmq_ctx_new();
				if (this.context == IntPtr.Zero)
				{
					throw new InvalidOperationException("Failed to create ZeroMQ context");
				}
				this._logger.LogDebug("ZeroMQ context created");

				// Create ROUTER socket
				this.routerSocket = NativeZeroMQ.zmq_socket(this.context, NativeZeroMQ.ZmqSocketType.Router);
				if (this.routerSocket == IntPtr.Zero)
				{
					throw new InvalidOperationException("Failed to create ROUTER socket");
				}
				this._logger.LogDebug("ROUTER socket created");

				// Set socket options (LINGER=0 allows immediate close, RCVTIMEO=configurable, ROUTER_MANDATORY=1)
				NativeZeroMQ.SetSocketOption(this.routerSocket, NativeZeroMQ.ZmqSocketOption.Linger, 0);
				// Each zmq_msg_recv returns after at most this many milliseconds, so
				// ProcessMessages can re-check isRunning and the token. Stop waits only 5 s for
				// the loop, so this value has to stay well below that.
				NativeZeroMQ.SetSocketOption(this.routerSocket, NativeZeroMQ.ZmqSocketOption.ReceiveTimeout, this.config.ReceiveTimeout);
				// ROUTER_MANDATORY makes a send to an unknown identity fail with EHOSTUNREACH
				// instead of being silently dropped. RouteToSpecificDealer relies on that to NACK
				// the sender when the target vanished after its registry check.
				NativeZeroMQ.SetSocketOption(this.routerSocket, NativeZeroMQ.ZmqSocketOption.RouterMandatory, 1);
				this._logger.LogDebug("Socket options set (timeout: {ReceiveTimeoutMs}ms)", this.config.ReceiveTimeout);

				// Bind to endpoint
				int bindResult = NativeZeroMQ.zmq_bind(this.routerSocket, this.config.SocketPath);
				if (bindResult != 0)
				{
					var errorMsg = NativeZeroMQ.GetErrorMessage(NativeZeroMQ.zmq_errno());
					throw new InvalidOperationException($"Failed to bind to {this.config.SocketPath}: {errorMsg}");
				}
				_logger.LogInformation("Router bound to {SocketPath}", this.config.SocketPath);

				// Start message processing
				isRunning = true;
				cancellationTokenSource = new CancellationTokenSource();
				messageProcessingTask = Task.Run(() => ProcessMessages(cancellationTokenSource.Token));
				this._logger.LogInformation("Message processing task started");
			}
			catch (Exception ex)
			{
				OnRoutingError($"Failed to start router: {ex.Message}", RouterErrorCode.SocketBindFailed, ex);

				// Clean up resources
				Cleanup();
				throw;
			}
		}

		/// <summary>
		/// Stops the router service
		/// </summary>
		public void Stop()
		{
			this._logger.LogInformation("Stopping router service...");

			// The flag and the token are set first so the loop leaves on its next receive timeout
			// before the socket is closed.
			this.isRunning = false;
			this.cancellationTokenSource?.Cancel();

			// Wait for message processing task
			if (this.messageProcessingTask != null)
			{
				try
				{
					// Wait returns false on timeout and throws nothing, so Cleanup runs after at
					// most 5 s either way.
					this.messageProcessingTask.Wait(TimeSpan.FromSeconds(5));
				}
				catch (AggregateException)
				{
					// Expected — task was cancelled during shutdown.
				}
				catch (OperationCanceledException)
				{
					// Expected — cancellation token triggered during shutdown.
				}
			}

			// Wait for cleanup task (if it exists and is still running)
			if (this.cleanupTask != null)
			{
				try
				{
					this.cleanupTask.Wait(TimeSpan.FromSeconds(2));
				}
				catch
				{
					// Cleanup task may have already completed or been cancelled
				}
			}

			Cleanup();
		}

		/// <summary>
		/// Cleans up ZeroMQ resources
		/// </summary>
		private void Cleanup()
		{
			// Close socket
			if (this.routerSocket != IntPtr.Zero)
			{
				var closeResult = NativeZeroMQ.zmq_close(this.routerSocket);
				if (closeResult != 0)
				{
					NativeZeroMQ.zmq_errno();
				}
				// Handles are reset to IntPtr.Zero so Cleanup can run more than once. Dispose
				// calls Stop again after an explicit Stop.
				this.routerSocket = IntPtr.Zero;
			}

			// Destroy context
			if (this.context != IntPtr.Zero)
			{
				var ctxDestroyResult = NativeZeroMQ.zmq_ctx_destroy(this.context);
				if (ctxDestroyResult != 0)
				{
					NativeZeroMQ.zmq_errno();
				}
				this.context = IntPtr.Zero;
			}

			// Clean up socket file
			if (this.config.AutoCleanupSocket)
			{
				// The socket file is removed on stop as well as before bind.
				this.CleanupSocketFile();
			}
		}

		#endregion Service Lifecycle

		#region Message Processing

		/// <summary>
		/// Main message processing loop
		/// </summary>
		private void ProcessMessages(CancellationToken cancellationToken)
		{
			while (isRunning && !cancellationToken.IsCancellationRequested)
			{
				try
				{
					ProcessNextMessage();
				}
				catch (Exception ex)
				{
					this.HandleProcessMessageException(ex);
				}
			}
		}

		/// <summary>
		/// Processes a single incoming message from the ROUTER socket.
		/// </summary>
		private void ProcessNextMessage()
		{
			var frames = this.ReceiveMultipartMessage();
			if (frames == null)
			{
				return; // Timeout or no message available
			}

			this.DispatchReceivedFrames(frames);
		}

		/// <summary>
		/// Dispatches a received multipart message to the correct handler based on frame count.
		/// </summary>
		private void DispatchReceivedFrames(List<byte[]> frames)
		{
			this._logger.LogDebug("Received message with {FrameCount} frames", frames.Count);

			if (IsProbeMessage(frames))
			{
				var senderId = Encoding.UTF8.GetString(frames[0]);
				this.HandleProbeMessage(senderId);
				return;
			}

			const int MinimumFrames = 4;
			if (frames.Count >= MinimumFrames)
			{
				this.RouteMessage(frames);
			}
			else
			{
				this._logger.LogWarning("Message has only {FrameCount} frames, expected at least 4", frames.Count);
			}
		}

		/// <summary>
		/// Determines whether the received frames constitute a probe/handshake message.
		/// A probe has exactly 2 frames: sender identity + empty delimiter.
		/// </summary>
		private static bool IsProbeMessage(List<byte[]> frames)
		{
			// A ROUTER socket prepends the peer identity. A dealer sending one empty frame
			// therefore arrives as [identity, empty].
			return frames.Count == 2 && frames[1].Length == 0;
		}

		/// <summary>
		/// Handles exceptions thrown during message processing.
		/// Reports non-transient errors unless the router is shutting down.
		/// </summary>
		private void HandleProcessMessageException(Exception ex)
		{
			// Errors whose text is the EAGAIN description are treated as transient. All errors are
			// suppressed once isRunning is false, so a shutdown does not emit spurious
			// RoutingError events.
			if (this.isRunning && !ex.Message.Contains("Resource temporarily unavailable"))
			{
				OnRoutingError($"Error processing message: {ex.Message}", RouterErrorCode.ReceiveFailed, ex);
			}
		}

		/// <summary>
		/// Receives a multipart message from the ROUTER socket
		/// </summary>
		private List<byte[]> ReceiveMultipartMessage()
		{
			var frames = new List<byte[]>();
			bool more = true;

			// One zmq_msg_t buffer (64 bytes in libzmq) is reused for every frame. It must be
			// re-initialised before each receive and closed after each frame, on every path.
			IntPtr msgPtr = Marshal.AllocHGlobal(64); // 64 bytes for zmq_msg_t
			try
			{
				while (more)
				{
					// Safety limit to prevent infinite loops due to corrupt messages
					const int MaxFrames = 100;
					// This caps a single message at 100 frames. Hitting the cap reports
					// InvalidMessage and drops the message.
					if (frames.Count >= MaxFrames)
					{
						this.OnRoutingError($"Message has too many frames (>{MaxFrames})", RouterErrorCode.InvalidMessage);
						this.DrainRemainingFrames(msgPtr);
						return null;
					}

					NativeZeroMQ.zmq_msg_init(msgPtr);

					int bytesRead = NativeZeroMQ.zmq_msg_recv(msgPtr, routerSocket, 0);
					if (bytesRead < 0)
					{
						int errno = NativeZeroMQ.zmq_errno();
						NativeZeroMQ.zmq_msg_close(msgPtr);

						// With RCVTIMEO set, a timeout shows up as EAGAIN. That path, together
						// with ETIMEDOUT and EINTR, returns null, so frames already collected are
						// discarded and the loop simply polls again.
						if (errno == EAGAIN ||
							errno == ETIMEDOUT ||
							errno == EINTR)
						{
							return null; // No message or timeout
						}

						throw new InvalidOperationException($"Receive failed: {NativeZeroMQ.GetErrorMessage(errno)}");
					}

					// Validate frame size before reading to prevent excessive memory allocation
					int frameSize = NativeZeroMQ.zmq_msg_size(msgPtr);
					// The size is checked before the managed array is allocated, so an oversized
					// frame never costs a MaxMessageSize-sized allocation. The whole message is
					// reported and dropped.
					if (frameSize > this.config.MaxMessageSize)
					{
						NativeZeroMQ.zmq_msg_close(msgPtr);
						this.OnRoutingError($"Frame size ({frameSize}) exceeds MaxMessageSize ({this.config.MaxMessageSize})",
							RouterErrorCode.InvalidMessage);
						this.DrainRemainingFrames(msgPtr);
						return null;
					}

					// Read message frame
					IntPtr dataPtr = NativeZeroMQ.zmq_msg_data(msgPtr);
					byte[] frameData = new byte[frameSize];
					// A zero-length frame still adds an empty array, so later frames keep their
					// index positions.
					if (frameSize > 0)
					{
						Marshal.Copy(dataPtr, frameData, 0, frameSize);
					}
					frames.Add(frameData);

					NativeZeroMQ.zmq_msg_close(msgPtr);

					// Check if more frames
					more = this.CheckMoreFrames();
				}
			}
			finally
			{
				Marshal.FreeHGlobal(msgPtr);
			}

			return frames;
		}

		/// <summary>
		/// Checks if more frames are available
		/// </summary>
		private bool CheckMoreFrames()
		{
			IntPtr optionPtr = Marshal.AllocHGlobal(sizeof(int));
			try
			{
				int optionSize = sizeof(int);
				var errorCode = NativeZeroMQ.zmq_getsockopt(routerSocket, NativeZeroMQ.ZmqSocketOption.ReceiveMore, optionPtr, ref optionSize);
				// A failed getsockopt counts as "no more frames" and ends the message.
				return errorCode == 0 ? Marshal.ReadInt32(optionPtr) != 0 : false;
			}
			finally
			{
				Marshal.FreeHGlobal(optionPtr);
			}
		}

		/// <summary>
		/// Receives and discards the remaining frames of the current multipart message
		/// </summary>
		private void DrainRemainingFrames(IntPtr msgPtr)
		{
			while (this.CheckMoreFrames())
			{
				NativeZeroMQ.zmq_msg_init(msgPtr);
				int bytesRead = NativeZeroMQ.zmq_msg_recv(msgPtr, routerSocket, 0);
				NativeZeroMQ.zmq_msg_close(msgPtr);
				if (bytesRead < 0)
				{
					return;
				}
			}
		}

		#endregion Message Processing

		#region Dealer Management

		/// <summary>
		/// Handles probe messages used for client registration
		/// </summary>
		private void HandleProbeMessage(string senderId)
		{
			// Blank or whitespace identities are never registered.
			if (string.IsNullOrWhiteSpace(senderId))
			{
				this._logger.LogWarning("Received probe with empty sender identity");
				return;
			}

			bool isNewDealer = false;
			int totalDealers = 0;

			lock (this.dealersLock)
			{
				if (!this.connectedDealers.ContainsKey(senderId))
				{
					// A new probe is rejected once 10000 dealers are registered. Known dealers can
					// still refresh.
					if (this.connectedDealers.Count >= MaxDealers)
					{
						this.OnRoutingError(
							$"Maximum dealers ({MaxDealers}) reached. Rejecting probe from: {senderId}",
							RouterErrorCode.DealerLimitReached);
						return;
					}

					// The timestamp doubles as the last-seen time; a repeat probe only refreshes
					// it and raises no event.
					this.connectedDealers[senderId] = DateTime.Now;
					isNewDealer = true;
					totalDealers = this.connectedDealers.Count;
				}
				else
				{
					this.connectedDealers[senderId] = DateTime.Now;
				}
			}

			if (isNewDealer)
			{
				this._logger.LogInformation("Probe received from {SenderId} - dealer registered ({TotalCount} total)", senderId, totalDealers);
				this.OnDealerConnected(senderId, totalDealers);
			}
			else
			{
				this._logger.LogDebug("Probe received from {SenderId} - dealer re-registered", senderId);
			}
		}

		/// <summary>
		/// Routes a message frame to appropriate destination
		/// </summary>
		private void RouteMessage(List<byte[]> frames)
		{
			try
			{
				this._logger.LogDebug("RouteMessage: FrameCount={FrameCount}", frames.Count);

				// v2 protocol only: frames[0]=sender_id, then Google.Protobuf.Message fields as separate frames
				if (frames.Count < 5)
				{
					this._logger.LogWarning("Invalid v2 message: expected 5 frames, got {FrameCount}", frames.Count);
					// Up to 50 characters of each frame are logged to help diagnose malformed
					// senders.
					for (int i = 0; i < frames.Count; i++)
					{
						var frameStr = Encoding.UTF8.GetString(frames[i]);
						this._logger.LogDebug("Frame {FrameIndex}: {FrameContent}", i, frameStr.Substring(0, Math.Min(50, frameStr.Length)));
					}
					this.OnRoutingError($"Invalid v2 message: expected 5 frames, got {frames.Count}", RouterErrorCode.InvalidMessage);
					return;
				}

				// Inbound layout: [sender identity added by ROUTER, target, event type, payload,
				// trace id]. Frames after index 4 are ignored.
				var senderId = Encoding.UTF8.GetString(frames[0]);
				var targetId = Encoding.UTF8.GetString(frames[1]);
				var eventType = Encoding.UTF8.GetString(frames[2]);
				var eventData = frames[3];
				var traceId = Encoding.UTF8.GetString(frames[4]);

				this._logger.LogDebug("Parsed: sender={SenderId}, target={TargetId}, event={EventType}, traceId={TraceId}",
					senderId, targetId, eventType, traceId);

				// Register the sender or update its heartbeat
				bool shouldNotifyDealerConnected = false;
				string dealerIdForNotification = "";
				int dealerCountForNotification = 0;

				// Any message registers its sender, so a client need not probe first. At
				// MaxDealers, a message from an unknown sender is dropped without being routed.
				lock (dealersLock)
				{
					if (!connectedDealers.ContainsKey(senderId))
					{
						if (connectedDealers.Count >= MaxDealers)
						{
							OnRoutingError($"Maximum dealers ({MaxDealers}) reached. Rejecting new dealer: {senderId}", RouterErrorCode.DealerLimitReached);
							return;
						}

						connectedDealers[senderId] = DateTime.Now;
						shouldNotifyDealerConnected = true;
						dealerIdForNotification = senderId;
						dealerCountForNotification = connectedDealers.Count;
					}
					else
					{
						// Update heartbeat
						connectedDealers[senderId] = DateTime.Now;
					}
				}

				// Trigger dealer connected event outside of lock
				if (shouldNotifyDealerConnected)
				{
					this.OnDealerConnected(dealerIdForNotification, dealerCountForNotification);
				}

				// Handle special MQ messages
				if (eventType.Equals("CLIENT_REGISTER", StringComparison.OrdinalIgnoreCase))
				{
					// Acknowledge registration
					this._logger.LogInformation("Client registration request from {SenderId}", senderId);

					// Send acknowledgment to the dealer
					this.SendAcknowledgment(senderId, traceId);

					this._logger.LogDebug("Sent ROUTER_ACK to {SenderId}", senderId);
					return;
				}

				// Notify message routed
				this.OnMessageRouted(senderId, targetId, eventType, eventData, traceId);

				// Handle explicit disconnect messages
				if (DisconnectEvents.Contains(eventType))
				{
					// Disconnect events are never forwarded to other dealers, even when the sender
					// was not registered.
					lock (dealersLock)
					{
						if (this.connectedDealers.Remove(senderId))
						{
							int remainingDealers = this.connectedDealers.Count;
							Console.WriteLine(GetDisconnectLogMessage(senderId, eventType, remainingDealers));

							// Trigger DealerDisconnected event asynchronously (fire-and-forget)
							Task.Run(() => this.OnDealerDisconnected(senderId, remainingDealers));
						}
					}
					return;
				}

				// Route to target
				if (targetId == "ALL")
				{
					this.BroadcastMessage(senderId, eventType, eventData, traceId);
				}
				else
				{
					// Specific recipient
					this.RouteToSpecificDealer(senderId, targetId, eventType, eventData, traceId);
				}
			}
			catch (Exception ex)
			{
				OnRoutingError($"Error routing message: {ex.Message}", RouterErrorCode.InvalidMessage, ex);
			}
		}

		/// <summary>
		/// Broadcasts a message to all connected dealers
		/// </summary>
		private void BroadcastMessage(string senderId, string eventType, byte[] eventData, string traceId)
		{
			List<string> dealers;
			lock (dealersLock)
			{
				// Sends happen on a snapshot taken under the lock. A dealer that registers during
				// a broadcast misses it, and one failed send does not stop the rest.
				dealers = new List<string>(connectedDealers.Keys);
			}

			foreach (var dealerId in dealers)
			{
				// The sender is skipped with an ordinal string comparison of identities.
				if (dealerId != senderId) // Don't send back to sender
				{
					try
					{
						SendToDealer(dealerId, senderId, eventType, eventData, traceId);
					}
					catch (Exception ex)
					{
						OnRoutingError($"Failed to send to {dealerId}: {ex.Message}", RouterErrorCode.SendFailed, ex);
					}
				}
			}
		}

		/// <summary>
		/// Routes a message to a specific dealer
		/// </summary>
		private void RouteToSpecificDealer(string senderId, string targetId, string eventType, byte[] eventData, string traceId)
		{
			// Dealer existence check under lock
			lock (dealersLock)
			{
				// SendNackOrAckToSender takes dealersLock again on this thread. Monitor locks are
				// reentrant, so this nested call does not deadlock.
				if (!connectedDealers.ContainsKey(targetId))
				{
					this.OnRoutingError($"Target dealer not found: {targetId}", RouterErrorCode.DealerNotFound);

					// Send NACK to sender
					this.SendNackOrAckToSender(senderId, targetId, eventType, "Target dealer not connected", "MESSAGE_NACK");
					return;
				}
			}

			// Send to dealer
			try
			{
				// The target can disconnect between the check above and this send. With
				// ROUTER_MANDATORY the send then throws, and the sender gets a NACK.
				this.SendToDealer(targetId, senderId, eventType, eventData, traceId);
			}
			catch (Exception ex)
			{
				this.OnRoutingError($"Failed to send {eventType} to {targetId}: {ex.Message}", RouterErrorCode.SendFailed, ex);
				this.SendNackOrAckToSender(senderId, targetId, eventType, $"Send failed: {ex.Message}", "MESSAGE_NACK");
			}
		}

		#endregion Dealer Management

		#region Message Sending Helpers

		/// <summary>
		/// Sends a single ZMQ frame with bounded EINTR retry.
		/// </summary>
		private void SendFrameWithRetry(IntPtr socket, byte[] data, int flags, string frameDescription)
		{
			int retryCount = 0;
			while (true)
			{
				int result = NativeZeroMQ.zmq_send(socket, data, data.Length, flags);
				if (result >= 0)
				{
					return;
				}

				int errno = NativeZeroMQ.zmq_errno();
				// Any other errno, such as EHOSTUNREACH from ROUTER_MANDATORY, fails at once
				// without retry.
				if (errno != EINTR)
				{
					throw new InvalidOperationException($"Send {frameDescription} failed: {NativeZeroMQ.GetErrorMessage(errno)}");
				}

				// Worked count with MaxSendRetries = 3: EINTR on attempts 1 and 2 logs a warning
				// and sleeps 1 ms each time. EINTR on attempt 3 throws, so there are at most 3
				// attempts in total.
				if (++retryCount >= MaxSendRetries)
				{
					throw new InvalidOperationException(
						$"Send {frameDescription} failed: {NativeZeroMQ.GetErrorMessage(errno)} " +
						$"(max retries {MaxSendRetries} exceeded)");
				}

				this._logger.LogWarning("Send {FrameDescription} interrupted (EINTR), retrying ({RetryCount}/{MaxSendRetries})...", frameDescription, retryCount, MaxSendRetries);

				// Brief back-off before retrying
				Thread.Sleep(1);
			}
		}

		#endregion Message Sending Helpers

		#region Message Sending

		/// <summary>
		/// Sends a message to a specific dealer as a multipart message.
		/// Frame layout: [identity, sender, event_type, event_data, trace_id];
		/// every frame except the last is sent with SNDMORE.
		/// </summary>
		public void SendToDealer(string dealerId, string senderId, string eventType, byte[] eventData, string traceId = "")
		{
			try
			{
				// Frame 0: dealer identity — used by the ROUTER socket to address the dealer.
				var identityBytes = Encoding.UTF8.GetBytes(dealerId);
				this.SendFrameWithRetry(this.routerSocket, identityBytes, (int)NativeZeroMQ.ZmqFlags.SendMore, "frame 0 (identity)");

				// Frame 1: sender ID
				var senderBytes = Encoding.UTF8.GetBytes(senderId);
				this.SendFrameWithRetry(this.routerSocket, senderBytes, (int)NativeZeroMQ.ZmqFlags.SendMore, "frame 1 (sender)");

				// Frame 2: event type
				var eventTypeBytes = Encoding.UTF8.GetBytes(eventType);
				this.SendFrameWithRetry(this.routerSocket, eventTypeBytes, (int)NativeZeroMQ.ZmqFlags.SendMore, "frame 2 (event_type)");

				// Frame 3: event data (serialized protobuf payload)
				this.SendFrameWithRetry(this.routerSocket, eventData, (int)NativeZeroMQ.ZmqFlags.SendMore, "frame 3 (event_data)");

				// Frame 4: trace ID — sent without SNDMORE to terminate the multipart message.
				var traceIdBytes = Encoding.UTF8.GetBytes(traceId ?? "");
				this.SendFrameWithRetry(this.routerSocket, traceIdBytes, (int)NativeZeroMQ.ZmqFlags.None, "frame 4 (trace_id)");
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException($"Failed to send multi-frame message to {dealerId}: {ex.Message}", ex);
			}
		}

		/// <summary>
		/// Sends a NACK or ACK message back to the original sender.
		/// </summary>
		private void SendNackOrAckToSender(string senderId, string targetId, string eventType, string message, string eventTypeToUse)
		{
			lock (this.dealersLock)
			{
				// No NACK is sent to a sender that is no longer registered, for example one that
				// has already disconnected.
				if (!this.connectedDealers.ContainsKey(senderId))
				{
					return;
				}
			}

			try
			{
				var nackData = new NackMessage
				{
					Target = targetId,
					EventType = eventType,
					Message = message
				};
				var nackJson = JsonSerializer.Serialize(nackData);

				var nack = new MessageStruct
				{
					EventType = eventTypeToUse,
					Source = RouterSource,
					Data = nackJson,
					CorrelationId = Guid.NewGuid().ToString()
				};
				var nackBytes = nack.ToByteArray();
				this.SendToDealer(senderId, RouterSource, eventTypeToUse, nackBytes, nack.CorrelationId);
				this._logger.LogDebug("{EventType} sent to {SenderId}: {Message}, CorrelationId: {CorrelationId}", eventTypeToUse, senderId, message, nack.CorrelationId ?? "N/A");
			}
			catch (Exception ex)
			{
				this._logger.LogError(ex, "Failed to send {EventType} to {SenderId}", eventTypeToUse, senderId);
				this.OnRoutingError($"Failed to send {eventTypeToUse} to {senderId}: {ex.Message}", RouterErrorCode.SendFailed, ex);
			}
		}

		#endregion Message Sending

		#region Socket Management

		/// <summary>
		/// Ensures the socket directory exists
		/// </summary>
		private void EnsureSocketDirectoryExists()
		{
			try
			{
				if (!string.IsNullOrEmpty(this.config.SocketDirectory))
				{
					if (!Directory.Exists(this.config.SocketDirectory))
					{
						Directory.CreateDirectory(this.config.SocketDirectory);
					}
				}
			}
			catch (Exception ex)
			{
				throw new InvalidOperationException($"Error creating socket directory: {ex.Message}", ex);
			}
		}

		/// <summary>
		/// Cleans up the socket file
		/// </summary>
		private void CleanupSocketFile()
		{
			try
			{
				var socketFilePath = this.config.SocketFilePath;
				if (File.Exists(socketFilePath))
				{
					File.Delete(socketFilePath);
				}
			}
			catch (Exception)
			{
				// Best-effort cleanup
			}
		}

		#endregion Socket Management

		#region Event Handling

		/// <summary>
		/// Raises MessageRouted event
		/// </summary>
		private void OnMessageRouted(string senderId, string targetId, string eventType, byte[] eventData, string traceId)
		{
			MessageRouted?.Invoke(this, new MessageRoutedEventArgs
			{
				SenderId = senderId,
				TargetId = targetId,
				EventType = eventType,
				EventData = eventData,
				CorrelationId = traceId,
				Timestamp = DateTime.Now
			});
		}

		/// <summary>
		/// Raises DealerConnected event
		/// </summary>
		private void OnDealerConnected(string dealerId, int totalDealers)
		{
			DealerConnected?.Invoke(this, new DealerConnectionEventArgs
			{
				DealerId = dealerId,
				TotalDealers = totalDealers,
				Timestamp = DateTime.Now
			});
		}

		/// <summary>
		/// Raises DealerDisconnected event for explicit disconnect messages
		/// </summary>
		private void OnDealerDisconnected(string dealerId, int remainingDealers)
		{
			DealerDisconnected?.Invoke(this, new DealerConnectionEventArgs
			{
				DealerId = dealerId,
				TotalDealers = remainingDealers,
				Timestamp = DateTime.Now
			});
		}

		/// <summary>
		/// Returns formatted log message for explicit dealer disconnection
		/// </summary>
		private static string GetDisconnectLogMessage(string senderId, string eventType, int remainingDealers)
		{
			return $"[ROUTER] {senderId} disconnected via {eventType} ({remainingDealers} remaining)";
		}

		/// <summary>
		/// Raises RoutingError event
		/// </summary>
		private void OnRoutingError(string message, RouterErrorCode errorCode, Exception exception = null)
		{
			RoutingError?.Invoke(this, new RoutingErrorEventArgs
			{
				Message = message,
				Exception = exception,
				ErrorCode = errorCode,
				Timestamp = DateTime.Now
			});
		}

		/// <summary>
		/// Sends acknowledgment to a dealer after registration.
		/// Uses the Protobuf Message format.
		/// </summary>
		private void SendAcknowledgment(string clientId, string traceId)
		{
			try
			{
				var ackData = new { status = "connected" };
				var ackJson = JsonSerializer.Serialize(ackData);

				var ack = new MessageStruct
				{
					EventType = "ROUTER_ACK",
					Source = RouterSource,
					Data = ackJson,
					CorrelationId = traceId ?? ""
				};
				var ackBytes = ack.ToByteArray();
				this.SendToDealer(clientId, RouterSource, "ROUTER_ACK", ackBytes, traceId ?? "");
				this._logger.LogDebug("Acknowledgment sent to {ClientId}", clientId);
			}
			catch (Exception ex)
			{
				this._logger.LogError(ex, "Failed to send acknowledgment to {ClientId}", clientId);
				this.OnRoutingError($"Failed to send acknowledgment to {clientId}: {ex.Message}", RouterErrorCode.SendFailed, ex);
			}
		}

		#endregion Event Handling

		#region Resource Cleanup

		/// <summary>
		/// Disposes resources
		/// </summary>
		public void Dispose()
		{
			this.Stop();
			// The token source is disposed only after Stop has cancelled it and waited for the
			// loop.
			this.cancellationTokenSource?.Dispose();
			GC.SuppressFinalize(this);
		}

		#endregion Resource Cleanup
	}
}
