/*
 * Holds uninstall progress and status flags for data binding, raising PropertyChanged when they
 * change. IsCancelButtonVisible is computed from IsUninstallStarted and IsUninstallFailed, so both
 * of their setters also notify it. Progress changes of 0.001 or less are dropped to reduce UI
 * updates.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObleZo.UninstallerUI.ViewModels
{

    public class UninstallerViewModal : INotifyPropertyChanged
    {
        private bool _isUninstallStarted;
        private bool _isUninstalling;
        private bool _isUninstallFailed;
        private double _progressValue;
        private string _statusText = "Ready to uninstall fonts";

        public event PropertyChangedEventHandler? PropertyChanged;

        public bool IsUninstallStarted
        {
            get => _isUninstallStarted;
            set
            {
                if (_isUninstallStarted != value)
                {
                    _isUninstallStarted = value;
                    OnPropertyChanged(nameof(IsUninstallStarted));
                    // Needed because IsCancelButtonVisible has no setter of its own and bindings
                    // would otherwise keep a stale value.
                    OnPropertyChanged(nameof(IsCancelButtonVisible)); // Since this affects button visibility
                }
            }
        }

        public bool IsUninstalling
        {
            get => _isUninstalling;
            set
            {
                if (_isUninstalling != value)
                {
                    _isUninstalling = value;
                    OnPropertyChanged(nameof(IsUninstalling));
                }
            }
        }

        public bool IsUninstallFailed
        {
            get => _isUninstallFailed;
            set
            {
                if (_isUninstallFailed != value)
                {
                    _isUninstallFailed = value;
                    OnPropertyChanged(nameof(IsUninstallFailed));
                    OnPropertyChanged(nameof(IsCancelButtonVisible));
                }
            }
        }

        /// <summary>
        /// True while the uninstall has started or after it has failed; it is false only when both
        /// flags are false.
        /// </summary>
        public bool IsCancelButtonVisible => IsUninstallFailed || IsUninstallStarted;
        public double ProgressValue
        {
            get => _progressValue;
            set
            {
                // Only update if there's a significant change to reduce UI updates
                if (Math.Abs(_progressValue - value) > 0.001) // Use a small threshold for comparison
                {
                    _progressValue = value;
                    OnPropertyChanged(nameof(ProgressValue));
                }
            }
        }

        public UninstallerViewModal()
        {
            // This raises PropertyChanged before anyone can subscribe. ProgressValue = 0 below
            // changes nothing, because the field already starts at 0.
            IsUninstallStarted = true;
            IsUninstalling = false;
            IsUninstallFailed = false;
            ProgressValue = 0;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
