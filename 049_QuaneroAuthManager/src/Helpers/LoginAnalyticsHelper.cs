using Akka.Actor;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;
using Quanero.AuthManager.Contracts.Enums;

namespace Quanero.AuthManager.Helpers
{
    /// <summary>
    /// Events are sent with Tell (fire-and-forget). Callers get no confirmation that an event was
    /// tracked.
    /// </summary>
    public static class LoginAnalyticsHelper
    {
        /// <summary>
        /// Fires an Adobe Analytics event through the analytics actor.
        /// </summary>
        /// <param name="analyticsActor">The analytics actor reference to send messages to.</param>
        /// <param name="eventName">The event name to track.</param>
        /// <param name="pageError">Optional page error data for error events.</param>
        public static void FireEvent(IActorRef analyticsActor, AdobeAnalyticsEventName eventName, PageError? pageError = null)
        {
            // The string name and the enum are both set from the same value, so they always agree.
            var adobeEvent = new AdobeAnalyticsEvent
            {
                EventName = eventName.ToEventName(),
                EventNameEnum = eventName,
                PageError = pageError
            };
            analyticsActor.Tell(new TrackEventMessage(adobeEvent));
        }

        /// <summary>
        /// Fires an analytics event for login failure.
        /// </summary>
        public static void FireLoginError(IActorRef analyticsActor, LoginErrorCode? errorCode, string? errorMessage)
        {
            // A null code becomes "Unknown" in both ErrorCode and ErrorType, and a null message
            // becomes "Login failed". Every failure is sent as a TriedLogin event.
            PageError pageError = new PageError
            {
                ErrorCode = errorCode?.ToString() ?? "Unknown",
                ErrorMessage = errorMessage ?? "Login failed",
                ErrorType = errorCode?.ToString() ?? "Unknown"
            };
            FireEvent(analyticsActor, AdobeAnalyticsEventName.LoginError, pageError);
        }
    }
}
