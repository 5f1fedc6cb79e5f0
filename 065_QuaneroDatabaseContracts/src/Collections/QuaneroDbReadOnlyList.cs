using System.Collections.ObjectModel;

namespace Quanero.Database.Contracts.Collections;

/// <summary>
/// Read-only view of results mapped out of the database, so callers cannot change the list they
/// were handed.
/// </summary>
public class QuaneroDbReadOnlyList<T>(IList<T> items) : ReadOnlyCollection<T>(items);
