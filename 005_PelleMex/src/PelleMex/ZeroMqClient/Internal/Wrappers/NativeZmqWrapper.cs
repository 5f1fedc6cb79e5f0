/*
 * Implements INativeZmqWrapper by forwarding each call one-to-one to NativeZeroMQ, so code written
 * against the interface can run on the real library or on another implementation. Native return
 * codes pass through unchanged; the cause of a failure is read afterwards with GetErrno.
 */
using System;

namespace PelleMex.ZeroMqClient.Internal.Wrappers;

internal sealed class NativeZmqWrapper : INativeZmqWrapper
{
	public IntPtr CreateContext() => NativeZeroMQ.zmq_ctx_new();

	public int DestroyContext(IntPtr context) => NativeZeroMQ.zmq_ctx_destroy(context);

	public IntPtr CreateSocket(IntPtr context, int type) => NativeZeroMQ.zmq_socket(context, type);

	public int CloseSocket(IntPtr socket) => NativeZeroMQ.zmq_close(socket);

	public int Connect(IntPtr socket, string endpoint) => NativeZeroMQ.zmq_connect(socket, endpoint);

	public int Disconnect(IntPtr socket, string endpoint) => NativeZeroMQ.zmq_disconnect(socket, endpoint);

	public int SetSocketOptionBytes(IntPtr socket, int option, byte[] value) =>
		NativeZeroMQ.SetSocketOption(socket, option, value);

	public int SetSocketOptionInt(IntPtr socket, int option, int value) =>
		NativeZeroMQ.SetSocketOption(socket, option, value);

	/// <summary>
	/// Calls zmq_send directly rather than SafeZmqSend, so callers must keep len within buf.
	/// </summary>
	public int Send(IntPtr socket, byte[] buf, int len, int flags) => NativeZeroMQ.zmq_send(socket, buf, len, flags);

	public int MessageInit(IntPtr msg) => NativeZeroMQ.zmq_msg_init(msg);

	public int MessageRecv(IntPtr msg, IntPtr socket, int flags) => NativeZeroMQ.zmq_msg_recv(msg, socket, flags);

	public int MessageClose(IntPtr msg) => NativeZeroMQ.zmq_msg_close(msg);

	public int MessageSize(IntPtr msg) => NativeZeroMQ.zmq_msg_size(msg);

	public IntPtr MessageData(IntPtr msg) => NativeZeroMQ.zmq_msg_data(msg);

	public int GetSocketOption(IntPtr socket, int option, IntPtr optval, ref int optvallen) =>
		NativeZeroMQ.zmq_getsockopt(socket, option, optval, ref optvallen);

	/// <summary>
	/// libzmq keeps errno per thread, so this must be read on the thread that made the failing
	/// call, before any other zmq call.
	/// </summary>
	public int GetErrno() => NativeZeroMQ.zmq_errno();

	public string GetErrorMessage(int errno) => NativeZeroMQ.GetErrorMessage(errno);
}
