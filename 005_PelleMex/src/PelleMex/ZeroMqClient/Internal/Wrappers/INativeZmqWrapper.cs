using System;

namespace PelleMex.ZeroMqClient.Internal.Wrappers;

/// <summary>
/// The native libzmq calls ZeroMqClient makes; NativeZmqWrapper forwards them to libzmq.
/// </summary>
internal interface INativeZmqWrapper
{
	IntPtr CreateContext();

	int DestroyContext(IntPtr context);

	IntPtr CreateSocket(IntPtr context, int type);

	int CloseSocket(IntPtr socket);

	int Connect(IntPtr socket, string endpoint);

	int Disconnect(IntPtr socket, string endpoint);

	int SetSocketOptionBytes(IntPtr socket, int option, byte[] value);

	int SetSocketOptionInt(IntPtr socket, int option, int value);

	int Send(IntPtr socket, byte[] buf, int len, int flags);

	/// <summary>
	/// Every message initialised here must be released with MessageClose, including after a failed
	/// receive.
	/// </summary>
	int MessageInit(IntPtr msg);

	int MessageRecv(IntPtr msg, IntPtr socket, int flags);

	int MessageClose(IntPtr msg);

	int MessageSize(IntPtr msg);

	/// <summary>
	/// The pointer is valid only until MessageClose, so copy the bytes out first.
	/// </summary>
	IntPtr MessageData(IntPtr msg);

	int GetSocketOption(IntPtr socket, int option, IntPtr optval, ref int optvallen);

	/// <summary>
	/// Read right after the failing call, before another libzmq call can change it.
	/// </summary>
	int GetErrno();

	string GetErrorMessage(int errno);
}
