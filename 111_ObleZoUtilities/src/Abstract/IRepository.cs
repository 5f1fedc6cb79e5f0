namespace ObleZo.Utilities.Abstract;

/// <summary>
/// Store of records of one kind.
/// </summary>
public interface IRepository<T>
{
    T[] FindAll();

    /// <summary>
    /// Inserts the records, replacing stored ones with the same key.
    /// </summary>
    void Upsert(T[] items);
}
