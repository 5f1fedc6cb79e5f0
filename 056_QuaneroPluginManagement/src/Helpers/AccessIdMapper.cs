/*
 * Maps numeric access IDs to one of three access strings, and tests ID lists against fixed gate
 * subsets. The ID arrays feed a frozen lookup table, which is built once during static
 * initialization. MapAccessIds turns a caller's ID list into a de-duplicated set of access
 * strings. The HasAny checks test whether any ID in a list falls in the full-access set or in one
 * of three gate subsets.
 */
using System.Collections.Frozen;

namespace Quanero.PluginManagement.Helpers;

public static class AccessIdMapper
{
    /// <summary>
    /// The three gate sets below hold IDs drawn from this list.
    /// </summary>
    private static readonly int[] _fullAccessIds =
    [
        1, 2, 3, 5, 6, 7, 9, 10, 11, 14, 15, 16, 18, 19, 20, 21, 22, 23, 24, 26, 27, 28, 30, 31, 32, 34,
        35, 36,
        39
    ];

    private static readonly FrozenSet<int> _fullAccessIdSet = _fullAccessIds.ToFrozenSet();

    private static readonly FrozenSet<int> _fontSetGateOpenIdSet = new HashSet<int> { 22, 23, 24 }
       .ToFrozenSet();

    private static readonly FrozenSet<int> _folderGateOpenIdSet = new HashSet<int> { 26, 27, 28 }.ToFrozenSet();

    private static readonly FrozenSet<int> _fontProjectGateOpenIdSet = new HashSet<int> { 34, 35, 36 }
       .ToFrozenSet();

    private static readonly int[] _restrictedIds =
    [
        4, 8, 12, 13, 17, 25, 29, 33, 37, 38
    ];

    /// <summary>
    /// Static initializers run in textual order, so this field must stay below both ID arrays, or
    /// CreateAccessIdMap would read them as null.
    /// </summary>
    private static readonly FrozenDictionary<int, string> _map = CreateAccessIdMap();

    public const string FullAccess = "FULL_ACCESS";
    public const string Restricted = "RESTRICTED_ACCESS";
    public const string CanRequest = "CAN_REQUEST";

    private static FrozenDictionary<int, string> CreateAccessIdMap()
    {
        Dictionary<int, string> map = new(40);

        // Restricted entries are added after full entries, so an ID placed in both arrays would
        // end up restricted.
        AddAccessMappings(map, FullAccess, _fullAccessIds);
        AddAccessMappings(map, Restricted, _restrictedIds);

        map[40] = CanRequest;

        return map.ToFrozenDictionary();
    }

    private static void AddAccessMappings(Dictionary<int, string> map, string access, ReadOnlySpan<int> ids)
    {
        foreach (var id in ids)
            map[id] = access;
    }

    /// <summary>
    /// Any stops at the first ID in the set and returns false for an empty list.
    /// </summary>
    public static bool HasAnyFullAccessId(IEnumerable<int> accessIds)
    {
        return accessIds.Any(_fullAccessIdSet.Contains);
    }

    public static bool HasAnyFontSetGateOpenId(IEnumerable<int> accessIds)
    {
        return accessIds.Any(_fontSetGateOpenIdSet.Contains);
    }

    public static bool HasAnyFolderGateOpenId(IEnumerable<int> accessIds)
    {
        return accessIds.Any(_folderGateOpenIdSet.Contains);
    }

    public static bool HasAnyFontProjectGateOpenId(IEnumerable<int> accessIds)
    {
        return accessIds.Any(_fontProjectGateOpenIdSet.Contains);
    }

    public static HashSet<string> MapAccessIds(IEnumerable<int> accessIds)
    {
        return MapIds(accessIds, _map);
    }

    /// <summary>
    /// IDs absent from the map are dropped, and repeated access strings collapse, so [1, 2, 4, 99]
    /// yields {FULL_ACCESS, RESTRICTED_ACCESS}.
    /// </summary>
    internal static HashSet<string> MapIds(IEnumerable<int> ids, FrozenDictionary<int, string> map)
    {
        HashSet<string> accesses = new(StringComparer.Ordinal);

        foreach (var accessId in ids)
        {
            if (map.TryGetValue(accessId, out var access))
                accesses.Add(access);
        }

        return accesses;
    }
}
