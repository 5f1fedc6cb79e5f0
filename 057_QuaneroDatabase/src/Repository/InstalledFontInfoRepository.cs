/*
 * Persists metadata about installed fonts in a Realm database, keyed by an id, and answers lookups
 * by id, path, page and source/state filters. Each method opens its own instance from the stored
 * configuration and disposes it on return. Results are mapped into InstalledFontInfos values
 * through GetBinding while the instance is still open. Insert is all-or-nothing and refuses
 * existing ids, whereas Upsert overwrites them. The filter queries compare Source and State
 * against enum names as strings.
 */
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Enums.Assets;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quanero.Database.Repository
{
    public class InstalledFontInfoRepository : IInstalledFontInfoRepository
    {
        private readonly RealmConfiguration dbConfig;
        public InstalledFontInfoRepository(RealmConfiguration configuration)
        {
            dbConfig = configuration;
        }

        public bool Delete(InstalledFontInfos entity)
        {
                InstalledFontInfosRealm entitytoBeDeleted;
                using Realm dbInstance = GetInstance();
                entitytoBeDeleted = dbInstance.Find<InstalledFontInfosRealm>(entity.Id);
                if (entitytoBeDeleted != null)
                {
                    dbInstance.Write(() =>
                    {
                        dbInstance.Remove(entitytoBeDeleted);
                    });
                    // Returns true once the removal is written, without re-reading the record.
                    return true;
                }

            return false;
        }

        public bool DeleteAll()
        {

            using var instance = GetInstance();
            // RemoveAll without a type clears every object in this realm, not only font records.
            instance.Write(instance.RemoveAll);
            return true;
        }

        public IEnumerable<InstalledFontInfos> FindAll()
        {
            using (var instance = GetInstance())
            {
                IEnumerable<InstalledFontInfosRealm> allfonts = instance.All<InstalledFontInfosRealm>();
                return allfonts != null && allfonts.Any() ? allfonts.Select(GetBinding).ToList() : Array.Empty<InstalledFontInfos>();
            }
        }

        public InstalledFontInfos FindById(string id)
        {
            using var instance = GetInstance();
            InstalledFontInfosRealm fontInfos = instance.Find<InstalledFontInfosRealm>(id);
            return fontInfos != null ? GetBinding(fontInfos) : null;
        }

        public bool Insert(IList<InstalledFontInfos> entities)
        {
            using var instance = GetInstance();
            using Transaction transaction = instance.BeginWrite();
            foreach (InstalledFontInfos entity in entities)
            {
                InstalledFontInfosRealm fontInfo = instance.Find<InstalledFontInfosRealm>(entity.Id);
                if (fontInfo != null)
                {
                    transaction.Rollback();
                    return false;
                }
                instance.Add(GetBindingToRealmObject(entity));
            }
            transaction.Commit();
            return true;
        }

        public bool Upsert(IList<InstalledFontInfos> entities)
        {

                    using var dbInstance = GetInstance();
                    dbInstance.Write(() =>
                    {
                        // Add with update set replaces stored objects whose primary key matches
                        // and inserts the rest, all in one write.
                        dbInstance.Add(entities.Select(GetBindingToRealmObject), update: true);

                        dbInstance.RefreshAsync();
                    });
            return true;
        }

        public InstalledFontPaginationResult FindWithQuery(int pageSize, int pageNo)
        {
            using var instance = GetInstance();
            IEnumerable<InstalledFontInfosRealm> allFonts = instance.All<InstalledFontInfosRealm>();
            // A page size of zero or less returns everything from the start. Example: with 45
            // fonts, pageSize 20 and pageNo 3 give skip 40, take 5 and hasNextPage false, because
            // 40 + 20 is not below 45; pageNo 2 gives skip 20 and hasNextPage true.
            var limit = pageSize > 0 ? pageSize : allFonts.Count();
            var skip = pageNo > 0 ? (pageNo - 1) * pageSize : 0;
            var totalCount = allFonts.Count();
            IEnumerable<InstalledFontInfosRealm> fontList = allFonts.Skip(skip).Take(limit);
            if (!fontList.Any())
            {
                // A page past the end, or an empty store, reports a total of zero and page zero
                // rather than the requested page.
                return new InstalledFontPaginationResult(Array.Empty<InstalledFontInfos>(), 0, 0, false);
            }
            List<InstalledFontInfos> results = fontList.Select(GetBinding).ToList();
            var hasNextPage = skip + limit < totalCount;
            return new InstalledFontPaginationResult(results, totalCount, pageNo, hasNextPage);
        }

        public IList<InstalledFontInfos> FindByIds(IList<string> ids)
        {
            using var instance = GetInstance();
            List<InstalledFontInfosRealm> allFonts = instance.All<InstalledFontInfosRealm>().ToList();
            // Filtering happens in memory after every font is loaded. Ids with no match are
            // skipped, and results keep storage order rather than the order of ids.
            IEnumerable<InstalledFontInfosRealm> datas = allFonts.Where(item => ids.Contains(item.Id));
            return datas?.Select(GetBinding).ToList() ?? [];
        }

        public void DeleteByPaths(IList<string> paths)
        {
            using var dbInstance = GetInstance();
            // Paths are matched in memory against FontPath, and all matches are removed in a
            // single write; unmatched paths are ignored.
            IEnumerable<InstalledFontInfosRealm> data = dbInstance.All<InstalledFontInfosRealm>().AsEnumerable().Where(x => paths.Contains(x.FontPath));
            dbInstance.Write(() =>
            {
                foreach (InstalledFontInfosRealm item in data)
                {
                    dbInstance.Remove(item);
                }
            });
        }

        public IList<string> FindAllActiveObleZo()
        {
            using var instance = GetInstance();
            var sql = "Source == $0 && State == $1";
            // Placeholders $0 and $1 are bound to the enum names, so only records whose Source and
            // State strings equal those names match; only their font paths are returned.
            IQueryable<InstalledFontInfosRealm> datas =
                instance.All<InstalledFontInfosRealm>().Filter(sql,
                                FONT_SOURCE.VALLANIA.ToString(),
                                LOCAL_ASSET_STATE.Active.ToString()
                                );
            return datas.AsEnumerable().Select(x => x.FontPath).ToList();
        }
         public IEnumerable<InstalledFontInfos> FindAllActiveLocalFonts()
        {
            using var instance = GetInstance();
            var sql = "State == $0 && (Source == $1 || Source == $2 || Source == $3)";
            // Matches active fonts from any of the three listed sources; State is compared against
            // the literal name.
            IQueryable<InstalledFontInfosRealm> datas =
                instance.All<InstalledFontInfosRealm>().Filter(sql,
                                "Active",
                                FONT_SOURCE.AGENCY.ToString(),
                                FONT_SOURCE.SUBSCRIPTION.ToString(),
                                FONT_SOURCE.LOCAL.ToString()
                                );
            if (datas != null && datas.Any())
            {
                return datas.Select(GetBinding).ToList();
            }
            return Array.Empty<InstalledFontInfos>();
        }

        private Realm GetInstance()
        {
            return Realm.GetInstance(dbConfig);
        }

        private static InstalledFontInfosRealm GetBindingToRealmObject(InstalledFontInfos entity)
        {
            return new InstalledFontInfosRealm(entity);
        }

        /// <summary>
        /// Copies every stored field into a detached value, so the returned object does not depend
        /// on the Realm instance staying open.
        /// </summary>
        private static InstalledFontInfos GetBinding(InstalledFontInfosRealm data) =>
            new InstalledFontInfos(
                  data.Id,
                  data.FontPsName,
                  data.FontName,
                  data.FamilyName,
                  data.FamilyId,
                  data.Source,
                  data.Languages,
                  data.FontFormat,
                  data.FontWeight,
                  data.FontWidth,
                  data.FontStyle,
                  data.FontPath,
                  data.FontMd5,
                  data.StyleIndex,
                  data.Tag,
                  data.VisualProperty,
                  data.State);
    }
}
