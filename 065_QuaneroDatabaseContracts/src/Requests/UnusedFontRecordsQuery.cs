/*
 * Query settings with an offset, a page size of 100, a day count of 30 and an initially empty MD5
 * list.
 */
namespace Quanero.Database.Contracts.Requests;

public class UnusedFontRecordsQuery
{
    public int Offset { get; set; }
    public int PageSize { get; set; } = 100;
    public int DaysCount { get; set; } = 30;
    public IList<string> Md5s { get; set; } = new List<string>();
}
