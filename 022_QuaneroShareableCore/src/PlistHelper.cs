/*
 * Reads, adds and removes string entries in a property-list file whose root is a dictionary, using
 * PListNet over an IFileSystem abstraction. Save and Delete each load the existing root dictionary
 * or start an empty one, apply their changes and rewrite the whole file in XML format, so entries
 * they do not touch are kept. A file that fails to parse as XML is deleted while loading and
 * treated as absent. A root that is not a dictionary is also treated as absent, so the next write
 * replaces it.
 */
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Interfaces;
using System.IO.Abstractions;
using System.Xml;

namespace Quanero.Shareable.Core;

public class PlistHelper : IPlistHelper
{
    public PlistHelper(IFileSystem fileSystem)
    {
        _fileSystem = fileSystem;
    }

    /// <summary>
    /// Returns null when the file is missing or unparseable, the root is not a dictionary, the key
    /// is absent, or its value is not a string node; an unparseable file is also deleted as a side
    /// effect.
    /// </summary>
    public string? Read(string key, string filePath)
    {
        PListNet.Nodes.DictionaryNode? currentNode = ReadExistingNode(filePath);

        if (currentNode != null && currentNode.ContainsKey(key))
        {
            if (currentNode[key] is PListNet.Nodes.StringNode node)
            {
                return node.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Existing keys are overwritten with new string nodes, and the file is created if it did not
    /// exist.
    /// </summary>
    public void Save(IDictionary<string, string> dict, string filePath)
    {
        PListNet.Nodes.DictionaryNode node = ReadExistingNode(filePath) ?? new PListNet.Nodes.DictionaryNode();
        foreach (KeyValuePair<string, string> kvp in dict)
        {
            PListNet.PNode<string> stringNode = new PListNet.Nodes.StringNode(kvp.Value);
            node[kvp.Key] = stringNode;
        }

        SaveNode(node, filePath);
    }

    /// <summary>
    /// The file is rewritten, or created, even when none of the keys were present.
    /// </summary>
    public void Delete(IEnumerable<string> keyNames, string filePath)
    {
        PListNet.Nodes.DictionaryNode node = ReadExistingNode(filePath) ?? new PListNet.Nodes.DictionaryNode();
        foreach (string keyName in keyNames)
        {
            node.Remove(keyName);
        }

        SaveNode(node, filePath);
    }

    /// <summary>
    /// Only XmlException triggers the delete-and-continue path; any other load failure propagates
    /// to the caller.
    /// </summary>
    private PListNet.Nodes.DictionaryNode? ReadExistingNode(string filePath)
    {
        if (!_fileSystem.File.Exists(filePath))
        {
            return null;
        }

        using (Stream openStream = _fileSystem.File.OpenRead(filePath))
        {
            try
            {
                PListNet.PNode node = PListNet.PList.Load(openStream);
                if (node is PListNet.Nodes.DictionaryNode dictionaryNode)
                {
                    return dictionaryNode;
                }
            }
            catch (XmlException)
            {
                // delete invalid file and allow to continue afterwards.
                _fileSystem.File.Delete(filePath);
            }
        }

        return null;
    }

    /// <summary>
    /// File.Create truncates an existing file before the XML plist is written.
    /// </summary>
    private void SaveNode(PListNet.Nodes.DictionaryNode node, string filePath)
    {
        using (Stream createStream = _fileSystem.File.Create(filePath))
        {
            PListNet.PList.Save(node, createStream, PListNet.PListFormat.Xml);
        }
    }

    private readonly IFileSystem _fileSystem;
}
