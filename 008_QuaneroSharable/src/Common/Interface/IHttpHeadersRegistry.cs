/*
 * Header store in which each key maps to a set of values; adding and removing report their outcome
 * as a bool.
 */
using System.Collections.Generic;

namespace Quanero.Sharable.Common.Interface;

public interface IHttpHeadersRegistry
{
    bool AddHeader(string key, string value);
    bool RemoveHeader(string key);
    IDictionary<string, ISet<string>> GetHeaders();
}
