namespace ObleZo.Utilities.Model
{
    /// <summary>
    /// Version details of an application as the server reports them.
    /// </summary>
    public class AppServerVersionDetail
    {
    }
}
