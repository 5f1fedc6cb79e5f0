using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PelleMex.ZeroMqClient.Config;
using PelleMex.ZeroMqClient.Internal;
using PelleMex.ZeroMqClient.Internal.Wrappers;

namespace PelleMex.ZeroMqClient.Wrappers;

/// <summary>
/// Low-level ZeroMQ native library wrapper
/// Provides direct access to ZeroMQ functionality along with message protocol support
/// </summary>
public class ZeroMqClient : IDisposable
{
	/// <summary>
	/// Owns one libzmq context and one DEALER socket for the object's whole life. Only Dispose
	/// releases them, so Connect after Disconnect reuses the same socket and identity.
	/// </summary>
	private nint _context;
	private nint _socket;
	private readonly string _identity;
	private string? _connectedEndpoint;
	private volatile bool _disposed;
	private volatile bool _isConnected;
	private volatile bool _hasRegistered;
	private Action<string, string, string, ReceivedMessage>? _managedCallback;
	private CancellationTokenSource? _receiveCancellation;
	private Task? _receiveTask;
	/// <summary>
	/// Besides the callback, this lock guards _receiveTask and _receiveCancellation, so starting
	/// and stopping the receive loop cannot overlap.
	/// </summary>
	private readonly Lock _callbackLock = new();
	private readonly Lock _socketLock = new(); // Protects socket from concurrent access
	private readonly INativeZmqWrapper _nativeWrapper;
	/// <summary>
	/// Non-null only while RegisterClient is waiting. The receive loop swaps it to null on
	/// ROUTER_ACK, so one ack completes at most one waiter.
	/// </summary>
	private TaskCompletionSource<bool>? _ackTaskSource;
	private const string DefaultClientType = "client";


	// Statistics tracking
	private long _messagesSent = 0;
	private long _messagesReceived = 0;
	private long _sendErrors = 0;
	private long _recvErrors = 0;
	private volatile string _lastError = "";

	/// <summary>
	/// The first Dispose call moves this from 0 to 1; later calls see 1 and return at once.
	/// </summary>
	private int _disposeState;

	/// <summary>
	/// Initializes a new ZeroMQ client instance with the specified identity
	/// </summary>
	/// <param name="identity">Unique identity for this client (max 255 bytes UTF-8)</param>
	/// <exception cref="ArgumentNullException">Thrown when identity is null or empty</exception>
	/// <exception cref="ArgumentException">Thrown when identity exceeds 255 bytes when UTF-8 encoded</exception>
	/// <exception cref="InvalidOperationException">Thrown when ZeroMQ context or socket creation fails</exception>
	public ZeroMqClient(string identity) : this(identity, new NativeZmqWrapper())
	{
	}

	internal ZeroMqClient(string identity, INativeZmqWrapper nativeWrapper)
	{
		// An empty string also raises ArgumentNullException here, not ArgumentException.
		if (string.IsNullOrEmpty(identity))
		{
			throw new ArgumentNullException(nameof(identity), "Identity cannot be null or empty");
		}

		// Validate identity length (ZeroMQ IDENTITY option max is 255 bytes)
		var identityBytes = Encoding.UTF8.GetBytes(identity);
		if (identityBytes.Length > 255)
		{
			throw new ArgumentException($"Identity too long: {identityBytes.Length} bytes (max 255). Identity: '{identity}'",
				nameof(identity));
		}

		_identity = identity;
		_nativeWrapper = nativeWrapper ?? throw new ArgumentNullException(nameof(nativeWrapper));

		// Configuration is read before any native handle exists, so a configuration failure leaves
		// nothing to release.
		var zmqConfig = ConfigManager.Instance.Configuration.ZeroMq.Connection;

		// Create context
		_context = _nativeWrapper.CreateContext();
		if (_context == IntPtr.Zero)
		{
			throw new InvalidOperationException("Failed to create ZeroMQ context");
		}

		// Create socket
		_socket = _nativeWrapper.CreateSocket(_context, NativeZeroMQ.ZMQ_DEALER);
		if (_socket == IntPtr.Zero)
		{
			// Errno is read before DestroyContext, which could overwrite it with its own result.
			var error = _nativeWrapper.GetErrno();
			_nativeWrapper.DestroyContext(_context);
			_context = IntPtr.Zero;
			throw new InvalidOperationException("Failed to create ZeroMQ socket: " + _nativeWrapper.GetErrorMessage(error));
		}

		// Set socket identity
		var setResult = _nativeWrapper.SetSocketOptionBytes(_socket, NativeZeroMQ.ZMQ_IDENTITY, identityBytes);
		// libzmq applies the identity only to connections made after it is set, so this has to
		// come before Connect.
		if (setResult != 0)
		{
			var error = _nativeWrapper.GetErrno();
			_nativeWrapper.CloseSocket(_socket);
			_nativeWrapper.DestroyContext(_context);
			_socket = IntPtr.Zero;
			_context = IntPtr.Zero;
			throw new InvalidOperationException("Failed to set socket identity: " + _nativeWrapper.GetErrorMessage(error));
		}

		// Apply socket configuration
		_nativeWrapper.SetSocketOptionInt(_socket, NativeZeroMQ.ZMQ_RCVTIMEO, zmqConfig.ReceiveTimeoutMs);
		// With a full send queue, SendEvent blocks up to this timeout while holding _socketLock.
		// That also delays the receive loop's lock checks.
		_nativeWrapper.SetSocketOptionInt(_socket, NativeZeroMQ.ZMQ_SNDTIMEO, zmqConfig.SendTimeoutMs);
		_nativeWrapper.SetSocketOptionInt(_socket, NativeZeroMQ.ZMQ_SNDHWM, zmqConfig.SendHwm);
		_nativeWrapper.SetSocketOptionInt(_socket, NativeZeroMQ.ZMQ_RCVHWM, zmqConfig.ReceiveHwm);
		_nativeWrapper.SetSocketOptionInt(_socket, NativeZeroMQ.ZMQ_LINGER, 0); // No linger for fast shutdown
	}

	/// <summary>
	/// Gets the default DEALER endpoint from configuration
	/// </summary>
	/// <returns>Default DEALER endpoint string</returns>
	public static string GetDefaultEndpoint()
	{
		return ConfigManager.Instance.Endpoint;
	}

	/// <summary>
	/// Connects to the specified ZeroMQ endpoint
	/// </summary>
	/// <param name="endpoint">The ZeroMQ endpoint address (if null/empty, uses default from config)</param>
	/// <returns>True if connection was successful</returns>
	public bool Connect(string endpoint)
	{
		ThrowIfDisposed();
		ValidateSocket();

		if (string.IsNullOrEmpty(endpoint))
		{
			endpoint = GetDefaultEndpoint();
		}

		// StartReceiveLoop takes _callbackLock while this lock is held. Any other code that nests
		// both locks has to use the same order.
		using var _ = _socketLock.EnterScope();

		// A second Connect returns true without looking at the endpoint argument, even if it
		// differs from _connectedEndpoint.
		if (_isConnected)
		{
			return true;
		}

		// Connect to endpoint
		var connectResult = _nativeWrapper.Connect(_socket, endpoint);
		if (connectResult != 0)
		{
			var error = _nativeWrapper.GetErrno();
			_lastError = _nativeWrapper.GetErrorMessage(error);
			return false;
		}

		_isConnected = true;
		_connectedEndpoint = endpoint;

		// Start background receive task
		StartReceiveLoop();

		return true;
	}

	/// <summary>
	/// Disconnects ZeroMQ client from current endpoint
	/// </summary>
	/// <returns>True if disconnection was successful or already disconnected</returns>
	public bool Disconnect()
	{
		ThrowIfDisposed();

		// Send shutdown signal before disconnecting
		if (_isConnected && _socket != IntPtr.Zero)
		{
			try
			{
				var shutdownMessage = new ZmqFireAndForgetMessage(
					"CLIENT_DISCONNECTED",
					_identity,
					"{\"client_id\":\"" + _identity + "\"}",
					Guid.NewGuid().ToString());

				SendEvent("ALL", shutdownMessage);

				// Give router time to process the disconnect message
				System.Threading.Thread.Sleep(100);
			}
			catch (Exception)
			{
				// Silently catch any exceptions (e.g., socket closed, other threads)
				// Disconnect is safe to call from any thread at any time
				// If we can't send the shutdown message, just proceed with cleanup
			}
		}

		// The loop is stopped before _socketLock is taken. The loop takes that lock between
		// frames, so holding it here would stall the loop until the 3-second wait in
		// StopReceiveLoop runs out.
		StopReceiveLoop();

		using var _ = _socketLock.EnterScope();

		if (!_isConnected)
		{
			return true; // Already disconnected
		}

		// Disconnect from endpoint
		if (_connectedEndpoint != null && _socket != IntPtr.Zero)
		{
			var disconnectResult = _nativeWrapper.Disconnect(_socket, _connectedEndpoint);
			if (disconnectResult != 0)
			{
				var error = _nativeWrapper.GetErrno();
				_lastError = "Disconnect failed: " + _nativeWrapper.GetErrorMessage(error);
			}
			_connectedEndpoint = null;
		}

		_isConnected = false;
		// Registration belongs to the connection; after a reconnect RegisterClient sends
		// CLIENT_REGISTER again.
		_hasRegistered = false;

		return true;
	}

	/// <summary>
	/// Gets whether the socket is currently connected
	/// </summary>
	public bool IsConnected
	{
		get
		{
			if (_disposed) return false;
			// This can turn false without Disconnect when the receive loop exits on a fatal error.
			return _isConnected;
		}
	}

	/// <summary>
	/// Gets whether the client is currently registered with the router
	/// </summary>
	public bool IsRegistered
	{
		get
		{
			if (_disposed) return false;
			return _hasRegistered;
		}
	}

	/// <summary>
	/// Registers this client with the router
	/// </summary>
	/// <param name="clientType">Type of client being registered</param>
	/// <returns>True if registration was successful</returns>
	public bool RegisterClient(string clientType = DefaultClientType)
	{
		ThrowIfDisposed();

		if (string.IsNullOrEmpty(clientType))
			clientType = DefaultClientType;

		if (!_isConnected)
		{
			_lastError = "Not connected";
			return false;
		}

		// Returns true without contacting the router again until Disconnect clears the flag.
		if (_hasRegistered)
		{
			return true; // Already registered
		}

		var correlationId = Guid.NewGuid().ToString();
		var registerData = "{\"clientType\":\"" + clientType + "\"}";
		var registerMessage = new ZmqFireAndForgetMessage(
			"CLIENT_REGISTER",
			_identity,
			registerData,
			correlationId
		);

		// The waiter is installed before sending so that an early ROUTER_ACK finds it. A replaced
		// concurrent waiter is cancelled, so its Wait throws AggregateException and it returns false.
		var ackTcs = new TaskCompletionSource<bool>();
		Interlocked.Exchange(ref _ackTaskSource, ackTcs)?.TrySetCanceled();

		// Send registration message to router using event-based protocol
		var sent = SendEvent("ROUTER", registerMessage);

		if (!sent)
		{
			Interlocked.CompareExchange(ref _ackTaskSource, null, ackTcs);
			_lastError = "Failed to send registration";
			return false;
		}

		// Wait for acknowledgment
		var ackReceived = WaitForAcknowledgment(ackTcs, 250);
		if (!ackReceived)
		{
			_lastError = "Router not responding";
			return false;
		}

		_hasRegistered = true;

		return true;
	}

	/// <summary>
	/// Waits for acknowledgment from router using efficient task-based waiting
	/// </summary>
	/// <param name="tcs">The waiter installed in _ackTaskSource before the registration was sent</param>
	/// <param name="timeoutMs">Timeout in milliseconds to wait for acknowledgment</param>
	/// <returns>True if acknowledgment is received within timeout period, false otherwise</returns>
	private bool WaitForAcknowledgment(TaskCompletionSource<bool> tcs, int timeoutMs)
	{
		// Blocks the calling thread up to timeoutMs. The ack is set on the receive-loop thread, so
		// when called from inside the receive callback this wait can only time out.
		try
		{
			// Wait for acknowledgment task - the receive loop will complete it when ROUTER_ACK arrives
			if (tcs.Task.Wait(timeoutMs))
			{
				return tcs.Task.Result;
			}

			return false; // Timeout occurred
		}
		catch (AggregateException)
		{
			// Task was cancelled or other aggregate exception
			return false;
		}
		catch (InvalidOperationException)
		{
			// Task already completed or other operation issue
			return false;
		}
		finally
		{
			// Clean up - best effort, receive loop might have already completed/cleared it
			System.Threading.Interlocked.CompareExchange(ref _ackTaskSource, null, tcs);
		}
	}

	/// <summary>
	/// Sends event to target using standard 4-frame protocol: [target][event_type][protobuf_data][correlation_id]
	/// This method provides the business interface for sending messages through the router
	/// </summary>
	/// <param name="target">Target destination (client identity or service name)</param>
	/// <param name="payload">Message payload containing event type, data, and correlation ID</param>
	/// <returns>True if all frames were sent successfully, false if any send operation fails</returns>
	public bool SendEvent(string target, ZmqFireAndForgetMessage payload)
	{
		ThrowIfDisposed();

		// Rejected input also counts as a send error, so SendErrors covers caller mistakes as well
		// as socket failures.
		if (string.IsNullOrEmpty(target) || payload == null || !payload.IsValid())
		{
			_lastError = "Invalid target or payload";
			Interlocked.Increment(ref _sendErrors);
			return false;
		}

		// Unlocked early exit; the same condition is checked again under the lock below.
		if (!_isConnected)
		{
			_lastError = "Not connected to router";
			Interlocked.Increment(ref _sendErrors);
			return false;
		}

		try
		{
			// All four frames go out under one lock scope, so frames of concurrent SendEvent calls
			// cannot interleave on the socket.
			using var _ = _socketLock.EnterScope();

			// Double-check under lock that socket is still valid and connected
			if (!_isConnected || _socket == IntPtr.Zero)
			{
				Interlocked.Increment(ref _sendErrors);
				return false;
			}

			// Frame 1: Target
			var targetBytes = Encoding.UTF8.GetBytes(target);
			var sendResult = _nativeWrapper.Send(_socket, targetBytes, targetBytes.Length, NativeZeroMQ.ZMQ_SNDMORE);

			if (sendResult < 0)
			{
				var error = _nativeWrapper.GetErrno();
				_lastError = "Send Frame 1 (target) failed: " + _nativeWrapper.GetErrorMessage(error);
				Interlocked.Increment(ref _sendErrors);
				return false;
			}

			// Frame 2: Event type (protocol message identifier)
			var eventTypeBytes = Encoding.UTF8.GetBytes(payload.EventType);
			var eventTypeResult = _nativeWrapper.Send(_socket, eventTypeBytes, eventTypeBytes.Length, NativeZeroMQ.ZMQ_SNDMORE);

			if (eventTypeResult < 0)
			{
				var error = _nativeWrapper.GetErrno();
				_lastError = "Send Frame 2 (event_type) failed: " + _nativeWrapper.GetErrorMessage(error);
				Interlocked.Increment(ref _sendErrors);
				return false;
			}

			// Frame 3: Protobuf payload (structured message data)
			var dataResult = _nativeWrapper.Send(_socket, payload.SerializedData, payload.SerializedData.Length, NativeZeroMQ.ZMQ_SNDMORE);

			if (dataResult < 0)
			{
				var error = _nativeWrapper.GetErrno();
				_lastError = "Send Frame 3 (protobuf_data) failed: " + _nativeWrapper.GetErrorMessage(error);
				Interlocked.Increment(ref _sendErrors);
				return false;
			}

			// Frame 4: Correlation ID (request/response matching)
			var correlationBytes = Encoding.UTF8.GetBytes(payload.CorrelationId);
			var correlationResult = _nativeWrapper.Send(_socket, correlationBytes, correlationBytes.Length, 0); // Last frame, no SNDMORE

			if (correlationResult < 0)
			{
				var error = _nativeWrapper.GetErrno();
				_lastError = "Send Frame 4 (correlation_id) failed: " + _nativeWrapper.GetErrorMessage(error);
				Interlocked.Increment(ref _sendErrors);
				return false;
			}

			// Counted once per complete four-frame event, not per frame.
			Interlocked.Increment(ref _messagesSent);
			return true;
		}
		catch (Exception ex)
		{
			_lastError = "SendEvent exception: " + ex.Message;
			Interlocked.Increment(ref _sendErrors);
			return false;
		}
	}

	/// <summary>
	/// Sets a callback to receive events from the router using standard 4-frame protocol
	/// </summary>
	/// <param name="callback">Callback function that receives (target, eventType, correlationId, payload)</param>
	public void SetReceiveCallback(Action<string, string, string, ReceivedMessage> callback)
	{
		ThrowIfDisposed();
		using var _ = _callbackLock.EnterScope();
		// The new callback applies from the next message; a message already being handled may
		// still reach the previous one.
		_managedCallback = callback;
	}

	/// <summary>
	/// Stops receiving messages by cancelling the background receive task
	/// </summary>
	/// <returns>True - always succeeds since cancellation is immediate</returns>
	public bool StopReceiving()
	{
		ThrowIfDisposed();
		StopReceiveLoop();
		return true;
	}

	/// <summary>
	/// Gets current statistics for this client including message counts and error counts
	/// </summary>
	/// <returns>Statistics object with message counts and error counts</returns>
	public Stats GetStats()
	{
		ThrowIfDisposed();
		// Each counter is read atomically but not together with the others, so the four values may
		// come from slightly different moments.
		return new Stats
		{
			MessagesSent = (ulong)Interlocked.Read(ref _messagesSent),
			MessagesReceived = (ulong)Interlocked.Read(ref _messagesReceived),
			SendErrors = (ulong)Interlocked.Read(ref _sendErrors),
			RecvErrors = (ulong)Interlocked.Read(ref _recvErrors)
		};
	}

	/// <summary>
	/// Resets all message counters and error counters to zero
	/// </summary>
	public void ResetStats()
	{
		ThrowIfDisposed();
		// Each counter is reset separately; a message counted between two of these exchanges keeps
		// its count.
		Interlocked.Exchange(ref _messagesSent, 0);
		Interlocked.Exchange(ref _messagesReceived, 0);
		Interlocked.Exchange(ref _sendErrors, 0);
		Interlocked.Exchange(ref _recvErrors, 0);
	}

	/// <summary>
	/// Gets the last error message that occurred during operations
	/// </summary>
	public string LastError
	{
		get
		{
			// The receive loop also writes this and clears it on every idle receive timeout, so a
			// failure message can vanish within one receive timeout.
			if (_disposed) return "";
			return _lastError;
		}
	}

	/// <summary>
	/// Performs clean shutdown of the ZeroMQ client
	/// Stops message processing and disconnects from router
	/// </summary>
	public void Shutdown()
	{
		// Shutdown stops receiving and disconnects but keeps the native handles; Dispose is still
		// needed.
		if (_disposed) return;

		StopReceiveLoop();
		// Disconnect stops the loop again, which does nothing once _receiveTask is null.
		Disconnect();
	}

	/// <summary>
	/// Disposes of all resources used by the ZeroMQ client
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Protected dispose implementation that performs actual resource cleanup
	/// </summary>
	/// <param name="disposing">True if being called from Dispose(), false if from finalizer</param>
	protected virtual void Dispose(bool disposing)
	{
		// Only the first caller gets past here, even when Dispose runs on several threads at once.
		if (Interlocked.CompareExchange(ref _disposeState, 1, 0) != 0)
			return;

		// The loop passes the socket handle to MessageRecv outside _socketLock, so the loop is
		// stopped before the socket is closed.
		StopReceiveLoop();

		using (_callbackLock.EnterScope())
		{
			_managedCallback = null;
		}

		// Cancel any pending acknowledgment wait
		var pendingTcs = System.Threading.Interlocked.Exchange(ref _ackTaskSource, null);
		// Wakes a RegisterClient that is still waiting, which then returns false.
		pendingTcs?.TrySetCanceled();

		using (_socketLock.EnterScope())
		{
			if (_socket != IntPtr.Zero)
			{
				var closeResult = _nativeWrapper.CloseSocket(_socket);
				if (closeResult != 0)
				{
					// Can't throw in disposal, handle silently
					var error = _nativeWrapper.GetErrno();
				}
				_socket = IntPtr.Zero;
			}

			if (_context != IntPtr.Zero)
			{
				var destroyResult = _nativeWrapper.DestroyContext(_context);
				if (destroyResult != 0)
				{
					// Can't throw in disposal, handle silently
					var error = _nativeWrapper.GetErrno();
				}
				_context = IntPtr.Zero;
			}
		}

		// Set only after the handles are released. Calls racing with Dispose still pass
		// ThrowIfDisposed and then find a zeroed _socket under _socketLock.
		_disposed = true;
	}

	private void ThrowIfDisposed()
	{
		if (_disposed)
		{
			throw new ObjectDisposedException(nameof(ZeroMqClient));
		}
	}

	private void ValidateSocket()
	{
		ThrowIfDisposed();
		if (_socket == IntPtr.Zero || _context == IntPtr.Zero)
		{
			throw new InvalidOperationException("Invalid ZeroMQ socket or context");
		}
	}

	// Receive functionality

	private void StartReceiveLoop()
	{
		lock (_callbackLock)
		{
			// At most one loop runs at a time; a call while one is running does nothing.
			if (_receiveTask != null && !_receiveTask.IsCompleted)
				return;

			_receiveCancellation?.Dispose();
			_receiveCancellation = new CancellationTokenSource();

			// Passing the token to Task.Run means a loop cancelled before it is scheduled never
			// starts.
			_receiveTask = Task.Run(() => ReceiveLoop(_receiveCancellation.Token), _receiveCancellation.Token);
		}
	}

	private void StopReceiveLoop()
	{
		Task? taskToWait;
		CancellationTokenSource? cts;

		// Lock only to capture and cancel - prevents StartReceiveLoop from racing
		lock (_callbackLock)
		{
			cts = _receiveCancellation;
			cts?.Cancel(); // Signal cancellation
			taskToWait = _receiveTask;
			_receiveTask = null; // Clear immediately to prevent restart
		}

		// Wait WITHOUT holding lock (avoid deadlock with busy receive loop)
		if (taskToWait != null && !taskToWait.IsCompleted)
		{
			try
			{
				// A blocked MessageRecv returns only on a frame or on ZMQ_RCVTIMEO. That timeout
				// therefore decides how soon the loop sees cancellation.
				taskToWait.Wait(TimeSpan.FromSeconds(3)); // Give more time for message processing
			}
			catch (AggregateException)
			{
			}
		}

		// Lock only for final cleanup
		lock (_callbackLock)
		{
			_receiveCancellation = null; // Clear immediately to prevent reuse

			// Capture and detach disposal from the critical section
			var disposal = cts;
			if (disposal == null) return;
			_ = Task.Run(disposal.Dispose);
		}
	}

	/// <summary>
	/// Main receive loop that listens for messages using standard 4-frame protocol
	/// Uses cancellation token checking and MessageRecv for ROUTER_DEALER
	/// </summary>
	/// <param name="cancellationToken">Token to signal when receive loop should stop</param>
	private void ReceiveLoop(CancellationToken cancellationToken)
	{

		try
		{
			// Cancellation is checked only between messages. With a negative receive timeout, the
			// loop waits for the next frame before noticing it.
			while (!cancellationToken.IsCancellationRequested)
			{
				try
				{
					var frames = ReceiveMultiFrame();
					// Null covers idle timeouts as well as errors. Messages with any other frame
					// count are dropped without raising RecvErrors.
					if (frames != null && (frames.Count == 4 || frames.Count == 5))
					{
						// Process complete 4- or 5-frame message
						ProcessReceivedMessage(frames);
					}
				}
				catch (OperationCanceledException)
				{
					// Expected path for cancellation
					break;
				}
				catch (ObjectDisposedException)
				{
					break;
				}
				catch (Exception ex)
				{
					Interlocked.Increment(ref _recvErrors);
					_lastError = "Receive loop error: " + ex.Message;

					// Adaptive backoff on repeated errors to prevent CPU spinning
					// Backoff grows by 10ms per recorded error, up to 1 second
					long errorCount = Interlocked.Read(ref _recvErrors);
					// Backoff is 10 ms per error recorded since the last ResetStats. For example,
					// 25 errors give 250 ms, and from 100 errors on it stays at 1000 ms.
					int backoffMs = Math.Min(1000, 10 * (int)Math.Min(errorCount, 100)); // Max 1 second
					Thread.Sleep(backoffMs);
				}
			}
		}
		catch (OutOfMemoryException)
		{
			// Critical exceptions should not be suppressed - let them propagate
			throw;
		}
		catch (Exception ex)
		{
			// Top-level exception handler for receive loop failures
			// This catches only unexpected exceptions; cancellation is handled above
			_isConnected = false;
			_lastError = "Receive loop fatal error: " + ex.Message;
		}
	}

	/// <summary>
	/// Receives a multi-frame ZMQ message using proper MessageRecv API for ROUTER_DEALER protocol
	/// </summary>
	/// <returns>List of frame byte arrays, or null if no message available or error occurred</returns>
	private List<byte[]>? ReceiveMultiFrame()
	{
		var frames = new List<byte[]>();
		bool hasMore = true;

		// Allocate zmq_msg_t structure (64 bytes on most platforms)
		var msgPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(64);
		try
		{
			Lock.Scope socketLockScope;
			using (socketLockScope = _socketLock.EnterScope())
			{
				if (_socket == IntPtr.Zero || !_isConnected)
				{
					return null;
				}
			}

			while (hasMore)
			{
				// Safety check for maximum frames per message
				if (frames.Count >= 100)
				{
					// After 100 frames the message is abandoned and null is returned.
					Interlocked.Increment(ref _recvErrors);
					_lastError = "Message has too many frames (>100)";
					return null;
				}

				// Initialize new message
				var initResult = _nativeWrapper.MessageInit(msgPtr);

				// Receive next frame under lock
				nint socketToUse;
				// The handle is copied under the lock but MessageRecv runs outside it, so
				// SendEvent is not held up for a whole receive timeout.
				using (socketLockScope = _socketLock.EnterScope())
				{
					if (_socket == IntPtr.Zero || !_isConnected)
					{
						_nativeWrapper.MessageClose(msgPtr);
						return null;
					}
					socketToUse = _socket;
				}

				var recvResult = _nativeWrapper.MessageRecv(msgPtr, socketToUse, 0);
				if (recvResult < 0)
				{
					var error = _nativeWrapper.GetErrno();

					_nativeWrapper.MessageClose(msgPtr);

					// No message available within the receive timeout
					// Use proper ZMQ error constants for cross-platform compatibility
					if (error == NativeZeroMQ.EAGAIN || error == NativeZeroMQ.ETIMEDOUT)
					{
						_lastError = string.Empty; // Clear error for normal timeout
						return null;
					}

					Interlocked.Increment(ref _recvErrors);
					_lastError = _nativeWrapper.GetErrorMessage(error);
					return null;
				}

				// Get message size and data
				var msgSize = _nativeWrapper.MessageSize(msgPtr);

				// A frame above this size is dropped together with any frames already read for the
				// same message.
				if (msgSize > 104857600)
				{
					_nativeWrapper.MessageClose(msgPtr);
					Interlocked.Increment(ref _recvErrors);
					_lastError = $"Frame size ({msgSize}) exceeds MaxMessageSize (104857600)";
					return null;
				}

				var msgData = _nativeWrapper.MessageData(msgPtr);

				// Copy data to managed byte array
				var frameData = new byte[msgSize];
				// Zero-length frames are valid and stay as empty arrays; Marshal.Copy is skipped
				// for them.
				if (msgSize > 0)
				{
					Marshal.Copy(msgData, frameData, 0, msgSize);
				}
				frames.Add(frameData);

				// Close message (releases ZMQ internal buffers)
				_nativeWrapper.MessageClose(msgPtr);

				// Check for more frames under lock
				using (socketLockScope = _socketLock.EnterScope())
				{
					if (_socket == IntPtr.Zero || !_isConnected)
					{
						// Socket became invalid between receives, drop the partial message
						return null;
					}

					// CheckMoreFrames reads _socket without locking, so it is only called with
					// _socketLock held.
					hasMore = CheckMoreFrames();
				}
			}
		}
		finally
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal(msgPtr);
		}

		return frames;
	}

	/// <summary>
	/// Checks if the current message has more frames using ZMQ_RCVMORE option
	/// </summary>
	/// <returns>True if more frames are available, false otherwise</returns>
	private bool CheckMoreFrames()
	{
		if (_socket == IntPtr.Zero)
			return false;

		var moreBuffer = Marshal.AllocHGlobal(4);
		try
		{
			// ZMQ_RCVMORE is read as a 4-byte int; optlen carries that size in and the written
			// size out.
			var optlen = 4;
			var result = _nativeWrapper.GetSocketOption(_socket, NativeZeroMQ.ZMQ_RCVMORE, moreBuffer, ref optlen);
			if (result == 0)
			{
				return Marshal.ReadInt32(moreBuffer) != 0;
			}
		}
		finally
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal(moreBuffer);
		}
		return false;
	}

	/// <summary>
	/// Processes a received multi-frame message - either ROUTER_ACK or standard 4-frame protocol
	/// </summary>
	/// <param name="frames">List of frame data from the received message</param>
	private void ProcessReceivedMessage(List<byte[]> frames)
	{
		try
		{
			// Parse the 4-frame message format: [target][event_type][protobuf_data][correlation_id]
			// or 5-frame format when a routing_id precedes them: [routing_id][target][event_type][protobuf_data][correlation_id]
			string target, eventType;
			byte[] protobufData;
			string correlationId;

			if (frames.Count == 4)
			{
				// Responses from router without routing_id
				target = Encoding.UTF8.GetString(frames[0]);
				eventType = Encoding.UTF8.GetString(frames[1]);
				protobufData = frames[2];
				correlationId = Encoding.UTF8.GetString(frames[3]);
			}
			else if (frames.Count == 5)
			{
				// Messages with routing_id
				// Skip frames[0] which is the routing_id
				target = Encoding.UTF8.GetString(frames[1]);
				eventType = Encoding.UTF8.GetString(frames[2]);
				protobufData = frames[3];
				correlationId = Encoding.UTF8.GetString(frames[4]);
			}
			else
			{
				Interlocked.Increment(ref _recvErrors);
				_lastError = $"Invalid frame count: expected 4 or 5, got {frames.Count}";
				return;
			}

			// Handle acknowledgment (special ROUTER_ACK message)
			if (eventType == "ROUTER_ACK")
			{
				// Signal acknowledgment completion
				var tcs = Interlocked.Exchange(ref _ackTaskSource, null);
				// The ack is neither counted in MessagesReceived nor passed to the callback. If no
				// waiter is set, the ack is dropped.
				tcs?.TrySetResult(true);
				return;
			}

			// Extract readable data from protobuf using wrapper class
			var dataString = ProtobufHelper.ExtractDataFromProtobuf(protobufData);

			// Create ReceivedMessage for callback
			var receivedMessage = new ReceivedMessage
			{
				CorrelationId = correlationId,
				Data = dataString
			};

			// Counted only after the payload has parsed; a protobuf error shows up as a receive
			// error instead.
			Interlocked.Increment(ref _messagesReceived);

			// Get callback reference
			Action<string, string, string, ReceivedMessage>? callback;
			using (_callbackLock.EnterScope())
			{
				callback = _managedCallback;
			}

			// The callback runs outside _callbackLock on the receive-loop thread. A slow callback
			// delays every later receive, and its exceptions are caught below as receive errors.
			callback?.Invoke(target, eventType, correlationId, receivedMessage);
		}
		catch (Exception ex)
		{
			Interlocked.Increment(ref _recvErrors);
			_lastError = "Receive error: " + ex.Message;
		}
	}
}
