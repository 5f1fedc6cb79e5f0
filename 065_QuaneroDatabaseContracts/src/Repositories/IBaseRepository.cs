using System.Collections.Generic;

namespace Quanero.Database.Contracts.Repositories;

/// <summary>
/// Provides basic CRUD operations for database repositories. 
/// </summary>
public interface IBaseRepository<T> where T : class
{
    /// <summary>
    /// Returns all existing TEntity records from db
    /// </summary>
    IEnumerable<T> GetAll();

    /// <summary>
    /// Attempts to add a new TEntity item.
    /// </summary>
    /// <param name="entity">Entity item</param>
    void Add(T entity);

    /// <summary>
    /// Attempts to bulk add a list of new TEntity items.
    /// </summary>
    void BulkAdd(IEnumerable<T> entities);

    /// <summary>
    /// Deletes all TEntity items.  Use carefully
    /// </summary>
    void DeleteAll();
}
