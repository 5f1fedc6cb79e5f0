// Replaces the PListNet package (not served): loading and saving property lists, handed on to plist-cil.
using Claunia.PropertyList;

namespace PListNet;

public static class PList
{
    /// <summary>Reads a property list (XML, binary or ASCII) from the stream.</summary>
    public static PNode Load(Stream stream)
    {
        return PNode.FromObject(PropertyListParser.Parse(stream));
    }

    /// <summary>Writes the node as a property list of the given format to the stream.</summary>
    public static void Save(PNode rootNode, Stream outStream, PListFormat format)
    {
        switch (format)
        {
            case PListFormat.Xml:
                PropertyListParser.SaveAsXml(rootNode.ToObject(), outStream);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(format), format, null);
        }
    }
}

public enum PListFormat
{
    Xml,
}
