/*
 * Collects uninstall feedback from a list of localized checkbox options plus a free-text
 * suggestion, and reports it to two analytics services. The constructor builds the options by
 * picking out the localized texts whose resource keys appear in the fixed key list. SendAnalytics
 * maps each checked option's text back to its key and passes the joined keys and the suggestion to
 * SendAnalyticsEvent. That method posts a Heap payload first and then an Adobe payload, each
 * serialized without null values. All analytics exceptions are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Quanero.Sharable;
using Quanero.Sharable.Common.Concrete;
using Quanero.Sharable.Common.DataModal.Analytics;
using ObleZo.UninstallerUI.GARRALORUtilities.AnalyticsHelper;
using ObleZo.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using ObleZo.UninstallerUI.Model;
using ObleZo.UninstallerUI.GARRALORUtilities.Configuration;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;
using Serilog;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe;
using Payload = Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;

namespace ObleZo.UninstallerUI.ViewModels
{
    public class FeedbackViewModel:INotifyPropertyChanged
    {
        private bool showOtherSuggestionText = false;
        private ObservableCollection<FeedbackOption> options = new ObservableCollection<FeedbackOption>();

        private readonly IAnalyticsClient analyticsClient;
        private readonly ISystemInfo systemInfo;
        private readonly IBuildInfo buildInfo;
        private readonly IAppConfigManager appConfigManager;
        private readonly IAdobeAnalyticsHelper adobeAnalyticsHelper;
        /// <summary>
        /// Shared by both payload serializations, so null-valued properties are left out of the
        /// JSON instead of being written as null.
        /// </summary>
        private readonly JsonSerializerSettings jsonSettingsToIgnoreNullValue = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public event PropertyChangedEventHandler? PropertyChanged;

        private bool _isButtonEnabled = true;
        /// <summary>
        /// These strings are used as lookup keys into Localization.Resources and are also the
        /// values reported in analytics. A key with no matching resource simply yields no option.
        /// </summary>
        private List<string> FeedBackOptionKeys = new()
        {
            "The variety of fonts available is less",
            "There are issues with syncing and activation",
            "It is difficult to share and organize fonts",
            "The app is not user-friendly",
            "It is difficult to manage fonts",
            "It isn't easy to import fonts",
            "It is difficult to search for the right fonts"
        };
        public ObservableCollection<FeedbackOption> FeedbackOptions { get; set; }
        public string OtherSuggestion { get; set; }

        public bool ShowOtherSuggestionText { set => showOtherSuggestionText = value; }
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, so setting the same value
        /// twice notifies bindings once.
        /// </summary>
        public bool IsButtonEnabled
        {
            get => _isButtonEnabled;
            set
            {
                if (_isButtonEnabled != value)
                {
                    _isButtonEnabled = value;
                    OnPropertyChanged(nameof(IsButtonEnabled));
                }
            }
        }

        public FeedbackViewModel(IAnalyticsClient analyticsClient, IAppConfigManager appConfigManager, IAdobeAnalyticsHelper adobeAnalyticsHelper)
        {
            this.analyticsClient = analyticsClient;
            this.appConfigManager = appConfigManager;
            this.adobeAnalyticsHelper = adobeAnalyticsHelper;
            systemInfo = new SystemInfo();
            buildInfo = new BuildInfo();
            ShowOtherSuggestionText = false;

            // Keeps only resource entries whose key is in the list. Option order therefore follows
            // the enumeration order of Localization.Resources, not the order of the key list.
            // ToDictionary would throw if the filtered entries contained the same key twice.
            var FeedbackOptionsDict = Localization.Resources
                .Where(kv => FeedBackOptionKeys.Contains(kv.Key))
                .ToDictionary(kv => kv.Key, kv => kv.Value);

            // Only the localized text is stored on each option, all unchecked. This is why
            // SendAnalytics has to look the key up again from the text.
            FeedbackOptions = new ObservableCollection<FeedbackOption>(
                FeedbackOptionsDict.Select(kv => new FeedbackOption
                    {
                        Text = kv.Value,
                        IsChecked = false
                    })
            );
        }

        public async Task SendAnalytics()
        {
            List<string> selectedOptions = new List<string>();
            foreach (var item in FeedbackOptions)
            {
                if (item.IsChecked)
                {
                    // Reverse lookup by displayed text. If two resources share that text, the
                    // first key found is used. If none matches, the default pair's null key is
                    // added.
                    var key = Localization.Resources.FirstOrDefault(x => x.Value == item.Text).Key;
                    selectedOptions.Add(key);
                }
            }
            try
            {
                // For example, with "The app is not user-friendly" and "It is difficult to manage
                // fonts" checked and no suggestion, this sends "The app is not user-friendly,It is
                // difficult to manage fonts" and "N/A". With nothing checked, both values are
                // "N/A".
                await SendAnalyticsEvent(selectedOptions.Any() ? string.Join(",", selectedOptions) : "N/A", string.IsNullOrEmpty(OtherSuggestion) ? "N/A" : OtherSuggestion);
            }
            catch (Exception ex)
            {
                // Any failure in either analytics send ends up here and is only logged, so
                // feedback submission never throws to the UI.
                Log.Warning("Analytics not available: {Error}", ex.Message);
            }
        }

        private async Task SendAnalyticsEvent(string userJustification, string otherJustification)
        {
            AnalyticsProperties analyticsProperties = new AnalyticsProperties
            {
                OS = systemInfo.Platform.ToString(),
                OsVersion = systemInfo.OsVersion,
                ClientVersion = buildInfo.Version,
                AppName = buildInfo.ApplicationName,
                Arch = systemInfo.CpuArchitecture.ToString(),
                DeviceID = systemInfo.MachineId,
                UserJustification = userJustification,
                OtherJustification = otherJustification,
            };
            List<AnalyticsEvent> analyticsEvents = new List<AnalyticsEvent>();
            // A single event keyed by the machine id; the same id is reused as the Adobe user
            // identifier.
            analyticsEvents.Add(new AnalyticsEvent(systemInfo.MachineId, AnalyticsEventName.UninstallObleZo, analyticsProperties));

            // The Heap app id comes from the analytics config at send time, not at construction.
            HeapPayload payload = new(appConfigManager.GetAnalyticsConfigOptions().Heap.AppId, analyticsEvents);

            string content = JsonConvert.SerializeObject(payload, Formatting.Indented, jsonSettingsToIgnoreNullValue);

            // A false response is only logged. It does not stop the Adobe send below; only an
            // exception thrown before this point would skip it.
            bool response = await analyticsClient.SendEventAsync(content);
            if (response)
            {
                Log.Information("Sent analytic events successfully.");
            }
            else
            {
                Log.Error("Failed to send analytic events.");
            }
            try
            {
                // Wrapped separately so an Adobe failure is logged here and does not reach the
                // outer handler in SendAnalytics.
                await SendAnalyticsDataToAdobe(userJustification, otherJustification);
            }
            catch (Exception)
            {
                Log.Information("Error while sending analytics data to adobe.");
            }
        }

        private Payload.AppDetails GetAppDetails()
        {
            string cpuArach = systemInfo.CpuArchitecture.ToString();
            // The match is case-sensitive: any architecture string that does not contain "ARM" in
            // capitals is reported as INTEL.
            string processorType = cpuArach.Contains("ARM") ? "ARM" : "INTEL";
            string platFormVersion = $"{systemInfo.Platform} - {systemInfo.OsVersion}";
            return new Payload.AppDetails(buildInfo.ApplicationName,
                                            cpuArach,
                                            buildInfo.Version,
                                            processorType,
                                            systemInfo.MachineId,
                                            platFormVersion,
                                            "Desktop App API",
                                            string.Empty);
        }

        /// <summary>
        /// Carries the same two justification strings as the Heap event. The event type and event
        /// list come from the helper for the uninstall event name.
        /// </summary>
        private async Task<bool> SendAnalyticsDataToAdobe(string userJustification, string otherJustification)
        {
            AdobeAnalyticsProperties adobeAnalyticsProperties = new AdobeAnalyticsProperties
            {
                ApiDetails = new Payload.ApiDetails
                {
                    UserJustification = userJustification,
                    OtherJustification = otherJustification
                },
                UserInfo = new Payload.UserInfo { Ecid = systemInfo.MachineId },
                AppDetails = GetAppDetails(),
                Events = adobeAnalyticsHelper.GetEvents(AnalyticsEventName.UninstallObleZo)
            };
            string eventType = adobeAnalyticsHelper.GetEventType(AnalyticsEventName.UninstallObleZo);
            AdobeAnalyticsEvent adobeAnalyticsEvent = new AdobeAnalyticsEvent(systemInfo.MachineId,
                AnalyticsEventName.UninstallObleZo,
                eventType,
                adobeAnalyticsProperties);

            // Uses the Adobe section of the same analytics config that supplies the Heap app id.
            AdobePayload adobePayload = new AdobePayload(appConfigManager.GetAnalyticsConfigOptions().Adobe, adobeAnalyticsEvent);

            string content = JsonConvert.SerializeObject(adobePayload, Formatting.Indented, jsonSettingsToIgnoreNullValue);
            bool response = await analyticsClient.SendAdobeEventAsync(content);
            if (response)
            {
                Log.Information("Sent analytic events successfully.");
            }
            else
            {
                Log.Error("Failed to send analytic events.");
            }
            // Returns the service's success flag; failure is already logged above.
            return response;
        }

        /// <summary>
        /// With CallerMemberName, calling this from a property setter without an argument uses that
        /// property's name.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
