namespace Quanero.Sharable.Common.DataModal
{
    /// <summary>
    /// Settings one PubnubHelper client is built from: the subscribe key, the user id the client
    /// presents and the origin host it connects to.
    /// </summary>
    public record PubnubConfigutation(string SubscribeKey, string PubnubUUID, string Origin);
}
