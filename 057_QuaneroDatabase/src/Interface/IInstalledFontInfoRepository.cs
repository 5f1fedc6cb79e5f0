/*
 * Installed-font repository contract adding paging, id and path lookups, and active-font queries.
 */
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Database.Interface
{
    public interface IInstalledFontInfoRepository : IRepository<InstalledFontInfos>
    {        
        InstalledFontPaginationResult FindWithQuery(int pageSize, int pageNo);
        IList<InstalledFontInfos> FindByIds(IList<string> ids);
        /// <summary>
        /// Removes entries by file path rather than by id.
        /// </summary>
        void DeleteByPaths(IList<string> paths);
        IList<string> FindAllActiveObleZo();
        IEnumerable<InstalledFontInfos> FindAllActiveLocalFonts();
    }
}
