/*
 * Opens a URL in a browser and reports the outcome as a bool.
 */
namespace Quanero.Sharable.Common.Interface;

public interface ISystemProcess
{
    bool OpenBrowser(string url);
}
