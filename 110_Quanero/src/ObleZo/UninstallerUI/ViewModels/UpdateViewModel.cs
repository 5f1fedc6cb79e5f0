/*
 * Binds an update status message and a progress value, raising PropertyChanged only when either
 * actually changes. The constructor sets the status to the localized text for the updating
 * message.
 */
using ObleZo.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObleZo.UninstallerUI.ViewModels
{
    public class UpdateViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        private string updateStatusText;
        private double progressValue;

        public string UpdateStatusText
        {
            get => updateStatusText;
            set
            {
                if (updateStatusText != value)
                {
                    updateStatusText = value;
                    OnPropertyChanged(nameof(UpdateStatusText));
                }
            }
        }

        public double ProgressValue
        {
            get => progressValue;
            set
            {
                // Exact double comparison, so every distinct value, however close, triggers a
                // notification, unlike the threshold used for uninstall progress.
                if (progressValue != value)
                {
                    progressValue = value;
                    OnPropertyChanged(nameof(ProgressValue));
                }
            }
        }
        public UpdateViewModel()
        {
            // The string is a localization key; the displayed text is whatever value Localization
            // returns for it.
            UpdateStatusText = Localization.GetValueByKey("Updating ObleZo.");
        }

        public void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
