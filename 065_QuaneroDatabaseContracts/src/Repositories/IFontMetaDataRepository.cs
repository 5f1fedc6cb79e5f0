/*
 * Storage contract for font metadata lookups by font id, MD5 and psName, plus deletion by MD5 and
 * a query named for 3pf fonts.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontMetaDataRepository : IEntityRepository<FontMetaData>
{
    IDictionary<string, FontMetaData> GetByFontIds(IEnumerable<string> fontIds);
    IDictionary<string, FontMetaData> GetByMd5s(IEnumerable<string> md5s);
    /// <summary>
    /// GetByMd5s returns one record per key, while this returns a list that can hold several
    /// records.
    /// </summary>
    IList<FontMetaData> GetAllByMd5s(IEnumerable<string> md5s);
    IList<FontMetaData> GetByPsNames(IEnumerable<string> psNames);
    IList<FontMetaData> DeleteByMd5s(IEnumerable<string> md5s);
    IList<FontMetaData> GetAll3pfFonts();
}
