/*
 * Request message carrying font ids, exposed as VariationIds, plus a context string.
 */
namespace Quanero.Sync.Messages.Request;

public class RequestAssetsState(IList<string> fontIds, string context)
{
    public IList<string> VariationIds { get; } = fontIds;

    public string Context { get; } = context;
}
