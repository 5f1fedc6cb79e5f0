using System.Collections.Generic;

namespace Quanero.Database.Contracts.Repositories;

/// <summary>
/// Provides basic CRUD operations for database repositories. 
/// </summary>
public interface IEntityRepository<T> : IBaseRepository<T> where T : class
{
    /// <summary>
    /// Gets a single entity based on the provided id.
    /// </summary>
    T GetById(string id);

    /// <summary>
    /// Attempts to update the provided entity in the database.
    /// Update is performed for all non-empty, non-default or non-null values of TEntity.
    /// </summary>
    /// <param name="entity">Entity to be updated in the database</param>
    void Update(T entity);

    /// <summary>
    /// Attempts to delete the provided entity from the database.
    /// </summary>
    /// <param name="entity">Entity to be deleted from the database</param>
    void Delete(T entity);

    /// <summary>
    /// Batch form of Update. GetAll, Add, BulkAdd and DeleteAll come from IBaseRepository, so this
    /// interface adds only the id-based and update or delete members.
    /// </summary>
    void BulkUpdate(IEnumerable<T> entities);
}
