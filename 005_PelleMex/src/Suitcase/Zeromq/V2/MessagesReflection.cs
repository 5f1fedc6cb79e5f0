/*
 * Builds the protobuf file descriptor once, in the static constructor, and exposes it;
 * Message.Descriptor reads the first message type from it.
 */
using Google.Protobuf.Reflection;

namespace Suitcase.Zeromq.V2;

public static class MessagesReflection
{
    private static FileDescriptor descriptor;

    public static FileDescriptor Descriptor => descriptor;

    static MessagesReflection()
    {
        // The empty array means the descriptor has no dependencies; the type info ties Message to
        // its parser and its four properties.
        descriptor = FileDescriptor.FromGeneratedCode(
            System.Convert.FromBase64String(
                string.Concat(
                    "Cg5tZXNzYWdlcy5wcm90bxISc3VpdGNhc2UuemVyb21xLnYyIlEKB01lc3Nh", 
                    "Z2USEQoJZXZlbnRUeXBlGAEgASgJEg4KBnNvdXJjZRgCIAEoCRIMCgRkYXRh", 
                    "GAMgASgJEhUKDWNvcnJlbGF0aW9uSWQYBCABKAliBnByb3RvMw=="
                )
            ),
            new FileDescriptor[0],
            new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[]
            {
                new(typeof(Message), Message.Parser, new string[] { "EventType", "Source", "Data", "CorrelationId" }, null, null, null, null)
            })
        );
    }
}
