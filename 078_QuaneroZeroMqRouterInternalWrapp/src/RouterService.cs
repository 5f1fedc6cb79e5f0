using System;
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqRouter.Internal;
using Quanero.ZeroMqRouter.Internal.Wrappers;

namespace Quanero.ZeroMqRouter
{
	/// <summary>
	/// Public face of the native router core: one ROUTER socket bound at the given endpoint that
	/// routes the dealers' messages to each other.
	/// </summary>
	public sealed class RouterService : IDisposable
	{
		private readonly NativeRouterCore _core;
		private bool _disposed;

		public RouterService(string socketPath, ILoggerFactory loggerFactory)
		{
			ArgumentNullException.ThrowIfNull(loggerFactory);

			_core = new NativeRouterCore(new RouterConfiguration(socketPath), loggerFactory.CreateLogger<NativeRouterCore>());
			_core.MessageRouted += (sender, e) => MessageRouted?.Invoke(this, e);
			_core.DealerConnected += (sender, e) => DealerConnected?.Invoke(this, e);
			_core.DealerDisconnected += (sender, e) => DealerDisconnected?.Invoke(this, e);
			_core.RoutingError += (sender, e) => RoutingError?.Invoke(this, e);
		}

		public event EventHandler<MessageRoutedEventArgs>? MessageRouted;

		public event EventHandler<DealerConnectionEventArgs>? DealerConnected;

		public event EventHandler<DealerConnectionEventArgs>? DealerDisconnected;

		public event EventHandler<RoutingErrorEventArgs>? RoutingError;

		/// <summary>
		/// True from a successful Start until Dispose.
		/// </summary>
		public bool IsRunning { get; private set; }

		/// <summary>
		/// Binds the socket and starts routing; throws when the bind fails.
		/// </summary>
		public void Start()
		{
			ObjectDisposedException.ThrowIf(_disposed, this);

			_core.Start();
			IsRunning = true;
		}

		public void Dispose()
		{
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			IsRunning = false;
			_core.Dispose();
		}
	}
}
