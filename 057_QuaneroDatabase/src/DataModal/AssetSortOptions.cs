/*
 * Holds an immutable, ordered list of sort field and direction pairs.
 */
using Quanero.Database.Enums;
using Quanero.Sharable.Common.Enums;
using System.Collections.Immutable;

namespace Quanero.Database.DataModal
{
    /// <summary>
    /// The pair order is the sort priority.
    /// </summary>
    public class AssetSortOptions(IImmutableList<(ASSET_SORT_FIELDS field, SORT_ORDER order)> opts)
    {
        public IImmutableList<(ASSET_SORT_FIELDS field, SORT_ORDER order)> Options { get; } = opts;
    }
}
