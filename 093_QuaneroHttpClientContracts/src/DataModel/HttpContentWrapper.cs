/*
 * A struct pairing body text with its media type and encoding, so each assignment copies it.
 */
using System.Text;

namespace Quanero.HttpClient.Contracts.DataModel;

public struct HttpContentWrapper
{
    public string Content { get; set; }

    public string ContentType { get; set; }

    public Encoding Encoding { get; set; }
}
