/*
 * Carries a size and a delay. The only constructor overwrites the 100 and 1000 initializers, so
 * those defaults never remain.
 */
namespace Quanero.Client.Messages.Request
{
    public class RequestAssetList
    {
        public int Size { get; } = 100;
        public int Delay { get; } = 1000;
        public RequestAssetList(int size, int delay)
        {
            Size = size;
            Delay = delay;
        }
    }
}
