using System.Text;

namespace Quanero.Sharable.Common.DataModal;

/// <summary>
/// Body of a request as text, with its media type and encoding.
/// </summary>
public struct HttpContentWrapper
{
    public string Content { get; set; }

    public string ContentType { get; set; }

    public Encoding Encoding { get; set; }
}
