namespace Quanero.LogIn.Data
{
    /// <summary>
    /// Content of the decoded token: the session cookie the REST calls send.
    /// </summary>
    public class CookieDetailData
    {
        public string Cookie { get; set; }
    }
}
