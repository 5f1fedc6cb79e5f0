using System;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Suitcase.Zeromq.V2;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class Message : IMessage<Message>, IEquatable<Message>, IDeepCloneable<Message>, IBufferMessage
{
    private UnknownFieldSet? _unknownFields;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageParser<Message> Parser => _parser;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor => MessagesReflection.Descriptor.MessageTypes[0];

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => Descriptor;

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Message() { }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Message(Message other) : this()
    {
        eventType_ = other.eventType_;
        source_ = other.source_;
        data_ = other.data_;
        correlationId_ = other.correlationId_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Message Clone() => new(this);

    public const int EventTypeFieldNumber = 1;

    private string eventType_ = "";

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string EventType
    {
        get => eventType_;
        set => eventType_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    public const int SourceFieldNumber = 2;

    private string source_ = "";

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Source
    {
        get => source_;
        set => source_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    public const int DataFieldNumber = 3;

    private string data_ = "";

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Data
    {
        get => data_;
        set => data_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    public const int CorrelationIdFieldNumber = 4;

    private string correlationId_ = "";

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CorrelationId
    {
        get => correlationId_;
        set => correlationId_ = ProtoPreconditions.CheckNotNull(value, nameof(value));
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other) => Equals(other as Message);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Message? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(other, this))
        {
            return true;
        }

        if (EventType != other.EventType)
        {
            return false;
        }

        if (Source != other.Source)
        {
            return false;
        }

        if (Data != other.Data)
        {
            return false;
        }

        if (CorrelationId != other.CorrelationId)
        {
            return false;
        }

        return Equals(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;

        if (EventType.Length != 0)
        {
            hash ^= EventType.GetHashCode();
        }

        if (Source.Length != 0)
        {
            hash ^= Source.GetHashCode();
        }

        if (Data.Length != 0)
        {
            hash ^= Data.GetHashCode();
        }

        if (CorrelationId.Length != 0)
        {
            hash ^= CorrelationId.GetHashCode();
        }

        if (_unknownFields is not null)
        {
            hash ^= _unknownFields.GetHashCode();
        }

        return hash;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (EventType.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(EventType);
        }

        if (Source.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(Source);
        }

        if (Data.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Data);
        }

        if (CorrelationId.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(CorrelationId);
        }

        if (_unknownFields is not null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;

        if (EventType.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(EventType);
        }

        if (Source.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Source);
        }

        if (Data.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(Data);
        }

        if (CorrelationId.Length != 0)
        {
            size += 1 + CodedOutputStream.ComputeStringSize(CorrelationId);
        }

        if (_unknownFields is not null)
        {
            size += _unknownFields.CalculateSize();
        }

        return size;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Message? other)
    {
        if (other is null)
        {
            return;
        }

        if (other.EventType.Length != 0)
        {
            EventType = other.EventType;
        }

        if (other.Source.Length != 0)
        {
            Source = other.Source;
        }

        if (other.Data.Length != 0)
        {
            Data = other.Data;
        }

        if (other.CorrelationId.Length != 0)
        {
            CorrelationId = other.CorrelationId;
        }

        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }

            switch (tag)
            {
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: EventType = input.ReadString(); break;
                case 18: Source = input.ReadString(); break;
                case 26: Data = input.ReadString(); break;
                case 34: CorrelationId = input.ReadString(); break;
            }
        }
    }

    private static readonly MessageParser<Message> _parser = new(() => new Message());
}
