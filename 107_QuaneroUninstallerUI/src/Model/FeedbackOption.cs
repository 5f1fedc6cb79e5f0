/*
 * One selectable feedback choice: its label and whether it is ticked.
 */
namespace Quanero.UninstallerUI.Model;

public class FeedbackOption
{
	public bool IsChecked { get; set; }
	public string Text { get; set; } = string.Empty;
}
