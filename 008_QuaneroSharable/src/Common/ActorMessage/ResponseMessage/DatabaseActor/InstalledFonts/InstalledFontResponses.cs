using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.InstalledFonts;

/// <summary>
/// A page of installed fonts, or the Error that stopped the query.
/// </summary>
public class ResponseFindInstalledFonts
{
    public ResponseFindInstalledFonts(IList<InstalledFontInfos> list, int pageNo, int totalCount, bool isNextPageAvailable)
    {
        List = list;
        PageNo = pageNo;
        TotalCount = totalCount;
        IsNextPageAvailable = isNextPageAvailable;
    }

    /// <summary>
    /// On failure List is an empty array, not null, and PageNo and TotalCount stay 0 with no next
    /// page; check Error first.
    /// </summary>
    public ResponseFindInstalledFonts(Exception error)
    {
        Error = error;
        List = Array.Empty<InstalledFontInfos>();
    }

    public IList<InstalledFontInfos> List { get; }
    public int PageNo { get; }
    public int TotalCount { get; }
    public bool IsNextPageAvailable { get; }
    public Exception Error { get; }
}

public class ResponseFindAllInstalledFonts
{
    public ResponseFindAllInstalledFonts(IList<InstalledFontInfos> fonts)
    {
        Fonts = fonts;
    }

    /// <summary>
    /// A failure gives an empty Fonts, so callers that skip Error see no fonts rather than a null.
    /// </summary>
    public ResponseFindAllInstalledFonts(Exception error)
    {
        Error = error;
        Fonts = Array.Empty<InstalledFontInfos>();
    }

    public IList<InstalledFontInfos> Fonts { get; }
    public Exception Error { get; }
}

/// <summary>
/// The fonts found, keyed by id.
/// </summary>
public class ResponseFindInstalledFontsByIds
{
    public ResponseFindInstalledFontsByIds(IImmutableDictionary<string, InstalledFontInfos> data)
    {
        Data = data;
    }

    /// <summary>
    /// A failure gives the shared empty immutable dictionary, so lookups just miss.
    /// </summary>
    public ResponseFindInstalledFontsByIds(Exception error)
    {
        Error = error;
        Data = ImmutableDictionary<string, InstalledFontInfos>.Empty;
    }

    public IImmutableDictionary<string, InstalledFontInfos> Data { get; }
    public Exception Error { get; }
}

public class ResponseUpsertInstalledFonts
{
    /// <summary>
    /// A null error means the upsert succeeded; the default lets success be built with no argument.
    /// </summary>
    public ResponseUpsertInstalledFonts(Exception error = null)
    {
        Error = error;
    }

    public Exception Error { get; }
}

public class ResponseDeleteInstalledFontsByPaths
{
    /// <summary>
    /// A null error means the delete succeeded.
    /// </summary>
    public ResponseDeleteInstalledFontsByPaths(Exception error = null)
    {
        Error = error;
    }

    public Exception Error { get; }
}

/// <summary>
/// The active fonts of local (non-ObleZo) sources.
/// </summary>
public class ResponseFindAllActiveLocalFonts
{
    /// <summary>
    /// Fonts is kept as passed; if it is a lazy query it runs again each time it is enumerated.
    /// </summary>
    public ResponseFindAllActiveLocalFonts(IEnumerable<InstalledFontInfos> fonts)
    {
        Fonts = fonts;
    }

    public ResponseFindAllActiveLocalFonts(Exception error)
    {
        Error = error;
        Fonts = Array.Empty<InstalledFontInfos>();
    }

    public IEnumerable<InstalledFontInfos> Fonts { get; }
    public Exception Error { get; }
}

/// <summary>
/// The paths of the active ObleZo fonts installed on this machine.
/// </summary>
public class ResponseFindAllObleZo
{
    public ResponseFindAllObleZo(IList<string> fontPaths)
    {
        FontPaths = fontPaths;
    }

    /// <summary>
    /// A failure leaves FontPaths empty, which reads the same as having no ObleZo fonts; only Error
    /// tells them apart.
    /// </summary>
    public ResponseFindAllObleZo(Exception error)
    {
        Error = error;
        FontPaths = Array.Empty<string>();
    }

    public IList<string> FontPaths { get; }
    public Exception Error { get; }
}
