namespace Quanero.Database.Contracts.Errors
{
    /// <summary>
    /// Raised when the database needs to be setup for the first time on a device/profile
    /// </summary>
    public class DbSetupRequiredException : DbException
    {
        /// <summary>
        /// Uses a fixed message and sets no inner exception.
        /// </summary>
        public DbSetupRequiredException() : base("Database setup required", null)
        {
        }
    }
}
