namespace Quanero.AuthManager.Actors
{
    using Akka.Actor;
    using Akka.Event;
    using Quanero.AuthManager.Contracts.ActorMessages;
    using Quanero.AuthManager.Contracts.Enums;
    using Quanero.AuthManager.Contracts.Interfaces;
    using Quanero.AuthManager.Contracts.Models;
    using Quanero.HttpClient.Contracts.Interfaces;

    /// <summary>
    /// Keeps the access token on the shared auth header provider in step with sign-in state and
    /// acknowledges every message with true.
    /// </summary>
    public class AuthStatusChangeHandlerActor : ReceiveActor
    {
        private readonly ILoggingAdapter _logger;
        private readonly IHeaderProviderRegistry _headerProviderRegistry;
        private readonly IAuthHeaderProvider _authHeaderProvider;

        private readonly IActorRef _authManagerWorkerActor;

        public string Name { get; }

        public AuthStatusChangeHandlerActor(
            IActorRef authManagerWorkerActor,
            IHeaderProviderRegistry headerProviderRegistry,
            IAuthHeaderProvider authHeaderProvider)
        {
            _logger = Context.GetLogger();
            _authManagerWorkerActor = authManagerWorkerActor;
            _headerProviderRegistry = headerProviderRegistry;
            _authHeaderProvider = authHeaderProvider;
            Name = Self.Path.Name;

            Receive<AuthStateChanged>(HandleAuthStateChanged);
            Receive<AccessTokenRefreshed>(HandleAccessTokenRefreshed);
            // The header provider asks this actor (its RefreshTokenActor) for a refresh; the worker
            // does it and replies to the original asker.
            Receive<RefreshToken>(msg => _authManagerWorkerActor.Forward(msg));
        }

        /// <summary>
        /// Handle auth state changed
        /// </summary>
        /// <param name="stateChange">The state change</param>
        private void HandleAuthStateChanged(AuthStateChanged stateChange)
        {
            // The finally block acknowledges the sender even when handling throws.
            try
            {
                _logger.Debug("Received AuthStateChanged: {PreviousState} -> {CurrentState}",
                   stateChange.PreviousState, stateChange.CurrentState);

                // If the state change is to Logged In, set the auth header provider context
                if (stateChange.CurrentState == AuthState.LoggedIn &&
                    stateChange.StateData is LoggedInStateData state)
                {
                    // LoggedIn with state data of any other type falls through to the else branch
                    // and removes the provider.
                    RegisterHeaderProvider();
                    _authHeaderProvider.SetContext(new AuthHeaderContext
                    {
                        AccessToken = state.AccessToken,
                        AccessTokenExpiresAt = state.AccessTokenExpiresAt,
                        RefreshTokenActor = Self
                    });
                }
                // Else, clear the auth header provider context if it exists
                else
                {
                    // Every state other than LoggedIn, including a repeated sign-out, removes the
                    // provider and clears its context.
                    _headerProviderRegistry.RemoveProvider(_authHeaderProvider.Name);
                    _authHeaderProvider.ClearContext();
                }
            }
            finally
            {
                // Notify the sender that the message was processed
                Sender.Tell(true);
            }
        }

        /// <summary>
        /// Handle access token refreshed
        /// </summary>
        /// <param name="accessTokenRefreshed">The access token refreshed</param>
        private void HandleAccessTokenRefreshed(AccessTokenRefreshed accessTokenRefreshed)
        {
            _logger.Debug("Received AccessTokenRefreshed");
            // Only the context is replaced; the provider's registration is left unchanged.
            _authHeaderProvider.SetContext(new AuthHeaderContext
            {
                AccessToken = accessTokenRefreshed.AccessToken,
                AccessTokenExpiresAt = accessTokenRefreshed.AccessTokenExpiresAt,
                RefreshTokenActor = Self
            });
            // Notify the sender if any
            Sender.Tell(true);
        }

        /// <summary>
        /// Register the auth header provider with the header provider registry
        /// </summary>
        private void RegisterHeaderProvider()
        {
            // The check looks up this actor's Name, not the provider's Name.
            if (_headerProviderRegistry.HasProvider(Name))
            {
                _logger.Warning("Header provider with name {Name} is already registered. Skipping registration.", Name);
                return;
            }

            _headerProviderRegistry.RegisterProvider(_authHeaderProvider);
        }
    }
}
