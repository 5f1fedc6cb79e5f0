using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quanero.ZeroMqRouter.Internal.Wrappers
{
	/// <summary>
	/// ZeroMQ native library P/Invoke declarations used by the router core.
	/// </summary>
	internal static class NativeZeroMQ
	{
		/// <summary>
		/// The runtime probes platform-specific names from this base, such as libzmq.dylib on macOS
		/// or zmq.dll on Windows.
		/// </summary>
		private const string LibraryName = "zmq";

		internal enum ZmqSocketType
		{
			Router = 6
		}

		internal enum ZmqSocketOption
		{
			ReceiveMore = 13,
			Linger = 17,
			ReceiveTimeout = 27,
			RouterMandatory = 33
		}

		[Flags]
		internal enum ZmqFlags
		{
			None = 0,
			DontWait = 1,
			SendMore = 2
		}

		/// <summary>
		/// Debian's libzmq5 ships only the versioned file name, which the default probing of
		/// LibraryName does not find.
		/// </summary>
		#pragma warning disable CA2255 // runs before the first P/Invoke of this assembly
		[ModuleInitializer]
		internal static void RegisterLibraryResolver()
		{
			NativeLibrary.SetDllImportResolver(typeof(NativeZeroMQ).Assembly, (name, assembly, searchPath) =>
				name == LibraryName && NativeLibrary.TryLoad("libzmq.so.5", out var handle) ? handle : IntPtr.Zero);
		}
		#pragma warning restore CA2255

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr zmq_ctx_new();

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_ctx_destroy(IntPtr context);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr zmq_socket(IntPtr context, ZmqSocketType type);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_close(IntPtr socket);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_bind(IntPtr socket, [MarshalAs(UnmanagedType.LPStr)] string endpoint);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_setsockopt(IntPtr socket, ZmqSocketOption option, IntPtr optval, int optvallen);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_getsockopt(IntPtr socket, ZmqSocketOption option, IntPtr optval, ref int optvallen);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_send(IntPtr socket, [In] byte[] buf, int len, int flags);

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int zmq_errno();

		[DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr zmq_strerror(int errnum);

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

		public static string GetErrorMessage(int errno)
		{
			// The string returned by zmq_strerror belongs to libzmq and is not freed here.
			var errorPtr = zmq_strerror(errno);
			if (errorPtr == IntPtr.Zero)
				return $"Unknown error ({errno})";

			return Marshal.PtrToStringUTF8(errorPtr) ?? $"Unknown error ({errno})";
		}

		public static int SetSocketOption(IntPtr socket, ZmqSocketOption option, int value)
		{
			// libzmq takes integer options by pointer and length, hence the 4-byte native buffer.
			var valuePtr = Marshal.AllocHGlobal(sizeof(int));
			try
			{
				Marshal.WriteInt32(valuePtr, value);
				return zmq_setsockopt(socket, option, valuePtr, sizeof(int));
			}
			finally
			{
				Marshal.FreeHGlobal(valuePtr);
			}
		}
	}
}
