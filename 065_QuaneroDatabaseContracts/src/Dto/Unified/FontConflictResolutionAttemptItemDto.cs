/*
 * Converts FontConflictResolutionAttemptItemDto objects to and from BSON for the Realm schema of
 * the same name. On write, the nested serializer emits fifteen named fields, in a fixed order,
 * inside one document. On read, CreateInstance supplies an empty object, and ReadValue receives
 * field names one at a time and assigns the matching property. Unknown names are skipped, so extra
 * fields in a stored document do not stop the read. The array and nested-document hooks are empty,
 * because every property here is a string or a DateTimeOffset.
 */
using System;
using System.ComponentModel;
using MongoDB.Bson;
using PreserveAttribute = Realms.PreserveAttribute;
using MongoDB.Bson.Serialization;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Realms;
using Realms.Serialization;

namespace Quanero.Database.Contracts.Dto.Unified
{
    public partial class FontConflictResolutionAttemptItemDto
    {
        /// <summary>
        /// EditorBrowsable hides the serializer from IntelliSense. Preserve with AllMembers keeps
        /// every member of this class from being stripped by the linker.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Realms.Preserve(AllMembers = true)]
        private class FontConflictResolutionAttemptItemDtoSerializer : RealmObjectSerializerBase<FontConflictResolutionAttemptItemDto>
        {
            /// <summary>
            /// This name ties the serializer to the Realm schema it handles.
            /// </summary>
            public override string SchemaName => "FontConflictResolutionAttemptItemDto";

            protected override void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, FontConflictResolutionAttemptItemDto value)
            {
                // Each WriteValue call below must fall between this start and the matching
                // WriteEndDocument, so all fields land in the same BSON document.
                context.Writer.WriteStartDocument();

                // These string keys are the same ones ReadValue switches on. Renaming a key on
                // only one side would leave that property unset after a round trip.
                WriteValue(context, args, "ActivationId", value.ActivationId);
                WriteValue(context, args, "FontName", value.FontName);
                WriteValue(context, args, "StyleId", value.StyleId);
                WriteValue(context, args, "FontMd5", value.FontMd5);
                WriteValue(context, args, "FontPath", value.FontPath);
                WriteValue(context, args, "Format", value.Format);
                WriteValue(context, args, "Version", value.Version);
                WriteValue(context, args, "Source", value.Source);
                WriteValue(context, args, "Provider", value.Provider);
                WriteValue(context, args, "LockReason", value.LockReason);
                // LastActivityTime is the only property that is not a string. ReadValue reads it
                // back with the DateTimeOffset serializer so that both directions use the same
                // type.
                WriteValue(context, args, "LastActivityTime", value.LastActivityTime);
                WriteValue(context, args, "ItemId", value.ItemId);
                WriteValue(context, args, "Decision", value.Decision);
                WriteValue(context, args, "RequestStatus", value.RequestStatus);
                WriteValue(context, args, "ActivationState", value.ActivationState);

                context.Writer.WriteEndDocument();
            }

            /// <summary>
            /// Any field missing from the incoming document keeps whatever value this constructor
            /// leaves on the new object.
            /// </summary>
            protected override FontConflictResolutionAttemptItemDto CreateInstance()
            {
                return new FontConflictResolutionAttemptItemDto();
            }

            /// <summary>
            /// The name argument is the BSON field key. Each case looks up the registered
            /// serializer for the property's type and reads one value from the reader's current
            /// position.
            /// </summary>
            protected override void ReadValue(FontConflictResolutionAttemptItemDto instance, string name, BsonDeserializationContext context)
            {
                switch (name)
                {
                    case "ActivationId":
                        instance.ActivationId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FontName":
                        instance.FontName = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "StyleId":
                        instance.StyleId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FontMd5":
                        instance.FontMd5 = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "FontPath":
                        instance.FontPath = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Format":
                        instance.Format = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Version":
                        instance.Version = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Source":
                        instance.Source = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Provider":
                        instance.Provider = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "LockReason":
                        instance.LockReason = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "LastActivityTime":
                        instance.LastActivityTime = BsonSerializer.LookupSerializer<DateTimeOffset>().Deserialize(context);
                        break;
                    case "ItemId":
                        instance.ItemId = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "Decision":
                        instance.Decision = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "RequestStatus":
                        instance.RequestStatus = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    case "ActivationState":
                        instance.ActivationState = BsonSerializer.LookupSerializer<string>().Deserialize(context);
                        break;
                    default:
                        // Skipping the value of an unrecognized key moves the reader to the next
                        // field, so documents with extra or renamed fields still deserialize.
                        context.Reader.SkipValue();
                        break;
                }
            }

            /// <summary>
            /// Left empty because none of this type's properties is a list.
            /// </summary>
            protected override void ReadArrayElement(FontConflictResolutionAttemptItemDto instance, string name, BsonDeserializationContext context)
            {
            }

            /// <summary>
            /// Left empty because none of this type's properties is an embedded object or
            /// dictionary.
            /// </summary>
            protected override void ReadDocumentField(FontConflictResolutionAttemptItemDto instance, string name, string fieldName, BsonDeserializationContext context)
            {
            }
        }
    }
}
