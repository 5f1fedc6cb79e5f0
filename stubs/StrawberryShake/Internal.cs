// Replaces the StrawberryShake package (generated-code helpers), written from the calls in
// 024_QuaneroStrawberryGraphClient.
#nullable enable
namespace StrawberryShake.Internal;

public static class ComparisonHelper
{
    public static bool SequenceEqual<T>(IEnumerable<T>? first, IEnumerable<T>? second)
    {
        if (ReferenceEquals(first, second))
        {
            return true;
        }

        if (first is null || second is null)
        {
            return false;
        }

        return first.SequenceEqual(second);
    }
}
