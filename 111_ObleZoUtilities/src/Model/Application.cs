namespace ObleZo.Utilities.Model
{
    /// <summary>
    /// Details of an application to download.
    /// </summary>
    public class Application
    {
    }
}
