namespace Quanero.Sharable.Common.DataModal
{
    /// <summary>
    /// The signed-in user as logs tag it.
    /// </summary>
    public class LoggerUserDetails
    {
        public string UserId { get; set; }
        public string Email { get; set; }
    }
}
