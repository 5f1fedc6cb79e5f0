using System.Collections.Generic;
using Quanero.Sharable.Common.DataModal.Database;

namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.InstalledFont;

/// <summary>
/// Asks the database actor for one page of installed fonts (pages count from 1).
/// </summary>
public class FindInstalledFonts
{
    /// <summary>
    /// With pageSize 50, pageNo 3 asks for fonts 101 to 150.
    /// </summary>
    public FindInstalledFonts(int pageSize, int pageNo)
    {
        PageSize = pageSize;
        PageNo = pageNo;
    }

    public int PageSize { get; }
    public int PageNo { get; }
}

public class FindAllInstalledFonts
{
}

public class FindInstalledFontsByIds
{
    /// <summary>
    /// The list is kept as given, not copied.
    /// </summary>
    public FindInstalledFontsByIds(IList<string> idList)
    {
        FontIds = idList;
    }

    public IList<string> FontIds { get; }
}

public class UpsertInstalledFonts
{
    public UpsertInstalledFonts(IList<InstalledFontInfos> installedFonts)
    {
        InstalledFonts = installedFonts;
    }

    public IList<InstalledFontInfos> InstalledFonts { get; }
}

public class DeleteInstalledFontsByPaths
{
    /// <summary>
    /// Fonts are matched by file path, not by id.
    /// </summary>
    public DeleteInstalledFontsByPaths(IList<string> fontPaths)
    {
        FontPaths = fontPaths;
    }

    public IList<string> FontPaths { get; }
}

public class FindAllActiveLocalFonts
{
}

public class FindAllObleZo
{
}
