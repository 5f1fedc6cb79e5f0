namespace ObleZo.HLS.Actors.Messages.Uninstaller
{
    /// <summary>
    /// A message class with no data; its type alone identifies it.
    /// </summary>
    public class RequestUninstallation
    {

    }
}
