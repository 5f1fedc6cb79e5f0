/*
 * Generic repository contract where batch Insert, Upsert and deletes report success as a bool.
 */
namespace Quanero.Database.Interface
{
    public interface IRepository<TEntity>
    {        
        IEnumerable<TEntity> FindAll();        
        TEntity FindById(string id);        
        bool Delete(TEntity entity);        
        bool Insert(IList<TEntity> entities);
        bool Upsert(IList<TEntity> entities);
        bool DeleteAll();
    }
}
