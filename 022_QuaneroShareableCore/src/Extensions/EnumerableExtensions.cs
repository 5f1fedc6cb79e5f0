/*
 * Filtering and partitioning helpers for sequences.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Core.Extensions;

public static class EnumerableExtensions {
	extension<T>(IEnumerable<T> source) {
		public IEnumerable<T> Where(PredicateLogic logic, params Func<T, bool>[] predicates) {
			// With no predicates, AndAlso keeps every item and OrElse keeps none, because All is
			// true and Any is false on an empty set.
			return logic switch {
				PredicateLogic.AndAlso => source.Where(x => predicates.All(p => p(x))),
				PredicateLogic.OrElse => source.Where(x => predicates.Any(p => p(x))),
				_ => throw new NotSupportedException(nameof(logic))
			};
		}

		public (IList<T> Matched, IList<T> NotMatched) SplitBy(Func<T, bool> predicate) {
			List<T> matched = [];
			List<T> unmatched = [];

			// Reads the source once, eagerly, calling the predicate once per item and keeping
			// input order in both lists.
			foreach(T item in source) (predicate(item)
				? matched
				: unmatched).Add(item);

			return (matched, unmatched);
		}
	}
}
