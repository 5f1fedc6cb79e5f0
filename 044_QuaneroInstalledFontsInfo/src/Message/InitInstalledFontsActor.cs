/*
 * Empty marker message telling the child actor to initialise itself.
 */
namespace Quanero.InstalledFontsInfo.Message;

public class InitInstalledFontsActor
{
    
}
