/*
 * Exposes the update screen's two status texts and its progress value as bindable properties that
 * notify only on a real change. Both texts are looked up through the localization helper at
 * construction, with the English sentences themselves used as keys.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quanero.UninstallerUI.GARRALORUtilities.LocalizationHelper;
using Serilog;

namespace Quanero.UninstallerUI.ViewModels
{
    public class UpdateViewModel : INotifyPropertyChanged
    {
        private string _updateStatusText = string.Empty;
        private string _updateInProgressStateText = string.Empty;
        private double _progressValue = 0; // For progress bar

        public event PropertyChangedEventHandler? PropertyChanged;
        public string UpdateStatusText
        {
            get => _updateStatusText;
            set
            {
                if (_updateStatusText != value)
                {
                    _updateStatusText = value;
                    OnPropertyChanged();
                }
            }
        }
        public string UpdateInProgressStateText
        {
            get => _updateInProgressStateText;
            set
            {
                if (_updateInProgressStateText != value)
                {
                    _updateInProgressStateText = value;
                    OnPropertyChanged();
                }
            }
        }
        public double ProgressValue
        {
            get => _progressValue;
            set
            {
                // Progress changes of 0.001 or less are not reported; the value starts at 0, and
                // the constructor leaves it there.
                if (Math.Abs(_progressValue - value) > 0.001)
                {
                    _progressValue = value;
                    OnPropertyChanged();
                }
            }
        }
        
        public UpdateViewModel()
        {
            // Going from the initial empty string to the looked-up text counts as a change, but no
            // subscriber can exist yet during construction.
            UpdateStatusText = Localization.GetValueByKey("Updating your Vallania app...");
            UpdateInProgressStateText = Localization.GetValueByKey("We are updating the app for you.");
        }

        /// <summary>
        /// Public, so code outside the class can raise a notification. When the name is omitted,
        /// the compiler supplies the calling member's name.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
