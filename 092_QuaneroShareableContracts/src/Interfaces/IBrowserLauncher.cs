/*
 * Declares opening a URL in a browser, with a bool result.
 */
namespace Quanero.Shareable.Contracts.Interfaces;
public interface IBrowserLauncher
{    
    bool OpenUrl(string url);
}
