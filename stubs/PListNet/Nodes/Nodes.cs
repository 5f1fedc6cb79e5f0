// Replaces the PListNet package (not served): dictionary and string nodes, backed by plist-cil objects.
using Claunia.PropertyList;

namespace PListNet.Nodes;

public class DictionaryNode : PNode
{
    private readonly Dictionary<string, PNode> _items = new();

    public DictionaryNode()
    {
    }

    internal DictionaryNode(NSDictionary dictionary)
    {
        foreach (KeyValuePair<string, NSObject> item in dictionary)
        {
            _items[item.Key] = FromObject(item.Value);
        }
    }

    public PNode this[string key]
    {
        get => _items[key];
        set => _items[key] = value;
    }

    public bool ContainsKey(string key) => _items.ContainsKey(key);

    public bool Remove(string key) => _items.Remove(key);

    public bool TryGetValue(string key, out PNode value) => _items.TryGetValue(key, out value!);

    internal override NSObject ToObject()
    {
        var dictionary = new NSDictionary();
        foreach (KeyValuePair<string, PNode> item in _items)
        {
            dictionary.Add(item.Key, item.Value.ToObject());
        }

        return dictionary;
    }
}

public class StringNode : PNode<string>
{
    public StringNode(string value)
    {
        Value = value;
    }

    internal override NSObject ToObject() => new NSString(Value ?? string.Empty);
}

/// <summary>A value of a kind no caller reads (number, date, data, array, ...), kept as read.</summary>
internal sealed class OtherNode : PNode
{
    private readonly NSObject _value;

    internal OtherNode(NSObject value)
    {
        _value = value;
    }

    internal override NSObject ToObject() => _value;
}
