namespace Quanero.Sharable.Common.Message;

/// <summary>
/// A message a router actor hands on to every actor subscribed to its MessageType.
/// </summary>
public abstract class ForwardMessageBase
{
    protected ForwardMessageBase(string messageType)
    {
        MessageType = messageType;
    }

    public string MessageType { get; }
}

/// <summary>
/// A routed message carrying its content; subscribers receive this object itself.
/// </summary>
public class ForwardMessage<T> : ForwardMessageBase
{
    public ForwardMessage(string messageType, T content) : base(messageType)
    {
        Content = content;
    }

    public T Content { get; }
}
