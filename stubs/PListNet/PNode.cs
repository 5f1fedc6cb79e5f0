// Replaces the PListNet package (not served): the node types of a property list, backed by plist-cil objects.
using Claunia.PropertyList;

namespace PListNet;

public abstract class PNode
{
    internal abstract NSObject ToObject();

    internal static PNode FromObject(NSObject value)
    {
        return value switch
        {
            NSDictionary dictionary => new Nodes.DictionaryNode(dictionary),
            NSString text => new Nodes.StringNode(text.Content),
            // Node types no caller reads are kept as they were, so a save writes them back unchanged.
            _ => new Nodes.OtherNode(value),
        };
    }
}

public abstract class PNode<T> : PNode
{
    public T Value { get; set; }
}
