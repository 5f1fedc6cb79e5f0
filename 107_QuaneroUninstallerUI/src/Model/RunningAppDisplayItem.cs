/*
 * Display entry holding the name of one running application.
 */
namespace Quanero.UninstallerUI.Model;

public record RunningAppDisplayItem(string AppName);
