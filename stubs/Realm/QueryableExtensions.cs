// Replaces the Realm package: the Filter extension on query results, reachable where System.Linq is.
using Realms;

namespace System.Linq;

public static class RealmQueryableExtensions
{
    /// <summary>
    /// Filters the results with a predicate in the Realm query language (the subset documented on
    /// <see cref="RealmQuery"/>), then applies its SORT and LIMIT clauses.
    /// </summary>
    public static IQueryable<T> Filter<T>(this IQueryable<T> query, string predicate, params QueryArgument[] arguments)
        => RealmQuery.Apply(query.AsEnumerable(), predicate, arguments).AsQueryable();
}
