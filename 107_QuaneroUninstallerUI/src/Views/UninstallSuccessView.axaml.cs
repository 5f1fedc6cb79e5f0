using Avalonia.Controls;
using Avalonia.Interactivity;

namespace Quanero.UninstallerUI.Views;

/// <summary>
/// Shown in place of the confirmation view once the service's uninstall run exited with 0.
/// </summary>
public partial class UninstallSuccessView : UserControl
{
    public UninstallSuccessView()
    {
        InitializeComponent();
    }

    private void OnCloseClicked(object? sender, RoutedEventArgs e)
    {
        (TopLevel.GetTopLevel(this) as Window)?.Close();
    }
}
