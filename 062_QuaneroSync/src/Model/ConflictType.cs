namespace Quanero.Sync.Model
{
    /// <summary>
    /// Says which side a clashing font comes from: another Vallania font or a locally installed
    /// one.
    /// </summary>
    public enum ConflictType
    {
        VallaniaToVallania = 0,
        VallaniaToLocal = 1
    }
}
