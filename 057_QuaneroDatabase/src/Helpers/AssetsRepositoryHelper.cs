/*
 * Turns an ordered list of field and direction pairs into a chained LINQ ordering over
 * AssetDetailsRealm queries. Each option becomes a property lambda, and the matching Queryable
 * method is called by reflection, because the key type is known only from the chosen property at
 * runtime. The first applied option starts the ordering and each later one adds a tie-breaker.
 */
using Quanero.Database.DataModal;
using Quanero.Database.Enums;
using Quanero.Database.RealmModel;
using Quanero.Sharable.Common.Enums;
using System.Linq.Expressions;

namespace Quanero.Database.Helpers
{
    public static class AssetsRepositoryHelper
    {
        public static IQueryable<AssetDetailsRealm> ApplySorting(
            IQueryable<AssetDetailsRealm> assets,
            AssetSortOptions? sortOptions)
        {
            
            // A null options object means no sorting, so the query comes back unchanged.
            if (sortOptions == null) return assets;
            // Stays null until an option with an ascending or descending order is applied, and
            // that null check picks OrderBy over ThenBy.
            IQueryable<AssetDetailsRealm>? orderedAssets = null;

            foreach (var option in sortOptions.Options)
            {
                var sortField = option.field;
                var order = option.order;

                var param = Expression.Parameter(typeof(AssetDetailsRealm), "x");
                var selector =
                    Expression.Property(param, GetFieldNameFromEnum(sortField));
                // An untyped lambda's ReturnType is the property type, which becomes the second
                // generic argument.
                var lambda = Expression.Lambda(selector, param);

                // Example: [(SERVER_MODIFIED_AT, DESCENDING), (FONT_ID, ASCENDING)] gives
                // OrderByDescending(x => x.ServerModifiedAt).ThenBy(x => x.Id). Any other order
                // value keeps the running result, so a later option can still start the ordering.
                orderedAssets = order switch
                {
                    SORT_ORDER.ASCENDING => orderedAssets is null
                        ? (IQueryable<AssetDetailsRealm>)typeof(Queryable).GetMethods()
                            .Where(m => m.Name == "OrderBy" && m.GetParameters().Length == 2)
                            .Single()
                            .MakeGenericMethod(typeof(AssetDetailsRealm), lambda.ReturnType)
                            .Invoke(null, new object[] { assets, lambda })!
                        : (IQueryable<AssetDetailsRealm>)typeof(Queryable).GetMethods()
                            .Where(m => m.Name == "ThenBy" && m.GetParameters().Length == 2)
                            .Single()
                            .MakeGenericMethod(typeof(AssetDetailsRealm), lambda.ReturnType)
                            .Invoke(null, new object[] { orderedAssets, lambda })!,

                    SORT_ORDER.DESCENDING => orderedAssets is null
                        ? (IQueryable<AssetDetailsRealm>)typeof(Queryable).GetMethods()
                            .Where(m => m.Name == "OrderByDescending" && m.GetParameters().Length == 2)
                            .Single()
                            .MakeGenericMethod(typeof(AssetDetailsRealm), lambda.ReturnType)
                            .Invoke(null, new object[] { assets, lambda })!
                        : (IQueryable<AssetDetailsRealm>)typeof(Queryable).GetMethods()
                            .Where(m => m.Name == "ThenByDescending" && m.GetParameters().Length == 2)
                            .Single()
                            .MakeGenericMethod(typeof(AssetDetailsRealm), lambda.ReturnType)
                            .Invoke(null, new object[] { orderedAssets, lambda })!,
                    _ => orderedAssets
                };
            }

            // An empty option list leaves orderedAssets null, so the input is returned.
            return orderedAssets ?? assets;
        }

        /// <summary>
        /// FONT_ID sorts by Id, and values outside the four members also fall back to Id.
        /// </summary>
        public static string GetFieldNameFromEnum(ASSET_SORT_FIELDS fieldName)
        {
            return fieldName switch
            {
                ASSET_SORT_FIELDS.LOCAL_MODIFIED_AT => nameof(AssetDetailsRealm.LocalModifiedAt),
                ASSET_SORT_FIELDS.SERVER_MODIFIED_AT => nameof(AssetDetailsRealm.ServerModifiedAt),
                ASSET_SORT_FIELDS.FONT_ID => nameof(AssetDetailsRealm.Id),
                ASSET_SORT_FIELDS.CURSOR => nameof(AssetDetailsRealm.Cursor),
                _ => nameof(AssetDetailsRealm.Id),
            };
        }
    }
}
