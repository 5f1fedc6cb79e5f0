/*
 * Holds the bindable state of the uninstall screen: started, running and failed flags, a progress
 * value starting at 0 and a status line. Each property raises PropertyChanged only when its value
 * changes. IsCancelButtonVisible is computed from two flags, so both of their setters also raise a
 * notification for it. The constructor marks the uninstall as started, so the cancel button is
 * visible from the start.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Quanero.UninstallerUI;

namespace Quanero.UninstallerUI.ViewModels
{
    public class UninstallerViewModal : INotifyPropertyChanged
    {
        private bool _isUninstallStarted;
        private bool _isUninstalling;
        private bool _isUninstallFailed;
        private double _progressValue = 0; // For progress bar

        public event PropertyChangedEventHandler? PropertyChanged;

        public bool IsUninstallStarted
        {
            get => _isUninstallStarted;
            set
            {
                if (_isUninstallStarted != value)
                {
                    _isUninstallStarted = value;
                    OnPropertyChanged();
                    // IsCancelButtonVisible has no setter of its own, so without this extra
                    // notification, bindings would keep showing its old value.
                    OnPropertyChanged(nameof(IsCancelButtonVisible));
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
                    OnPropertyChanged();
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
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(IsCancelButtonVisible));
                }
            }
        }

        public bool IsCancelButtonVisible => IsUninstallFailed || IsUninstallStarted;

        public double ProgressValue
        {
            get => _progressValue;
            set
            {
                // Changes of 0.001 or less are ignored; for example, going from 50 to 50.0005
                // raises nothing.
                if (Math.Abs(_progressValue - value) > 0.001)
                {
                    _progressValue = value;
                    OnPropertyChanged();
                }
            }
        }

        public string StatusText
        {
            get => _statusText;
            set
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The constructor never sets StatusText, so this initializer supplies the first status
        /// shown.
        /// </summary>
        private string _statusText = "Ready to uninstall fonts";

        public UninstallerViewModal()
        {
            // Going from the default false to true raises notifications, but no handler can be
            // attached yet inside the constructor, so none is received.
            IsUninstallStarted = true;
            IsUninstalling = false;
            IsUninstallFailed = false;
            ProgressValue = 0; // Start at zero
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
