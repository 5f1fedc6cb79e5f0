/*
 * Declares the libzmq functions called through P/Invoke, the socket-type, option, flag and errno
 * numbers passed to them, and helpers that marshal option values and error text. A module
 * initializer installs a library resolver before any of these calls runs, so the name "zmq" can
 * also load from the versioned file. The Safe send and receive methods check buffer bounds before
 * handing arrays to native code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PelleMex.ZeroMqClient.Internal.Wrappers;

/// <summary>
/// ZeroMQ native library P/Invoke declarations
/// </summary>
internal static class NativeZeroMQ
{
	/// <summary>
	/// Logical library name used by every DllImport here; the resolver below matches exactly this
	/// name.
	/// </summary>
	private const string LibraryName = "zmq";

	// Socket types
	public const int ZMQ_ROUTER = 6;
	/// <summary>
	/// Socket types and socket options are separate number spaces in libzmq, so ZMQ_DEALER and
	/// ZMQ_IDENTITY both being 5 is not a clash.
	/// </summary>
	public const int ZMQ_DEALER = 5; // Client type (DEALER)

	// Socket options
	public const int ZMQ_LINGER = 17;
	public const int ZMQ_IDENTITY = 5;
	public const int ZMQ_RCVTIMEO = 27;
	public const int ZMQ_SNDTIMEO = 28;
	/// <summary>
	/// Read with zmq_getsockopt after each received frame; a nonzero value means another frame of
	/// the same message follows.
	/// </summary>
	public const int ZMQ_RCVMORE = 13;
	public const int ZMQ_SNDHWM = 23;
	public const int ZMQ_RCVHWM = 24;

	// Send/Receive flags
	public const int ZMQ_DONTWAIT = 1;
	/// <summary>
	/// Set on every frame except the last, so libzmq delivers the frames together as one multipart
	/// message.
	/// </summary>
	public const int ZMQ_SNDMORE = 2;

	// ZMQ Error Constants
	public const int EINTR = 4;        // Interrupted system call
	/// <summary>
	/// Errno values differ between platforms; both are compared with zmq_errno() after a failed
	/// receive to tell a timeout from a real error.
	/// </summary>
	public const int EAGAIN = 11;      // Resource temporarily unavailable (POSIX standard)
	public const int ETIMEDOUT = 60;   // Connection timed out (macOS/BSD - not standard POSIX)

	/// <summary>
	/// Debian's libzmq5 ships only the versioned file name, which the default probing of
	/// LibraryName does not find.
	/// </summary>
	#pragma warning disable CA2255 // runs before the first P/Invoke of this assembly
	[ModuleInitializer]
	internal static void RegisterLibraryResolver()
	{
		// Returning IntPtr.Zero for any other name, or when libzmq.so.5 cannot be loaded, lets the
		// runtime fall back to its normal library search.
		NativeLibrary.SetDllImportResolver(typeof(NativeZeroMQ).Assembly, (name, assembly, searchPath) =>
			name == LibraryName && NativeLibrary.TryLoad("libzmq.so.5", out var handle) ? handle : IntPtr.Zero);
	}
	#pragma warning restore CA2255

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern IntPtr zmq_ctx_new();

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_ctx_destroy(IntPtr context);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern IntPtr zmq_socket(IntPtr context, int type);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_close(IntPtr socket);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_bind(IntPtr socket, [MarshalAs(UnmanagedType.LPStr)] string endpoint);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_connect(IntPtr socket, [MarshalAs(UnmanagedType.LPStr)] string endpoint);

	/// <summary>
	/// optval is a raw pointer with an explicit byte length, so callers must pass unmanaged memory;
	/// the SetSocketOption helpers below provide it.
	/// </summary>
	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_setsockopt(IntPtr socket, int option, IntPtr optval, int optvallen);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_getsockopt(IntPtr socket, int option, IntPtr optval, ref int optvallen);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_send(IntPtr socket, [In] byte[] buf, int len, int flags);

	/// <summary>
	/// libzmq copies at most len bytes but returns the full frame size, so a result above len means
	/// the frame was truncated.
	/// </summary>
	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_recv(IntPtr socket, [Out] byte[] buf, int len, int flags);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_errno();

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern IntPtr zmq_strerror(int errnum);

	/// <summary>
	/// msg points to a caller-allocated zmq_msg_t; after zmq_msg_recv succeeds, its data and size
	/// stay valid until zmq_msg_close.
	/// </summary>
	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_msg_init(IntPtr msg);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_msg_recv(IntPtr msg, IntPtr socket, int flags);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_msg_size(IntPtr msg);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern IntPtr zmq_msg_data(IntPtr msg);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_msg_close(IntPtr msg);

	[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
	public static extern int zmq_disconnect(IntPtr socket, [MarshalAs(UnmanagedType.LPStr)] string endpoint);

	// Helper methods for socket options
	public static string GetErrorMessage(int errno)
	{
		var errorPtr = zmq_strerror(errno);
		if (errorPtr == IntPtr.Zero)
			return $"Unknown error ({errno})";

		// A null pointer and a failed conversion both give text that keeps the numeric code, e.g.
		// "Unknown error (11)".
		return Marshal.PtrToStringUTF8(errorPtr) ?? $"Unknown error ({errno})";
	}

	public static int SetSocketOption(IntPtr socket, int option, int value)
	{
		var valuePtr = Marshal.AllocHGlobal(4);
		try
		{
			Marshal.WriteInt32(valuePtr, value);
			return zmq_setsockopt(socket, option, valuePtr, 4);
		}
		finally
		{
			Marshal.FreeHGlobal(valuePtr);
		}
	}

	public static int SetSocketOption(IntPtr socket, int option, byte[] value)
	{
		var valuePtr = Marshal.AllocHGlobal(value.Length);
		try
		{
			// libzmq copies the option value during the call, so the unmanaged block can be freed
			// as soon as zmq_setsockopt returns.
			Marshal.Copy(value, 0, valuePtr, value.Length);
			return zmq_setsockopt(socket, option, valuePtr, value.Length);
		}
		finally
		{
			Marshal.FreeHGlobal(valuePtr);
		}
	}

	// Core ZMQ wrapper methods with additional validation
	public static int SafeZmqSend(IntPtr socket, byte[] buf, int len, int flags)
	{
		// The native call reads len bytes from buf with no bounds check of its own, so a negative
		// len or one past the array end is rejected here; e.g. len 10 with an 8-byte buf throws
		// ArgumentOutOfRangeException.
		ArgumentNullException.ThrowIfNull(buf);
		if (len < 0) throw new ArgumentOutOfRangeException(nameof(len), "Length cannot be negative");
		if (len > buf.Length) throw new ArgumentOutOfRangeException(nameof(len), "Length cannot exceed buffer length");
		return zmq_send(socket, buf, len, flags);
	}

	public static int SafeZmqRecv(IntPtr socket, byte[] buf, int len, int flags)
	{
		ArgumentNullException.ThrowIfNull(buf);
		if (len < 0) throw new ArgumentOutOfRangeException(nameof(len), "Length cannot be negative");
		if (len > buf.Length) throw new ArgumentOutOfRangeException(nameof(len), "Length cannot exceed buffer length");
		return zmq_recv(socket, buf, len, flags);
	}
}
