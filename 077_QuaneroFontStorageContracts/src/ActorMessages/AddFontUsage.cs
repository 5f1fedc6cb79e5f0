/*
 * Message carrying font usage records to add, and a reply holding any exception raised.
 */
using Quanero.Shareable.Contracts.DataModal;

namespace Quanero.FontStorage.Contracts.ActorMessages;

public class AddFontUsage(IList<FontUsageModel> fontUsages)
{
    public IList<FontUsageModel> FontUsages { get; } = fontUsages;
}

public class AddFontUsageResponse
{
    public Exception Exception { get; set; }
}
