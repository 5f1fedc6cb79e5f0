using System;
using System.IO;

namespace Quanero.ZeroMqRouter.Internal
{
	/// <summary>
	/// Settings of one router: the endpoint it binds and how it treats the socket file.
	/// </summary>
	internal sealed class RouterConfiguration
	{
		private const string IpcScheme = "ipc://";

		/// <summary>
		/// Creates the configuration for an endpoint such as "ipc:///path/to/router.sock".
		/// </summary>
		public RouterConfiguration(string socketPath)
		{
			if (string.IsNullOrWhiteSpace(socketPath))
			{
				throw new ArgumentException("Socket path is required", nameof(socketPath));
			}

			SocketPath = socketPath;

			// Only ipc endpoints have a file behind them; other transports leave both empty.
			if (socketPath.StartsWith(IpcScheme, StringComparison.OrdinalIgnoreCase))
			{
				SocketFilePath = socketPath.Substring(IpcScheme.Length);
				SocketDirectory = Path.GetDirectoryName(SocketFilePath) ?? string.Empty;
			}
		}

		/// <summary>
		/// The endpoint passed to zmq_bind.
		/// </summary>
		public string SocketPath { get; }

		public string SocketFilePath { get; } = string.Empty;

		public string SocketDirectory { get; } = string.Empty;

		public bool AutoCreateSocketDirectory { get; init; } = true;

		public bool AutoCleanupSocket { get; init; } = true;

		/// <summary>
		/// Receive timeout in milliseconds; it must stay well below the 5 s Stop waits for the loop.
		/// </summary>
		public int ReceiveTimeout { get; init; } = 1000;

		/// <summary>
		/// Largest accepted frame in bytes.
		/// </summary>
		public int MaxMessageSize { get; init; } = 104857600;
	}
}
