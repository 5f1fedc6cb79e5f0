using System.IO;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Sharable.Common.Concrete;

public class QuaneroProcessHelperMac : QuaneroProcessHelperBase {
    /// <summary>
    /// Both separator kinds, for splitting paths written either way.
    /// </summary>
    private readonly char[] SPLIT = {
        Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar
    };
}
