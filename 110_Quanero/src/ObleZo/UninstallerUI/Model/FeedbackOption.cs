/*
 * Holds one feedback choice: its display text and whether it is selected.
 */
namespace ObleZo.UninstallerUI.Model;

public class FeedbackOption
{
    public string Text { get; set; }
    public bool IsChecked { get; set; }
}
