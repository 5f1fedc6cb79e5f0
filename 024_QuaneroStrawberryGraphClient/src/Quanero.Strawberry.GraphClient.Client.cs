/*
 * Defines GraphQL input objects for deactivating styles and variations, requesting font access and
 * saving document metadata, plus formatters that turn four of them into key/value lists for a
 * StrawberryShake request. Each input class keeps every field beside a flag that its setter
 * raises, so a field assigned null can be told apart from one never assigned. A formatter needs
 * Initialize first: it fetches scalar or nested formatters from the serializer resolver by GraphQL
 * type name. Format then checks the runtime type, reads the set flags through the input's info
 * interface and emits only assigned fields, in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using StrawberryShake;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;
using Quanero.Strawberry.GraphClient.State;
using _Types = Quanero.Strawberry.GraphClient;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Deactivate styles
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DeactivateStyleInput
        : IDeactivateStyleInputInfo
        , IEquatable<DeactivateStyleInput>
    {
        /// <summary>
        /// Each value field is paired with a _set_ flag that only the matching property setter
        /// raises. A field never assigned keeps its flag false, which is how a formatter can tell
        /// "not sent" from "sent as null".
        /// </summary>
        private DeactivationType? _value_deactivationType;
        private bool _set_deactivationType;
        private IReadOnlyList<string> _value_listIds;
        private bool _set_listIds;
        private ListType? _value_listType;
        private bool _set_listType;
        private IReadOnlyList<string> _value_styleIds;
        private bool _set_styleIds;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Object overload: null, the same reference and a different exact runtime type are
            // settled here before the typed overload runs. The GetType comparison means a subclass
            // instance never equals a base instance, even with identical field values.
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DeactivateStyleInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(DeactivateStyleInput other)
        {
            // The typed overload repeats the null, reference and exact-type checks because callers
            // can reach it directly through IEquatable without passing through the object
            // overload.
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Nullable enums count as equal when both are empty or both hold the same value, and
            // the two ID lists are compared in order with the library helper. The set flags take
            // no part, so an instance whose ListType was explicitly set to null equals one that
            // never touched it.
            return (!DeactivationType.HasValue && !other.DeactivationType.HasValue
                    || DeactivationType.HasValue && DeactivationType.Equals(other.DeactivationType))
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds)
                && (!ListType.HasValue && !other.ListType.HasValue
                    || ListType.HasValue && ListType.Equals(other.ListType))
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(StyleIds, other.StyleIds);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // unchecked lets 397 times a hash wrap around on overflow instead of throwing when the
            // project is built with overflow checking on.
            unchecked
            {
                // Each present component is multiplied by 397 and XORed into a seed of 5, and
                // absent nullable fields add nothing. For example, with only ListType set and a
                // value hash of 2, the result is 5 ^ 794 = 799.
                var hashCode = 5;
                if (DeactivationType.HasValue)
                {
                    hashCode ^= (397 * DeactivationType.GetHashCode());
                }
                // A null ListIds adds nothing; otherwise every list item is folded in separately
                // with the same multiplier, so the hash follows the list's contents rather than
                // its reference.
                if (ListIds is not null)
                {
                    foreach (var item in ListIds)
                    {
                        hashCode ^= (397 * item.GetHashCode());
                    }
                }
                if (ListType.HasValue)
                {
                    hashCode ^= (397 * ListType.GetHashCode());
                }
                foreach (var item1 in StyleIds)
                {
                    hashCode ^= (397 * item1.GetHashCode());
                }

                return hashCode;
            }
        }

        /// <summary>
        /// The status to set
        /// </summary>
        public DeactivationType? DeactivationType
        {
            get
            {
                return _value_deactivationType;
            }
            set
            {
                // The flag is raised before the value is stored and nothing in the class lowers it
                // again, so once assigned, even to null, the field stays marked as sent for the
                // life of the instance.
                _set_deactivationType = true;
                _value_deactivationType = (DeactivationType?)value;
            }
        }

        /// <summary>
        /// Explicit interface member: the flag stays off the public surface and is reachable only
        /// through the info interface, the same way the formatters in this file read their inputs'
        /// flags.
        /// </summary>
        bool IDeactivateStyleInputInfo.IsDeactivationTypeSet => _set_deactivationType;

        public IReadOnlyList<string> ListIds
        {
            get
            {
                return _value_listIds;
            }
            set
            {
                _set_listIds = true;
                _value_listIds = (IReadOnlyList<string>)value;
            }
        }

        bool IDeactivateStyleInputInfo.IsListIdsSet => _set_listIds;

        /// <summary>
        /// The list Type that the style(s) belong to
        /// </summary>
        public ListType? ListType
        {
            get
            {
                return _value_listType;
            }
            set
            {
                _set_listType = true;
                _value_listType = (ListType?)value;
            }
        }

        bool IDeactivateStyleInputInfo.IsListTypeSet => _set_listType;

        /// <summary>
        /// The style IDs to deactivate
        /// </summary>
        public IReadOnlyList<string> StyleIds
        {
            get
            {
                return _value_styleIds;
            }
            set
            {
                _set_styleIds = true;
                _value_styleIds = (IReadOnlyList<string>)value;
            }
        }

        bool IDeactivateStyleInputInfo.IsStyleIdsSet => _set_styleIds;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DeactivateVariationInputInputValueFormatter : IInputObjectFormatter
    {
        /// <summary>
        /// Each field holds the formatter for one GraphQL type and stays null until Initialize
        /// runs, so Format relies on Initialize having been called first.
        /// </summary>
        private IInputValueFormatter _deactivationTypeFormatter = null!;
        private IInputValueFormatter _iDFormatter = null!;
        private IInputValueFormatter _listTypeFormatter = null!;
        private IInputValueFormatter _stringFormatter = null!;

        /// <summary>
        /// Gets the name of the underlying serialization type.
        /// </summary>
        public string TypeName { get => "DeactivateVariationInput"; }

        /// <summary>
        /// Initializes this serializer.
        /// </summary>
        public void Initialize(ISerializerResolver serializerResolver)
        {
            // Lookups are keyed by GraphQL type name. listIds are formatted as ID while md5s are
            // formatted as String, so the two string lists go through different scalar formatters.
            _deactivationTypeFormatter = serializerResolver.GetInputValueFormatter("DeactivationType");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
        }

        /// <summary>
        /// Formats data types
        /// </summary>
        /// <exception cref="ArgumentException">
        /// If <paramref name="runtimeValue"/> is not the expected type.
        /// </exception>
        public object? Format(object? runtimeValue)
        {
            // A null input object formats to null rather than to an empty list of pairs.
            if (runtimeValue is null)
            {
                return null;
            }

            // Both patterns must match to bind input1 and info; any other runtime type, including
            // the style input type, raises ArgumentException.
            if (runtimeValue is not DeactivateVariationInput input1 || runtimeValue is not IDeactivateVariationInputInfo info)
            {
                throw new ArgumentException("runtimeValue");
            }

            // Keys are added in a fixed order and only when their set flag is true. For example,
            // an input with only Md5s assigned yields one pair keyed md5s, while an input that
            // also had ListIds explicitly set to null yields a second pair, listIds with a null
            // value.
            var map = new List<KeyValuePair<string, object?>>();
            if (info.IsDeactivationTypeSet)
            {
                map.Add(new KeyValuePair<string, object?>("deactivationType", FormatDeactivationType(input1.DeactivationType)));
            }
            if (info.IsListIdsSet)
            {
                map.Add(new KeyValuePair<string, object?>("listIds", FormatListIds(input1.ListIds)));
            }
            if (info.IsListTypeSet)
            {
                map.Add(new KeyValuePair<string, object?>("listType", FormatListType(input1.ListType)));
            }
            if (info.IsMd5sSet)
            {
                map.Add(new KeyValuePair<string, object?>("md5s", FormatMd5s(input1.Md5s)));
            }

            return map;
        }

        private object? FormatDeactivationType(DeactivationType? input)
        {
            // An empty nullable goes out as null, so an explicit null deactivationType is sent as
            // a null value rather than rejected.
            if (!input.HasValue)
            {
                return input;
            }

            // Otherwise the enum value is unwrapped and passed to the DeactivationType formatter
            // fetched in Initialize.
            return _deactivationTypeFormatter.Format((DeactivationType)input!);
        }

        private object? FormatListIds(IReadOnlyList<string> input)
        {
            // A null list passes through as null; only a non-null list is walked element by
            // element.
            if (input is null)
            {
                return input;
            }

            var formatted = new List<object?>();
            foreach (string input_elm in input)
            {
                // A null element inside a non-null list is not allowed and raises
                // ArgumentNullException, which aborts the whole Format call.
                if (input_elm is null)
                {
                    throw new ArgumentNullException("input_elm");
                }

                // Each ID goes through the ID formatter and is appended in input order, building a
                // new list of formatted values.
                formatted.Add(_iDFormatter.Format((string)input_elm!));
            }

            return formatted;
        }

        private object? FormatListType(ListType? input)
        {
            // Same pass-through rule as deactivationType: an empty ListType is sent as null, a
            // value is unwrapped for the ListType formatter.
            if (!input.HasValue)
            {
                return input;
            }

            return _listTypeFormatter.Format((ListType)input!);
        }

        private object? FormatMd5s(IReadOnlyList<string> input)
        {
            // Unlike listIds, md5s rejects a null list, so setting Md5s to null makes Format throw
            // ArgumentNullException, while leaving Md5s unset simply omits the key.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            var formatted = new List<object?>();
            foreach (string input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new ArgumentNullException("input_elm");
                }

                // Each MD5 string is formatted through the String formatter, not the ID one, and
                // appended in input order.
                formatted.Add(_stringFormatter.Format((string)input_elm!));
            }

            return formatted;
        }
    }

    /// <summary>
    /// Deactivate variations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DeactivateVariationInput
        : IDeactivateVariationInputInfo
        , IEquatable<DeactivateVariationInput>
    {
        /// <summary>
        /// Same value-and-flag pairing as the style input, with md5s taking the place of styleIds
        /// as the last field.
        /// </summary>
        private DeactivationType? _value_deactivationType;
        private bool _set_deactivationType;
        private IReadOnlyList<string> _value_listIds;
        private bool _set_listIds;
        private ListType? _value_listType;
        private bool _set_listType;
        private IReadOnlyList<string> _value_md5s;
        private bool _set_md5s;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Object overload with the same null, reference and exact-type checks as the style
            // input before deferring to the typed overload.
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DeactivateVariationInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(DeactivateVariationInput other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Same equality rules as the style input: nullable enums match when both are empty or
            // equal, and ListIds and Md5s are each compared in order. Set flags are ignored here
            // too.
            return (!DeactivationType.HasValue && !other.DeactivationType.HasValue
                    || DeactivationType.HasValue && DeactivationType.Equals(other.DeactivationType))
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds)
                && (!ListType.HasValue && !other.ListType.HasValue
                    || ListType.HasValue && ListType.Equals(other.ListType))
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Md5s, other.Md5s);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Mirrors the style input's hash: seed 5, then 397 times each present component
                // XORed in, with ListIds skipped when null and Md5s folded in last, item by item.
                var hashCode = 5;
                if (DeactivationType.HasValue)
                {
                    hashCode ^= (397 * DeactivationType.GetHashCode());
                }
                if (ListIds is not null)
                {
                    foreach (var item in ListIds)
                    {
                        hashCode ^= (397 * item.GetHashCode());
                    }
                }
                if (ListType.HasValue)
                {
                    hashCode ^= (397 * ListType.GetHashCode());
                }
                foreach (var item1 in Md5s)
                {
                    hashCode ^= (397 * item1.GetHashCode());
                }

                return hashCode;
            }
        }

        /// <summary>
        /// The status to set
        /// </summary>
        public DeactivationType? DeactivationType
        {
            get
            {
                return _value_deactivationType;
            }
            set
            {
                // Assigning any value, null included, marks deactivationType as sent; the
                // formatter will then emit the key even if the value is null.
                _set_deactivationType = true;
                _value_deactivationType = (DeactivationType?)value;
            }
        }

        /// <summary>
        /// Read by the variation formatter above to decide whether deactivationType appears in its
        /// output list.
        /// </summary>
        bool IDeactivateVariationInputInfo.IsDeactivationTypeSet => _set_deactivationType;

        public IReadOnlyList<string> ListIds
        {
            get
            {
                return _value_listIds;
            }
            set
            {
                _set_listIds = true;
                _value_listIds = (IReadOnlyList<string>)value;
            }
        }

        /// <summary>
        /// Read by the formatter through the interface; when true, listIds is emitted, as null if
        /// the stored list is null.
        /// </summary>
        bool IDeactivateVariationInputInfo.IsListIdsSet => _set_listIds;

        /// <summary>
        /// The list Type that the style(s) belong to
        /// </summary>
        public ListType? ListType
        {
            get
            {
                return _value_listType;
            }
            set
            {
                _set_listType = true;
                _value_listType = (ListType?)value;
            }
        }

        bool IDeactivateVariationInputInfo.IsListTypeSet => _set_listType;

        /// <summary>
        /// The variation MD5s to deactivate
        /// </summary>
        public IReadOnlyList<string> Md5s
        {
            get
            {
                return _value_md5s;
            }
            set
            {
                // Once Md5s has been assigned, the formatter always emits md5s and throws if the
                // stored list is null.
                _set_md5s = true;
                _value_md5s = (IReadOnlyList<string>)value;
            }
        }

        /// <summary>
        /// The formatter's only way to learn whether Md5s was assigned; the flag stays hidden from
        /// the public surface.
        /// </summary>
        bool IDeactivateVariationInputInfo.IsMd5sSet => _set_md5s;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class RequestFontAccessInputInputValueFormatter : IInputObjectFormatter
    {
        /// <summary>
        /// Holds the ID formatter used for every style ID; it stays null until Initialize runs.
        /// </summary>
        private IInputValueFormatter _iDFormatter = null!;

        /// <summary>
        /// Gets the name of the underlying serialization type.
        /// </summary>
        public string TypeName { get => "RequestFontAccessInput"; }

        /// <summary>
        /// Initializes this serializer.
        /// </summary>
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
        }

        /// <summary>
        /// Formats data types
        /// </summary>
        /// <exception cref="ArgumentException">
        /// If <paramref name="runtimeValue"/> is not the expected type.
        /// </exception>
        public object? Format(object? runtimeValue)
        {
            // A null input formats to null, matching the other formatters in this file.
            if (runtimeValue is null)
            {
                return null;
            }

            // Both patterns must match to bind input1 and info; any other type raises
            // ArgumentException.
            if (runtimeValue is not RequestFontAccessInput input1 || runtimeValue is not IRequestFontAccessInputInfo info)
            {
                throw new ArgumentException("runtimeValue");
            }

            var map = new List<KeyValuePair<string, object?>>();
            // styleIds is the only key this input can produce, so an input whose StyleIds was
            // never assigned formats to an empty list of pairs.
            if (info.IsStyleIdsSet)
            {
                map.Add(new KeyValuePair<string, object?>("styleIds", FormatStyleIds(input1.StyleIds)));
            }

            return map;
        }

        private object? FormatStyleIds(IReadOnlyList<string> input)
        {
            // A null StyleIds list throws ArgumentNullException, as does any null element; the
            // rest go one by one through the ID formatter in input order.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            var formatted = new List<object?>();
            foreach (string input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new ArgumentNullException("input_elm");
                }

                formatted.Add(_iDFormatter.Format((string)input_elm!));
            }

            return formatted;
        }
    }

    /// <summary>
    /// A input type that requests all associations of styles.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class RequestFontAccessInput
        : IRequestFontAccessInputInfo
        , IEquatable<RequestFontAccessInput>
    {
        /// <summary>
        /// A single value/flag pair; the flag alone decides whether the formatter emits styleIds.
        /// </summary>
        private IReadOnlyList<string> _value_styleIds;
        private bool _set_styleIds;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Object overload: settles null, same reference and different exact type, then defers
            // to the typed overload.
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((RequestFontAccessInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(RequestFontAccessInput other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Equality rests only on StyleIds compared in order; whether the property was ever
            // assigned plays no part.
            return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(StyleIds, other.StyleIds);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Seed 5 with 397 times each style ID's hash XORed in, so an empty list hashes to
                // 5.
                var hashCode = 5;
                foreach (var item in StyleIds)
                {
                    hashCode ^= (397 * item.GetHashCode());
                }

                return hashCode;
            }
        }

        /// <summary>
        /// The style IDs to request.
        /// </summary>
        public IReadOnlyList<string> StyleIds
        {
            get
            {
                return _value_styleIds;
            }
            set
            {
                // Assignment marks styleIds as sent even when the value is null, and in that case
                // the formatter throws rather than sending null.
                _set_styleIds = true;
                _value_styleIds = (IReadOnlyList<string>)value;
            }
        }

        bool IRequestFontAccessInputInfo.IsStyleIdsSet => _set_styleIds;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class SaveDocumentMetadataInputInputValueFormatter : IInputObjectFormatter
    {
        /// <summary>
        /// Both formatters stay null until Initialize. The second one formats each fonts-info
        /// element as a nested input object.
        /// </summary>
        private IInputValueFormatter _stringFormatter = null!;
        private IInputValueFormatter _documentMetadataFontInfoInputFormatter = null!;

        /// <summary>
        /// Gets the name of the underlying serialization type.
        /// </summary>
        public string TypeName { get => "SaveDocumentMetadataInput"; }

        /// <summary>
        /// Initializes this serializer.
        /// </summary>
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            // The nested formatter is looked up by the name DocumentMetadataFontInfoInput, the
            // same string the last formatter in this file reports as its TypeName.
            _documentMetadataFontInfoInputFormatter = serializerResolver.GetInputValueFormatter("DocumentMetadataFontInfoInput");
        }

        /// <summary>
        /// Formats data types
        /// </summary>
        /// <exception cref="ArgumentException">
        /// If <paramref name="runtimeValue"/> is not the expected type.
        /// </exception>
        public object? Format(object? runtimeValue)
        {
            // A null input formats to null rather than to an empty list of pairs.
            if (runtimeValue is null)
            {
                return null;
            }

            // Both patterns must match to bind input1 and info; any other runtime type raises
            // ArgumentException.
            if (runtimeValue is not SaveDocumentMetadataInput input1 || runtimeValue is not ISaveDocumentMetadataInputInfo info)
            {
                throw new ArgumentException("runtimeValue");
            }

            // Of the five possible keys, fileIdentifier, fontsInfo, type and version throw when
            // set to null, while documentProjectId passes null through. Unset fields are left out
            // in every case.
            var map = new List<KeyValuePair<string, object?>>();
            if (info.IsFileIdentifierSet)
            {
                map.Add(new KeyValuePair<string, object?>("fileIdentifier", FormatFileIdentifier(input1.FileIdentifier)));
            }
            if (info.IsFontsInfoSet)
            {
                map.Add(new KeyValuePair<string, object?>("fontsInfo", FormatFontsInfo(input1.FontsInfo)));
            }
            if (info.IsTypeSet)
            {
                map.Add(new KeyValuePair<string, object?>("type", FormatType(input1.Type)));
            }
            if (info.IsVersionSet)
            {
                map.Add(new KeyValuePair<string, object?>("version", FormatVersion(input1.Version)));
            }
            if (info.IsDocumentProjectIdSet)
            {
                map.Add(new KeyValuePair<string, object?>("documentProjectId", FormatDocumentProjectId(input1.DocumentProjectId)));
            }

            return map;
        }

        private object? FormatFileIdentifier(string input)
        {
            // A null fileIdentifier that was explicitly set is rejected with
            // ArgumentNullException; one that was never set does not reach this method.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatFontsInfo(IReadOnlyList<DocumentMetadataFontInfoInput> input)
        {
            // A null list or any null element throws. Otherwise each element goes to the nested
            // formatter, so the result is a list whose items are themselves lists of key/value
            // pairs.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            var formatted = new List<object?>();
            foreach (DocumentMetadataFontInfoInput input_elm in input)
            {
                if (input_elm is null)
                {
                    throw new ArgumentNullException("input_elm");
                }

                formatted.Add(_documentMetadataFontInfoInputFormatter.Format((DocumentMetadataFontInfoInput)input_elm!));
            }

            return formatted;
        }

        private object? FormatType(string input)
        {
            // type follows the same rule as fileIdentifier: a set null throws, a value goes
            // through the String formatter.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatVersion(string input)
        {
            // version is treated the same way: a set null throws ArgumentNullException.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatDocumentProjectId(string input)
        {
            // documentProjectId is the only optional string in this input, so an explicit null is
            // sent as a null value.
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class SaveDocumentMetadataInput
        : ISaveDocumentMetadataInputInfo
        , IEquatable<SaveDocumentMetadataInput>
    {
        /// <summary>
        /// Only documentProjectId is declared nullable; the formatter requires the other strings
        /// and the fonts list to hold values once they are set.
        /// </summary>
        private string _value_fileIdentifier;
        private bool _set_fileIdentifier;
        private IReadOnlyList<DocumentMetadataFontInfoInput> _value_fontsInfo;
        private bool _set_fontsInfo;
        private string _value_type;
        private bool _set_type;
        private string _value_version;
        private bool _set_version;
        private string? _value_documentProjectId;
        private bool _set_documentProjectId;

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Object overload: settles null, same reference and different exact type before
            // deferring to the typed overload.
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((SaveDocumentMetadataInput)obj);
        }

        /// <inheritdoc />
        public virtual bool Equals(SaveDocumentMetadataInput other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The four other fields are compared directly, with fonts info compared element by
            // element in order through the library helper, and documentProjectId is compared by
            // the both-null-or-equal rule. Set flags are ignored.
            return FileIdentifier.Equals(other.FileIdentifier)
                && global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FontsInfo, other.FontsInfo)
                && Type.Equals(other.Type)
                && Version.Equals(other.Version)
                && (DocumentProjectId is null && other.DocumentProjectId is null || DocumentProjectId is not null && DocumentProjectId.Equals(other.DocumentProjectId));
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Seed 5. The non-nullable fields are always hashed, fonts info adds one term per
                // element, and documentProjectId adds a term only when it is non-null.
                var hashCode = 5;
                hashCode ^= (397 * FileIdentifier.GetHashCode());
                foreach (var item in FontsInfo)
                {
                    hashCode ^= (397 * item.GetHashCode());
                }
                hashCode ^= (397 * Type.GetHashCode());
                hashCode ^= (397 * Version.GetHashCode());
                if (DocumentProjectId is not null)
                {
                    hashCode ^= (397 * DocumentProjectId.GetHashCode());
                }

                return hashCode;
            }
        }

        public string FileIdentifier
        {
            get
            {
                return _value_fileIdentifier;
            }
            set
            {
                // Raising the flag means the formatter will emit fileIdentifier and throw if the
                // stored value is null.
                _set_fileIdentifier = true;
                _value_fileIdentifier = (string)value;
            }
        }

        /// <summary>
        /// Explicit interface member read by the formatter; it is never lowered once raised.
        /// </summary>
        bool ISaveDocumentMetadataInputInfo.IsFileIdentifierSet => _set_fileIdentifier;

        public IReadOnlyList<DocumentMetadataFontInfoInput> FontsInfo
        {
            get
            {
                return _value_fontsInfo;
            }
            set
            {
                _set_fontsInfo = true;
                _value_fontsInfo = (IReadOnlyList<DocumentMetadataFontInfoInput>)value;
            }
        }

        /// <summary>
        /// When true, the formatter walks FontsInfo and hands each element to the nested formatter.
        /// </summary>
        bool ISaveDocumentMetadataInputInfo.IsFontsInfoSet => _set_fontsInfo;

        public string Type
        {
            get
            {
                return _value_type;
            }
            set
            {
                _set_type = true;
                _value_type = (string)value;
            }
        }

        bool ISaveDocumentMetadataInputInfo.IsTypeSet => _set_type;

        public string Version
        {
            get
            {
                return _value_version;
            }
            set
            {
                _set_version = true;
                _value_version = (string)value;
            }
        }

        bool ISaveDocumentMetadataInputInfo.IsVersionSet => _set_version;

        public string? DocumentProjectId
        {
            get
            {
                return _value_documentProjectId;
            }
            set
            {
                // Assigning null here still marks documentProjectId as sent, and the formatter
                // then sends it as a null value.
                _set_documentProjectId = true;
                _value_documentProjectId = (string?)value;
            }
        }

        bool ISaveDocumentMetadataInputInfo.IsDocumentProjectIdSet => _set_documentProjectId;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DocumentMetadataFontInfoInputInputValueFormatter : IInputObjectFormatter
    {
        /// <summary>
        /// Both formatters stay null until Initialize; every string field uses the first, and only
        /// is3pf uses the second.
        /// </summary>
        private IInputValueFormatter _stringFormatter = null!;
        private IInputValueFormatter _booleanFormatter = null!;

        /// <summary>
        /// Gets the name of the underlying serialization type.
        /// </summary>
        public string TypeName { get => "DocumentMetadataFontInfoInput"; }

        /// <summary>
        /// Initializes this serializer.
        /// </summary>
        public void Initialize(ISerializerResolver serializerResolver)
        {
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
        }

        /// <summary>
        /// Formats data types
        /// </summary>
        /// <exception cref="ArgumentException">
        /// If <paramref name="runtimeValue"/> is not the expected type.
        /// </exception>
        public object? Format(object? runtimeValue)
        {
            // A null element formats to null here, but the fonts-info list formatter throws before
            // any null element can reach this method.
            if (runtimeValue is null)
            {
                return null;
            }

            // Both patterns must match to bind input1 and info; any other runtime type raises
            // ArgumentException.
            if (runtimeValue is not DocumentMetadataFontInfoInput input1 || runtimeValue is not IDocumentMetadataFontInfoInputInfo info)
            {
                throw new ArgumentException("runtimeValue");
            }

            // Up to nine keys are added, in this order, each only when set. psName is the only one
            // that rejects null; the rest, including the nullable is3pf, pass an explicit null
            // through.
            var map = new List<KeyValuePair<string, object?>>();
            if (info.IsPsNameSet)
            {
                map.Add(new KeyValuePair<string, object?>("psName", FormatPsName(input1.PsName)));
            }
            if (info.IsFontSenseIdSet)
            {
                map.Add(new KeyValuePair<string, object?>("fontSenseId", FormatFontSenseId(input1.FontSenseId)));
            }
            if (info.IsMd5Set)
            {
                map.Add(new KeyValuePair<string, object?>("md5", FormatMd5(input1.Md5)));
            }
            if (info.IsFamilyNameSet)
            {
                map.Add(new KeyValuePair<string, object?>("familyName", FormatFamilyName(input1.FamilyName)));
            }
            if (info.IsVersionSet)
            {
                map.Add(new KeyValuePair<string, object?>("version", FormatVersion(input1.Version)));
            }
            if (info.IsFormatSet)
            {
                map.Add(new KeyValuePair<string, object?>("format", FormatFormat(input1.Format)));
            }
            if (info.IsIs3pfSet)
            {
                map.Add(new KeyValuePair<string, object?>("is3pf", FormatIs3pf(input1.Is3pf)));
            }
            if (info.IsCustomerIdSet)
            {
                map.Add(new KeyValuePair<string, object?>("customerId", FormatCustomerId(input1.CustomerId)));
            }
            if (info.IsStyleIdSet)
            {
                map.Add(new KeyValuePair<string, object?>("styleId", FormatStyleId(input1.StyleId)));
            }

            return map;
        }

        private object? FormatPsName(string input)
        {
            // psName is the required field of this input: once it has been set, a null value
            // throws ArgumentNullException.
            if (input is null)
            {
                throw new ArgumentNullException("input");
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatFontSenseId(string input)
        {
            // Optional string: null is sent as null, anything else goes through the String
            // formatter.
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatMd5(string input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatFamilyName(string input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatVersion(string input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatFormat(string input)
        {
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatIs3pf(bool? input)
        {
            // is3pf is a nullable bool, so an empty value is sent as null and a value is unwrapped
            // for the Boolean formatter.
            if (!input.HasValue)
            {
                return input;
            }

            return _booleanFormatter.Format((bool)input!);
        }

        private object? FormatCustomerId(string input)
        {
            // Optional string: null is sent as null, a value goes through the String formatter.
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }

        private object? FormatStyleId(string input)
        {
            // styleId is the last key in the list and, like the other optional strings, passes
            // null through unchanged.
            if (input is null)
            {
                return input;
            }

            return _stringFormatter.Format((string)input!);
        }
    }
}
