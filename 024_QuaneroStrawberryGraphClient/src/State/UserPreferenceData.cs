/*
 * Combines a user's app preference, a nullable AppPreferenceType value, with the notification
 * preferences held in PreferencesData, whose rows are PreferenceRowData.
 */
using System;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class UserPreferenceData
    {
        /// <summary>
        /// Either part may be null independently, so a record may carry an app preference without
        /// notification preferences. Only a null __typename throws ArgumentNullException.
        /// </summary>
        public UserPreferenceData(string __typename, global::Quanero.Strawberry.GraphClient.AppPreferenceType? appPreference = null, global::Quanero.Strawberry.GraphClient.State.PreferencesData? notificationPreferences = null)
        {
            this.__typename = __typename ?? throw new global::System.ArgumentNullException(nameof(__typename));
            AppPreference = appPreference;
            NotificationPreferences = notificationPreferences;
        }

        public string __typename { get; }

        public global::Quanero.Strawberry.GraphClient.AppPreferenceType? AppPreference { get; }

        public global::Quanero.Strawberry.GraphClient.State.PreferencesData? NotificationPreferences { get; }
    }
}
