using System.Collections.Generic;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Sharable.Common.Concrete;

/// <summary>
/// Default HTTP headers shared by the older REST calls (login, logout). Built from the header map
/// the service makes at start-up; each key holds a set of values.
/// </summary>
public class HttpHeadersRegistry : IHttpHeadersRegistry
{
    private readonly IDictionary<string, ISet<string>> headers;

    public HttpHeadersRegistry(IDictionary<string, ISet<string>> defaultHeaders)
    {
        headers = new Dictionary<string, ISet<string>>(defaultHeaders);
    }

    public bool AddHeader(string key, string value)
    {
        lock (headers)
        {
            if (!headers.TryGetValue(key, out var values))
            {
                values = new HashSet<string>();
                headers[key] = values;
            }
            return values.Add(value);
        }
    }

    public bool RemoveHeader(string key)
    {
        lock (headers)
        {
            return headers.Remove(key);
        }
    }

    public IDictionary<string, ISet<string>> GetHeaders()
    {
        lock (headers)
        {
            return new Dictionary<string, ISet<string>>(headers);
        }
    }
}
