namespace ObleZo.Utilities.Enums
{
    /// <summary>
    /// Kind of database operation a DbMessage carries.
    /// </summary>
    public enum DbOperation
    {
    }
}
