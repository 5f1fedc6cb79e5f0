/*
 * Wraps a RouterService so callers can start, stop and watch a router through IZeroMqRouter. Start
 * replaces any existing service, subscribes to its four events and starts it, while Shutdown
 * detaches those handlers and disposes it. The connection handlers keep a set of dealer ids and a
 * count under _routerLock, which also guards every property read. Each event is then forwarded to
 * this adapter's own subscribers after the lock is released. Dispose runs Shutdown once, and any
 * later Start throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqRouter.Contracts.Interfaces;

namespace Quanero.ZeroMqRouter.Core;

/// <summary>
/// Adapter implementation of IZeroMqRouter that wraps RouterService.
/// </summary>
public sealed class ZeroMqRouterAdapter(ILogger<ZeroMqRouterAdapter> logger, ILoggerFactory loggerFactory)
    : IZeroMqRouter
{
    private readonly ILogger<ZeroMqRouterAdapter> _logger = logger;
    private readonly ILoggerFactory _loggerFactory = loggerFactory;
    /// <summary>
    /// Null until Start runs and again after Shutdown, and IsRunning reports false in that state.
    /// </summary>
    private RouterService? _router;
    private readonly Lock _routerLock = new Lock();
    private bool _disposed;
    /// <summary>
    /// Holds ids of dealers that connected and have not yet disconnected; adding a duplicate or
    /// removing an unknown id leaves the set unchanged.
    /// </summary>
    private readonly HashSet<string> _connectedDealers = [];

    /// <summary>
    /// Taken from each event's TotalDealers rather than from the set's size, so the two can differ.
    /// </summary>
    private int ConnectedDealerCount { get; set; }

    /// <inheritdoc />
    public bool IsRunning
    {
        get
        {
            using Lock.Scope scope = _routerLock.EnterScope();
            return _router?.IsRunning ?? false;
        }
    }

    int IZeroMqRouter.ConnectedDealerCount
    {
        get
        {
            using Lock.Scope scope = _routerLock.EnterScope();
            return this.ConnectedDealerCount;
        }
    }

    /// <inheritdoc />
    public IReadOnlyList<string> ConnectedDealers
    {
        get
        {
            using Lock.Scope scope = _routerLock.EnterScope();
            // Copies the set under the lock so callers get a snapshot they can enumerate while
            // connections keep changing.
            return _connectedDealers.ToList().AsReadOnly();
        }
    }

    /// <inheritdoc />
    public event EventHandler<DealerConnectionEventArgs>? DealerDisconnected;

    /// <inheritdoc />
    public event EventHandler<DealerConnectionEventArgs>? DealerConnected;

    /// <inheritdoc />
    public event EventHandler<RoutingErrorEventArgs>? RoutingError;

    /// <inheritdoc />
    public void Start(string socketPath)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);

        using Lock.Scope scope = _routerLock.EnterScope();

        // Calling Start again drops the current service first, and the dealer state is reset so it
        // reflects only the new socket.
        _router?.Dispose();

        _connectedDealers.Clear();
        ConnectedDealerCount = 0;

        _router = new RouterService(socketPath, _loggerFactory);
        _router.MessageRouted += OnMessageRouted;
        _router.DealerConnected += OnDealerConnected;
        _router.DealerDisconnected += OnDealerDisconnected;
        _router.RoutingError += OnRoutingError;

        _router.Start();
    }

    /// <inheritdoc />
    public void Shutdown()
    {
        using Lock.Scope scope = _routerLock.EnterScope();
        // When nothing was started, only the dealer state below is cleared.
        if (_router is not null)
        {
            _logger.LogInformation("Stopping ZeroMQ router");

            // Handlers come off before Dispose so nothing the old service raises afterwards
            // reaches this adapter or its subscribers.
            _router.MessageRouted -= OnMessageRouted;
            _router.DealerConnected -= OnDealerConnected;
            _router.DealerDisconnected -= OnDealerDisconnected;
            _router.RoutingError -= OnRoutingError;

            _router.Dispose();
            _router = null;
        }

        _connectedDealers.Clear();
        ConnectedDealerCount = 0;
    }

    private void OnRoutingError(object? sender, RoutingErrorEventArgs e)
    {
        if (e.Exception is not null)
        {
            _logger.LogError(
                e.Exception,
                "[ROUTER ERROR] {Message} (Code: {ErrorCode})",
                e.Message,
                e.ErrorCode);
        }
        else
        {
            _logger.LogWarning(
                "[ROUTER ERROR] {Message} (Code: {ErrorCode})",
                e.Message,
                e.ErrorCode);
        }

        // Errors carrying an exception are logged as errors and the rest as warnings, then the
        // event is passed on with the original sender.
        RoutingError?.Invoke(sender, e);
    }

    private void OnMessageRouted(object? sender, MessageRoutedEventArgs e)
    {
        _logger.LogInformation(
            "[ROUTER] Message routed: {EventType} from {SenderId} to {TargetId} ({DataLength} bytes)",
            e.EventType,
            e.SenderId,
            e.TargetId,
            e.EventData.Length);
    }

    private void OnDealerConnected(object? sender, DealerConnectionEventArgs e)
    {
        using (Lock.Scope scope = _routerLock.EnterScope())
        {
            _connectedDealers.Add(e.DealerId);
            ConnectedDealerCount = e.TotalDealers;
        }

        _logger.LogInformation(
            "[ROUTER] Dealer connected: {DealerId} (Total: {TotalDealers})",
            e.DealerId,
            e.TotalDealers);

        // Raised after the lock scope ends, so subscribers run without holding _routerLock.
        DealerConnected?.Invoke(sender, e);
    }

    private void OnDealerDisconnected(object? sender, DealerConnectionEventArgs e)
    {
        using (Lock.Scope scope = _routerLock.EnterScope())
        {
            _connectedDealers.Remove(e.DealerId);
            ConnectedDealerCount = e.TotalDealers;
        }

        _logger.LogInformation(
            "[ROUTER] Dealer disconnected: {DealerId} (Total: {TotalDealers})",
            e.DealerId,
            e.TotalDealers);

        DealerDisconnected?.Invoke(sender, e);
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _logger.LogInformation("Disposing ZeroMqRouterAdapter");
        // Shutdown runs before _disposed is set, and a second Dispose returns at the check above.
        Shutdown();
        _disposed = true;
    }
}
