/*
 * Offers uninstall reasons as checkable options and reports the chosen ones when feedback is sent.
 * The constructor keeps only the localization entries whose key is in the reason key list and
 * shows their localized text. SendAnalytics maps each checked text back to its key, joins the
 * keys, and passes them with the free-text suggestion to SendAnalyticsEvent, which only logs them.
 * IsButtonEnabled is the one property that raises PropertyChanged.
 */
using Quanero.UninstallerUI.Model;
using Quanero.UninstallerUI.GARRALORUtilities;
using LocalizationHelper = Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Quanero.UninstallerUI.Properties;

namespace Quanero.UninstallerUI.ViewModels;

public class FeedbackViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Each key is matched against the localization dictionary keys, so a key that has no localized
    /// entry produces no option.
    /// </summary>
    private readonly List<string> _feedBackOptionKeys = new()
    {
        Resources.CompetitorFontManager, Resources.NotCompatibleWithMyOS,
        Resources.NotEnoughFonts, Resources.NotNeeded, Resources.ToAvoidMissingFonts
    };

    private bool _isButtonEnabled;

    public ObservableCollection<FeedbackOption> FeedbackOptions { get; set; }
    public event PropertyChangedEventHandler PropertyChanged;
    public string OtherSuggestion { get; set; }

    public bool ShowOtherSuggestionText { get; set; }

    public bool IsButtonEnabled
    {
        get => _isButtonEnabled;
        set
        {
            // Notifies only on a real change, so setting the same value again raises no event.
            if (_isButtonEnabled != value)
            {
                _isButtonEnabled = value;
                OnPropertyChanged(nameof(IsButtonEnabled));
            }
        }
    }

    public FeedbackViewModel()
    {
        // The reasons are the localized entries whose keys are listed above, in the order of the
        // localization file.
        FeedbackOptions = new ObservableCollection<FeedbackOption>(
            LocalizationHelper.Localization.Resources.Where(UninstallReasonFilter)
                .Select(kv => new FeedbackOption { Text = kv.Value, IsChecked = false }));
        IsButtonEnabled = true;
    }

    public async Task SendAnalytics()
    {
        List<string> justificationList = new List<string>();
        foreach (var item in FeedbackOptions)
        {
            if (item.IsChecked)
            {
                // Recovers the key by matching the displayed text. If two entries share that text,
                // the first key found is used.
                var justification = LocalizationHelper.Localization.Resources
                    .FirstOrDefault(x => x.Value == item.Text).Key;
                justificationList.Add(justification);
            }
        }
        try
        {
            // With checked keys A and B this sends "A,B". No checked option, or an empty or null
            // suggestion, sends "N/A" instead.
            await SendAnalyticsEvent(justificationList.Count > 0 ? string.Join(",", justificationList) : "N/A",
                string.IsNullOrEmpty(OtherSuggestion) ? "N/A" : OtherSuggestion);
        }
        catch (Exception e)
        {
            // A failure here is logged and swallowed, so sending feedback never throws to the
            // caller.
            Log.Warning("Analytics not available: {Error}", e.Message);
        }
    }

    private static async Task SendAnalyticsEvent(string userJustification, string otherJustification)
    {
        // Only logs the values; nothing is sent anywhere.
        Log.Information("Analytics disabled - userJustification: {UserJustification}, otherJustification: {OtherJustification}", userJustification, otherJustification);
        await Task.CompletedTask;
    }

    public void OnPropertyChanged([CallerMemberName] string name = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// Used as the Where predicate in the constructor.
    /// </summary>
    private bool UninstallReasonFilter(KeyValuePair<string, string> kv)
    {
        return _feedBackOptionKeys.Contains(kv.Key);
    }
}
