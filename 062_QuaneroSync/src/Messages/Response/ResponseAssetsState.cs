/*
 * Response carrying AssetState values keyed by string, plus a context string. The error
 * constructor stores the exception with an empty map, and the data constructor leaves Error null.
 */
using Quanero.Sync.Model;

namespace Quanero.Sync.Messages.Response
{
    public class ResponseAssetsState
    {
        public IDictionary<string, AssetState> Data { get; }
        public string Context { get; }
        public Exception? Error { get; }

        public ResponseAssetsState(IDictionary<string, AssetState> data, string context)
        {
            Data = data;
            Context = context;
        }
        public ResponseAssetsState(string context, Exception error)
        {
            Error = error;
            Data = new Dictionary<string, AssetState>();
            Context = context;
        }
    }
}
