using Quanero.Sharable.Common.Abstract;

namespace Quanero.Sharable.Common.Concrete;

/// <summary>
/// Uses the shared process runner unchanged.
/// </summary>
public class QuaneroProcessHelperWin : QuaneroProcessHelperBase {
}
