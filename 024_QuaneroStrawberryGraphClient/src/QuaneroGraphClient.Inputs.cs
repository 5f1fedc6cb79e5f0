/*
 * Defines a GraphQL input object for font information in document metadata, plus serializers that
 * convert client enum values to and from the exact strings used on the wire. The input object
 * pairs each property with a private flag that its setter raises. A reader of the
 * IDocumentMetadataFontInfoInputInfo interface can therefore tell an assigned value, even an
 * assigned null, from one never touched, while equality and hashing look only at the values. Each
 * serializer reports its GraphQL type name, parses a wire string into an enum member by exact,
 * case-sensitive match, and formats a boxed enum member back into its string. An unmatched string,
 * a wrong runtime type or an unnamed enum value makes Parse or Format throw GraphQLClientException
 * instead of passing a value through.
 */
using StrawberryShake;
using System;
using System.Linq;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using StrawberryShake.Transport.Http;
using Quanero.Strawberry.GraphClient;
using Quanero.Strawberry.GraphClient.State;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// Input object for DocumentMetadataFontInfoInput
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DocumentMetadataFontInfoInput : IDocumentMetadataFontInfoInputInfo , IEquatable<DocumentMetadataFontInfoInput>
    {
        /// <summary>
        /// Every property below is stored in two fields: a _value_ field holding the data and a
        /// _set_ flag recording whether the setter ran. Both fields start at their defaults (null
        /// and false), so a fresh instance reports every field as unset.
        /// </summary>
        private string _value_psName;
        /// <summary>
        /// Raised by the PsName setter and never lowered again, so once PsName is assigned it stays
        /// reported as set, even if it is later assigned null.
        /// </summary>
        private bool _set_psName;
        private string _value_fontSenseId;
        private bool _set_fontSenseId;
        private string _value_md5;
        private bool _set_md5;
        private string _value_familyName;
        private bool _set_familyName;
        private string _value_version;
        private bool _set_version;
        private string _value_format;
        private bool _set_format;
        /// <summary>
        /// Three-state storage: null means no value was given, and true and false are real values;
        /// whether it was assigned at all is tracked separately in _set_is3pf.
        /// </summary>
        private bool? _value_is3pf;
        /// <summary>
        /// Distinguishes an Is3pf that was never assigned from one explicitly assigned null, which
        /// the nullable value alone cannot show.
        /// </summary>
        private bool _set_is3pf;
        private string _value_customerId;
        private bool _set_customerId;
        private string _value_styleId;
        private bool _set_styleId;
        /// <summary>
        /// Untyped equality entry point: rejects null, short-cuts identical references, demands the
        /// exact same runtime type, and only then hands over to the typed Equals for the
        /// field-by-field comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument can never equal an existing instance.
            if(obj == null)
            {
                return false;
            }

            // The same reference is equal to itself without comparing any field.
            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match, not assignability, so an instance of a derived class never equals
            // a base instance, which keeps the comparison symmetric in both directions.
            if(obj.GetType() != GetType())
            {
                return false;
            }

            // The cast cannot fail here because the runtime types were just shown to match.
            return Equals((DocumentMetadataFontInfoInput)obj);
        }

        /// <summary>
        /// Returns true if ref-equals or value equality if implemented
        /// </summary>
        public virtual bool Equals(DocumentMetadataFontInfoInput other)
        {
            // Returns false for a null argument rather than throwing, so callers can compare
            // against an optional instance directly.
            if(other == null)
            {
                return false;
            }

            // Reference identity short-cuts the nine field comparisons below.
            if(ReferenceEquals(this, other))
            {
                return true;
            }

            // Repeats the exact-type test so that calls arriving straight through IEquatable get
            // the same symmetry as the object overload.
            if(other.GetType() != GetType())
            {
                return false;
            }

            // Nine values must all match, checked in sequence, and any mismatch falls through to
            // the final return false. PsName is compared by calling Equals on this instance's
            // value with no null guard, so equality expects PsName to hold a non-null string. The
            // set flags take no part: an instance whose FontSenseId was assigned null equals one
            // where FontSenseId was never assigned.
            if(PsName.Equals(other.PsName))
            {
                // Null-tolerant string test: two nulls match, and a non-null value matches only an
                // equal string under ordinal comparison. Example: null versus null passes, while
                // null versus "abc" fails on the first clause and, because FontSenseId is null,
                // also fails the second clause.
                if((FontSenseId == null && other.FontSenseId == null) || (FontSenseId != null && FontSenseId.Equals(other.FontSenseId)))
                {
                    if((Md5 == null && other.Md5 == null) || (Md5 != null && Md5.Equals(other.Md5)))
                    {
                        if((FamilyName == null && other.FamilyName == null) || (FamilyName != null && FamilyName.Equals(other.FamilyName)))
                        {
                            if((Version == null && other.Version == null) || (Version != null && Version.Equals(other.Version)))
                            {
                                if((Format == null && other.Format == null) || (Format != null && Format.Equals(other.Format)))
                                {
                                    // Object.Equals boxes both nullable values, so null equals
                                    // null, true equals true, and null never equals false, giving
                                    // the three states distinct identities.
                                    if(Object.Equals(Is3pf, other.Is3pf))
                                    {
                                        if((CustomerId == null && other.CustomerId == null) || (CustomerId != null && CustomerId.Equals(other.CustomerId)))
                                        {
                                            if((StyleId == null && other.StyleId == null) || (StyleId != null && StyleId.Equals(other.StyleId)))
                                            {
                                                // Reached only when all nine values matched.
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any single field mismatch lands here.
            return false;
        }

        /// <summary>
        /// Builds the hash from exactly the values that Equals compares, so equal instances always
        /// produce equal hashes. A null field is skipped, which leaves its contribution the same as
        /// for an equal null on the other instance.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets 397 times a large hash wrap around silently instead of throwing
            // OverflowException when the project enables overflow checking.
            unchecked 
            {
                // Seed value. An instance whose only non-null value is PsName with hash h ends
                // with 5 ^ (397 * h).
                int hash = 5;
                // PsName is hashed without a null check, matching the Equals precondition that it
                // holds a value.
                hash ^= 397 * PsName.GetHashCode();

                // Each optional string contributes only when non-null. Because XOR is commutative,
                // the order of these blocks does not change the result.
                if(FontSenseId != null)
                {
                    hash ^= 397 * FontSenseId.GetHashCode();
                }

                if(Md5 != null)
                {
                    hash ^= 397 * Md5.GetHashCode();
                }

                if(FamilyName != null)
                {
                    hash ^= 397 * FamilyName.GetHashCode();
                }

                if(Version != null)
                {
                    hash ^= 397 * Version.GetHashCode();
                }

                if(Format != null)
                {
                    hash ^= 397 * Format.GetHashCode();
                }

                // A nullable bool hashes as its underlying bool, which is 1 for true and 0 for
                // false. So true adds 397 to the XOR, while false contributes 0 and leaves the
                // hash exactly as a null would.
                if(Is3pf != null)
                {
                    hash ^= 397 * Is3pf.GetHashCode();
                }

                if(CustomerId != null)
                {
                    hash ^= 397 * CustomerId.GetHashCode();
                }

                if(StyleId != null)
                {
                    hash ^= 397 * StyleId.GetHashCode();
                }

               // Returns the accumulated value, which may be negative after wrap-around.
               return hash;
            }
        }

        /// <summary>
        /// PostScript name of the font
        /// </summary>
        public string PsName
        {

            // Returns the stored value only. Whether it was ever assigned is reported separately
            // through IsPsNameSet.
            get
            {
                return _value_psName;
            }
            // Assigning any value, including null, marks the field as set, so a caller who wants
            // PsName reported as not set must simply never assign it.
            set
            {
                // Raises the flag before storing the value, so after the setter finishes both the
                // value and the flag are in place.
                _set_psName = true;
                _value_psName = value;
            }
        }
        /// <summary>
        /// Explicit interface implementation, reachable only through an
        /// IDocumentMetadataFontInfoInputInfo reference. It exposes the set flag so an assigned
        /// null can be told apart from an untouched field.
        /// </summary>
        bool IDocumentMetadataFontInfoInputInfo.IsPsNameSet 
        {
            get
            {
                return _set_psName;
            }
        }

        /// <summary>
        /// fontsense ID of the font used in the document
        /// </summary>
        public string FontSenseId
        {

            get
            {
                return _value_fontSenseId;
            }
            // Same pattern as PsName: the flag is raised even when the assigned value is null.
            set
            {
                _set_fontSenseId = true;
                _value_fontSenseId = value;
            }
        }
        /// <summary>
        /// Reports whether FontSenseId was ever assigned, independent of its current value.
        /// </summary>
        bool IDocumentMetadataFontInfoInputInfo.IsFontSenseIdSet 
        {
            get
            {
                return _set_fontSenseId;
            }
        }

        /// <summary>
        /// MD5-hashvalue of the font use in the document
        /// </summary>
        public string Md5
        {

            get
            {
                return _value_md5;
            }
            // Stores the string as given. Nothing here checks its length or hexadecimal form.
            set
            {
                _set_md5 = true;
                _value_md5 = value;
            }
        }
        /// <summary>
        /// Reports whether Md5 was ever assigned, regardless of whether the value is null.
        /// </summary>
        bool IDocumentMetadataFontInfoInputInfo.IsMd5Set 
        {
            get
            {
                return _set_md5;
            }
        }

        /// <summary>
        /// Name of the font family
        /// </summary>
        public string FamilyName
        {

            get
            {
                return _value_familyName;
            }
            // Any assignment, including null, marks FamilyName as set for interface readers.
            set
            {
                _set_familyName = true;
                _value_familyName = value;
            }
        }
        bool IDocumentMetadataFontInfoInputInfo.IsFamilyNameSet 
        {
            get
            {
                return _set_familyName;
            }
        }

        /// <summary>
        /// Version of the font
        /// </summary>
        public string Version
        {

            get
            {
                return _value_version;
            }
            set
            {
                _set_version = true;
                _value_version = value;
            }
        }
        /// <summary>
        /// Reports whether Version was ever assigned, independent of its current value.
        /// </summary>
        bool IDocumentMetadataFontInfoInputInfo.IsVersionSet 
        {
            get
            {
                return _set_version;
            }
        }

        /// <summary>
        /// Format of the font (TTF, OTF, ...)
        /// </summary>
        public string Format
        {

            get
            {
                return _value_format;
            }
            // Stores the string as given. Nothing here restricts it to a fixed set of format
            // names.
            set
            {
                _set_format = true;
                _value_format = value;
            }
        }
        bool IDocumentMetadataFontInfoInputInfo.IsFormatSet 
        {
            get
            {
                return _set_format;
            }
        }

        /// <summary>
        /// true if the is3pf-flag of the font is set
        /// </summary>
        public bool? Is3pf
        {

            get
            {
                return _value_is3pf;
            }
            // Assigning null still raises _set_is3pf, so an explicit null stays distinguishable
            // from an Is3pf that was never assigned.
            set
            {
                _set_is3pf = true;
                _value_is3pf = value;
            }
        }
        /// <summary>
        /// Reports whether Is3pf was ever assigned, whatever its current true, false or null value.
        /// </summary>
        bool IDocumentMetadataFontInfoInputInfo.IsIs3pfSet 
        {
            get
            {
                return _set_is3pf;
            }
        }

        /// <summary>
        /// Follows the same value-plus-flag pattern as the documented properties and takes part in
        /// both Equals and GetHashCode.
        /// </summary>
        public string CustomerId
        {

            get
            {
                return _value_customerId;
            }
            // Any assignment, including null, marks CustomerId as set.
            set
            {
                _set_customerId = true;
                _value_customerId = value;
            }
        }
        bool IDocumentMetadataFontInfoInputInfo.IsCustomerIdSet 
        {
            get
            {
                return _set_customerId;
            }
        }

        /// <summary>
        /// The last of the nine compared values. It is also backed by a value field and a set flag.
        /// </summary>
        public string StyleId
        {

            get
            {
                return _value_styleId;
            }
            set
            {
                _set_styleId = true;
                _value_styleId = value;
            }
        }
        /// <summary>
        /// Reports whether StyleId was ever assigned. The flag, like the other eight, plays no part
        /// in equality.
        /// </summary>
        bool IDocumentMetadataFontInfoInputInfo.IsStyleIdSet 
        {
            get
            {
                return _set_styleId;
            }
        }
    }

    /// <summary>
    /// Custom Serializer for the AssetType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class AssetTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.AssetType>
    {
        /// <summary>
        /// The GraphQL type name under which StrawberryShake's serializer lookup finds this
        /// converter, so it must match the schema's enum name exactly.
        /// </summary>
        public string TypeName => "AssetType";

        /// <summary>
        /// Exact, case-sensitive match of the wire string. For example "FontList" yields
        /// AssetType.Fontlist, while "fontlist" or "FONTLIST" throws. A null input matches no case
        /// and also reaches the throwing arm.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.AssetType Parse(string serializedValue)
        {
            // The wire spellings here are PascalCase ("FontList", "FontProject", "WebProject")
            // even though the client member names write the second word in lower case.
            return serializedValue switch
            {

                "Folder" => global::Quanero.Strawberry.GraphClient.AssetType.Folder,

                "FontList" => global::Quanero.Strawberry.GraphClient.AssetType.Fontlist,

                "FontProject" => global::Quanero.Strawberry.GraphClient.AssetType.Fontproject,

                "WebProject" => global::Quanero.Strawberry.GraphClient.AssetType.Webproject,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum AssetType")
            };
        }

        /// <summary>
        /// Accepts the boxed runtime value. Only an AssetType instance can succeed, and anything
        /// else, including null, reaches the throw at the end.
        /// </summary>
        public object Format(object runtimeValue)
        {
            // The type pattern both checks the type and unboxes the value, so a boxed int or
            // another enum type does not match even when its numeric value coincides.
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.AssetType enumValue)
            {
                // Inverse of Parse, so Format(Parse(s)) returns s for each of the four accepted
                // strings.
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.AssetType.Folder => "Folder",

                    global::Quanero.Strawberry.GraphClient.AssetType.Fontlist => "FontList",

                    global::Quanero.Strawberry.GraphClient.AssetType.Fontproject => "FontProject",

                    global::Quanero.Strawberry.GraphClient.AssetType.Webproject => "WebProject",

                    _ => throw new GraphQLClientException($"Enum AssetType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached when the argument is null or not an AssetType at all.
            throw new GraphQLClientException($"Enum AssetType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the FacetType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class FacetTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.FacetType>
    {
        /// <summary>
        /// Names the schema enum FacetType for serializer lookup.
        /// </summary>
        public string TypeName => "FacetType";

        /// <summary>
        /// The wire form of FacetType uses upper-case words joined by underscores. For example
        /// "PRIVATE_TAGS" maps to FacetType.PrivateTags, and "PrivateTags" throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.FacetType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "ADVANCED_TYPOGRAPHY" => global::Quanero.Strawberry.GraphClient.FacetType.AdvancedTypography,

                "CATEGORIES" => global::Quanero.Strawberry.GraphClient.FacetType.Categories,

                "FOUNDRY" => global::Quanero.Strawberry.GraphClient.FacetType.Foundry,

                "LANGUAGE" => global::Quanero.Strawberry.GraphClient.FacetType.Language,

                "PRIVATE_TAGS" => global::Quanero.Strawberry.GraphClient.FacetType.PrivateTags,

                "PUBLIC_TAGS" => global::Quanero.Strawberry.GraphClient.FacetType.PublicTags,

                "TYPE_OF_FONT" => global::Quanero.Strawberry.GraphClient.FacetType.TypeOfFont,

                "VISUAL_PROPERTIES" => global::Quanero.Strawberry.GraphClient.FacetType.VisualProperties,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum FacetType")
            };
        }

        /// <summary>
        /// Converts a boxed FacetType back to its upper snake-case string. A null argument or any
        /// other type throws.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.FacetType enumValue)
            {
                // The eight arms mirror the eight Parse cases, keeping the mapping reversible in
                // both directions.
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.FacetType.AdvancedTypography => "ADVANCED_TYPOGRAPHY",

                    global::Quanero.Strawberry.GraphClient.FacetType.Categories => "CATEGORIES",

                    global::Quanero.Strawberry.GraphClient.FacetType.Foundry => "FOUNDRY",

                    global::Quanero.Strawberry.GraphClient.FacetType.Language => "LANGUAGE",

                    global::Quanero.Strawberry.GraphClient.FacetType.PrivateTags => "PRIVATE_TAGS",

                    global::Quanero.Strawberry.GraphClient.FacetType.PublicTags => "PUBLIC_TAGS",

                    global::Quanero.Strawberry.GraphClient.FacetType.TypeOfFont => "TYPE_OF_FONT",

                    global::Quanero.Strawberry.GraphClient.FacetType.VisualProperties => "VISUAL_PROPERTIES",

                    _ => throw new GraphQLClientException($"Enum FacetType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached when the argument is not a FacetType, including null.
            throw new GraphQLClientException($"Enum FacetType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the SharingType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class SharingTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.SharingType>
    {
        /// <summary>
        /// Names the schema enum SharingType for serializer lookup.
        /// </summary>
        public string TypeName => "SharingType";

        /// <summary>
        /// SharingType travels in camelCase: "withMe" maps to Withme and "withinCompany" maps to
        /// Withincompany. Any other casing, such as "WithMe", throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.SharingType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "personal" => global::Quanero.Strawberry.GraphClient.SharingType.Personal,

                "withMe" => global::Quanero.Strawberry.GraphClient.SharingType.Withme,

                "withinCompany" => global::Quanero.Strawberry.GraphClient.SharingType.Withincompany,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum SharingType")
            };
        }

        /// <summary>
        /// Formats a boxed SharingType back to its camelCase string.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.SharingType enumValue)
            {
                // The inverse of Parse, so the string written for Withincompany is
                // "withinCompany", not the client member name.
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.SharingType.Personal => "personal",

                    global::Quanero.Strawberry.GraphClient.SharingType.Withme => "withMe",

                    global::Quanero.Strawberry.GraphClient.SharingType.Withincompany => "withinCompany",

                    _ => throw new GraphQLClientException($"Enum SharingType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for any value that is not a SharingType.
            throw new GraphQLClientException($"Enum SharingType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the SortOrder type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class SortOrderSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.SortOrder>
    {
        /// <summary>
        /// Names the schema enum SortOrder for serializer lookup.
        /// </summary>
        public string TypeName => "SortOrder";

        /// <summary>
        /// Only the upper-case strings "ASC" and "DESC" are accepted, so "asc" throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.SortOrder Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "ASC" => global::Quanero.Strawberry.GraphClient.SortOrder.Asc,

                "DESC" => global::Quanero.Strawberry.GraphClient.SortOrder.Desc,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum SortOrder")
            };
        }

        /// <summary>
        /// Formats a boxed SortOrder back to "ASC" or "DESC".
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.SortOrder enumValue)
            {
                // A numeric value cast to SortOrder that has no named member falls to the throwing
                // arm instead of producing a string.
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.SortOrder.Asc => "ASC",

                    global::Quanero.Strawberry.GraphClient.SortOrder.Desc => "DESC",

                    _ => throw new GraphQLClientException($"Enum SortOrder value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a SortOrder.
            throw new GraphQLClientException($"Enum SortOrder value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the ProjectStatus type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ProjectStatusSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ProjectStatus>
    {
        /// <summary>
        /// Names the schema enum ProjectStatus for serializer lookup.
        /// </summary>
        public string TypeName => "ProjectStatus";

        /// <summary>
        /// Wire names for ProjectStatus match the client member names exactly, so "Draft" maps to
        /// Draft. Lower-case "draft" still throws because the match is case-sensitive.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ProjectStatus Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "Archived" => global::Quanero.Strawberry.GraphClient.ProjectStatus.Archived,

                "Draft" => global::Quanero.Strawberry.GraphClient.ProjectStatus.Draft,

                "Published" => global::Quanero.Strawberry.GraphClient.ProjectStatus.Published,

                "Ready" => global::Quanero.Strawberry.GraphClient.ProjectStatus.Ready,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum ProjectStatus")
            };
        }

        /// <summary>
        /// Formats a boxed ProjectStatus back to its PascalCase name.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.ProjectStatus enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.ProjectStatus.Archived => "Archived",

                    global::Quanero.Strawberry.GraphClient.ProjectStatus.Draft => "Draft",

                    global::Quanero.Strawberry.GraphClient.ProjectStatus.Published => "Published",

                    global::Quanero.Strawberry.GraphClient.ProjectStatus.Ready => "Ready",

                    _ => throw new GraphQLClientException($"Enum ProjectStatus value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a ProjectStatus.
            throw new GraphQLClientException($"Enum ProjectStatus value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the ActivationType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ActivationTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ActivationType>
    {
        /// <summary>
        /// Names the schema enum ActivationType for serializer lookup.
        /// </summary>
        public string TypeName => "ActivationType";

        /// <summary>
        /// "PERMANENT" and "TEMPORARY" are also accepted by DeactivationTypeSerializer but map to a
        /// different enum type there. "SERVICE" exists only here, so which serializer is chosen
        /// decides whether "SERVICE" parses at all.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ActivationType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "PERMANENT" => global::Quanero.Strawberry.GraphClient.ActivationType.Permanent,

                "TEMPORARY" => global::Quanero.Strawberry.GraphClient.ActivationType.Temporary,

                "SERVICE" => global::Quanero.Strawberry.GraphClient.ActivationType.Service,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum ActivationType")
            };
        }

        /// <summary>
        /// Formats a boxed ActivationType. A DeactivationType value fails the type test and throws
        /// even when its string would be identical.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.ActivationType enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.ActivationType.Permanent => "PERMANENT",

                    global::Quanero.Strawberry.GraphClient.ActivationType.Temporary => "TEMPORARY",

                    global::Quanero.Strawberry.GraphClient.ActivationType.Service => "SERVICE",

                    _ => throw new GraphQLClientException($"Enum ActivationType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not an ActivationType.
            throw new GraphQLClientException($"Enum ActivationType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the ListType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ListTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ListType>
    {
        /// <summary>
        /// Names the schema enum ListType for serializer lookup.
        /// </summary>
        public string TypeName => "ListType";

        /// <summary>
        /// ListType is written entirely in upper case. "FONTLIST" maps to ListType.Fontlist, while
        /// AssetTypeSerializer expects "FontList" for its own Fontlist member, so the two strings
        /// are not interchangeable.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ListType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "FAVORITE" => global::Quanero.Strawberry.GraphClient.ListType.Favorite,

                "FONTLIST" => global::Quanero.Strawberry.GraphClient.ListType.Fontlist,

                "FONTPROJECT" => global::Quanero.Strawberry.GraphClient.ListType.Fontproject,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum ListType")
            };
        }

        /// <summary>
        /// Formats a boxed ListType back to its upper-case string.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.ListType enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.ListType.Favorite => "FAVORITE",

                    global::Quanero.Strawberry.GraphClient.ListType.Fontlist => "FONTLIST",

                    global::Quanero.Strawberry.GraphClient.ListType.Fontproject => "FONTPROJECT",

                    _ => throw new GraphQLClientException($"Enum ListType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a ListType.
            throw new GraphQLClientException($"Enum ListType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the ImportScope type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ImportScopeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ImportScope>
    {
        /// <summary>
        /// Names the schema enum ImportScope for serializer lookup.
        /// </summary>
        public string TypeName => "ImportScope";

        /// <summary>
        /// Accepts exactly "GLOBAL" or "PROJECT" and throws on any other text.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ImportScope Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "GLOBAL" => global::Quanero.Strawberry.GraphClient.ImportScope.Global,

                "PROJECT" => global::Quanero.Strawberry.GraphClient.ImportScope.Project,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum ImportScope")
            };
        }

        /// <summary>
        /// Formats a boxed ImportScope back to "GLOBAL" or "PROJECT".
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.ImportScope enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.ImportScope.Global => "GLOBAL",

                    global::Quanero.Strawberry.GraphClient.ImportScope.Project => "PROJECT",

                    _ => throw new GraphQLClientException($"Enum ImportScope value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not an ImportScope.
            throw new GraphQLClientException($"Enum ImportScope value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the BYOFFontAccess type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class BYOFFontAccessSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.BYOFFontAccess>
    {
        /// <summary>
        /// Names the schema enum BYOFFontAccess for serializer lookup, keeping the all-capitals
        /// prefix exactly as the schema spells it.
        /// </summary>
        public string TypeName => "BYOFFontAccess";

        /// <summary>
        /// Upper snake-case wire names: "FULL_ACCESS" maps to BYOFFontAccess.FullAccess. Note that
        /// AssetAccessRightSerializer expects "FullAccess" for its own member, not this spelling.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.BYOFFontAccess Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "CAN_REQUEST" => global::Quanero.Strawberry.GraphClient.BYOFFontAccess.CanRequest,

                "FULL_ACCESS" => global::Quanero.Strawberry.GraphClient.BYOFFontAccess.FullAccess,

                "RESTRICTED_ACCESS" => global::Quanero.Strawberry.GraphClient.BYOFFontAccess.RestrictedAccess,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum BYOFFontAccess")
            };
        }

        /// <summary>
        /// Formats a boxed BYOFFontAccess back to its upper snake-case string.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.BYOFFontAccess enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.BYOFFontAccess.CanRequest => "CAN_REQUEST",

                    global::Quanero.Strawberry.GraphClient.BYOFFontAccess.FullAccess => "FULL_ACCESS",

                    global::Quanero.Strawberry.GraphClient.BYOFFontAccess.RestrictedAccess => "RESTRICTED_ACCESS",

                    _ => throw new GraphQLClientException($"Enum BYOFFontAccess value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a BYOFFontAccess.
            throw new GraphQLClientException($"Enum BYOFFontAccess value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the ProductType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ProductTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ProductType>
    {
        /// <summary>
        /// Names the schema enum ProductType for serializer lookup.
        /// </summary>
        public string TypeName => "ProductType";

        /// <summary>
        /// Accepts exactly "AGENCY", "DIGITAL" or "ENTERPRISE" and throws on anything else.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ProductType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "AGENCY" => global::Quanero.Strawberry.GraphClient.ProductType.Agency,

                "DIGITAL" => global::Quanero.Strawberry.GraphClient.ProductType.Digital,

                "ENTERPRISE" => global::Quanero.Strawberry.GraphClient.ProductType.Enterprise,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum ProductType")
            };
        }

        /// <summary>
        /// Formats a boxed ProductType back to its upper-case string.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.ProductType enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.ProductType.Agency => "AGENCY",

                    global::Quanero.Strawberry.GraphClient.ProductType.Digital => "DIGITAL",

                    global::Quanero.Strawberry.GraphClient.ProductType.Enterprise => "ENTERPRISE",

                    _ => throw new GraphQLClientException($"Enum ProductType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a ProductType.
            throw new GraphQLClientException($"Enum ProductType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the AppPreferenceType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class AppPreferenceTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.AppPreferenceType>
    {
        /// <summary>
        /// Names the schema enum AppPreferenceType for serializer lookup.
        /// </summary>
        public string TypeName => "AppPreferenceType";

        /// <summary>
        /// Accepts exactly "DESKTOP" or "WEB" and throws on any other text.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.AppPreferenceType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "DESKTOP" => global::Quanero.Strawberry.GraphClient.AppPreferenceType.Desktop,

                "WEB" => global::Quanero.Strawberry.GraphClient.AppPreferenceType.Web,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum AppPreferenceType")
            };
        }

        /// <summary>
        /// Formats a boxed AppPreferenceType back to "DESKTOP" or "WEB".
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.AppPreferenceType enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.AppPreferenceType.Desktop => "DESKTOP",

                    global::Quanero.Strawberry.GraphClient.AppPreferenceType.Web => "WEB",

                    _ => throw new GraphQLClientException($"Enum AppPreferenceType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not an AppPreferenceType.
            throw new GraphQLClientException($"Enum AppPreferenceType value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the Channel type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ChannelSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.Channel>
    {
        /// <summary>
        /// Names the schema enum Channel for serializer lookup.
        /// </summary>
        public string TypeName => "Channel";

        /// <summary>
        /// "IN_APP" maps to Channel.InApp, and the underscore is required, so "INAPP" throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.Channel Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "EMAIL" => global::Quanero.Strawberry.GraphClient.Channel.Email,

                "IN_APP" => global::Quanero.Strawberry.GraphClient.Channel.InApp,

                "PUSH" => global::Quanero.Strawberry.GraphClient.Channel.Push,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum Channel")
            };
        }

        /// <summary>
        /// Formats a boxed Channel back to its upper-case string, inserting the underscore for
        /// InApp.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.Channel enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.Channel.Email => "EMAIL",

                    global::Quanero.Strawberry.GraphClient.Channel.InApp => "IN_APP",

                    global::Quanero.Strawberry.GraphClient.Channel.Push => "PUSH",

                    _ => throw new GraphQLClientException($"Enum Channel value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a Channel.
            throw new GraphQLClientException($"Enum Channel value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the ChannelState type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class ChannelStateSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.ChannelState>
    {
        /// <summary>
        /// Names the schema enum ChannelState for serializer lookup.
        /// </summary>
        public string TypeName => "ChannelState";

        /// <summary>
        /// Six accepted strings. "LOCKED_ON" and "ON" are separate members, and the switch compares
        /// whole strings, so a shorter string never matches part of a longer one.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.ChannelState Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "INDETERMINATE" => global::Quanero.Strawberry.GraphClient.ChannelState.Indeterminate,

                "LOCKED_OFF" => global::Quanero.Strawberry.GraphClient.ChannelState.LockedOff,

                "LOCKED_ON" => global::Quanero.Strawberry.GraphClient.ChannelState.LockedOn,

                "NOT_APPLICABLE" => global::Quanero.Strawberry.GraphClient.ChannelState.NotApplicable,

                "OFF" => global::Quanero.Strawberry.GraphClient.ChannelState.Off,

                "ON" => global::Quanero.Strawberry.GraphClient.ChannelState.On,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum ChannelState")
            };
        }

        /// <summary>
        /// Formats a boxed ChannelState back to one of its six upper snake-case strings.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.ChannelState enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.ChannelState.Indeterminate => "INDETERMINATE",

                    global::Quanero.Strawberry.GraphClient.ChannelState.LockedOff => "LOCKED_OFF",

                    global::Quanero.Strawberry.GraphClient.ChannelState.LockedOn => "LOCKED_ON",

                    global::Quanero.Strawberry.GraphClient.ChannelState.NotApplicable => "NOT_APPLICABLE",

                    global::Quanero.Strawberry.GraphClient.ChannelState.Off => "OFF",

                    global::Quanero.Strawberry.GraphClient.ChannelState.On => "ON",

                    _ => throw new GraphQLClientException($"Enum ChannelState value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a ChannelState.
            throw new GraphQLClientException($"Enum ChannelState value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the VariationSortField type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class VariationSortFieldSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.VariationSortField>
    {
        /// <summary>
        /// Names the schema enum VariationSortField for serializer lookup.
        /// </summary>
        public string TypeName => "VariationSortField";

        /// <summary>
        /// Only the single lower-case string "name" is accepted. "Name" and every other string
        /// throw.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.VariationSortField Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "name" => global::Quanero.Strawberry.GraphClient.VariationSortField.Name,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum VariationSortField")
            };
        }

        /// <summary>
        /// Formats a boxed VariationSortField back to "name"; any numeric value other than Name
        /// reaches the throwing arm.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.VariationSortField enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.VariationSortField.Name => "name",

                    _ => throw new GraphQLClientException($"Enum VariationSortField value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a VariationSortField.
            throw new GraphQLClientException($"Enum VariationSortField value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the AssetAccessRight type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class AssetAccessRightSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.AssetAccessRight>
    {
        /// <summary>
        /// Names the schema enum AssetAccessRight for serializer lookup.
        /// </summary>
        public string TypeName => "AssetAccessRight";

        /// <summary>
        /// PascalCase wire names map to members with a lower-cased second word. For example
        /// "SyncOnly" maps to Synconly, and "Synconly" itself throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.AssetAccessRight Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "Collaborator" => global::Quanero.Strawberry.GraphClient.AssetAccessRight.Collaborator,

                "FullAccess" => global::Quanero.Strawberry.GraphClient.AssetAccessRight.Fullaccess,

                "SyncOnly" => global::Quanero.Strawberry.GraphClient.AssetAccessRight.Synconly,

                "ViewOnly" => global::Quanero.Strawberry.GraphClient.AssetAccessRight.Viewonly,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum AssetAccessRight")
            };
        }

        /// <summary>
        /// Formats a boxed AssetAccessRight back to its PascalCase wire string, not to the client
        /// member name.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.AssetAccessRight enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.AssetAccessRight.Collaborator => "Collaborator",

                    global::Quanero.Strawberry.GraphClient.AssetAccessRight.Fullaccess => "FullAccess",

                    global::Quanero.Strawberry.GraphClient.AssetAccessRight.Synconly => "SyncOnly",

                    global::Quanero.Strawberry.GraphClient.AssetAccessRight.Viewonly => "ViewOnly",

                    _ => throw new GraphQLClientException($"Enum AssetAccessRight value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not an AssetAccessRight.
            throw new GraphQLClientException($"Enum AssetAccessRight value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the AssetLevel type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class AssetLevelSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.AssetLevel>
    {
        /// <summary>
        /// Names the schema enum AssetLevel for serializer lookup.
        /// </summary>
        public string TypeName => "AssetLevel";

        /// <summary>
        /// Accepts only lower-case "all" or "root", so "ALL" throws.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.AssetLevel Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "all" => global::Quanero.Strawberry.GraphClient.AssetLevel.All,

                "root" => global::Quanero.Strawberry.GraphClient.AssetLevel.Root,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum AssetLevel")
            };
        }

        /// <summary>
        /// Formats a boxed AssetLevel back to "all" or "root".
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.AssetLevel enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.AssetLevel.All => "all",

                    global::Quanero.Strawberry.GraphClient.AssetLevel.Root => "root",

                    _ => throw new GraphQLClientException($"Enum AssetLevel value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not an AssetLevel.
            throw new GraphQLClientException($"Enum AssetLevel value '{runtimeValue}' can't be converted to string");
        }
    }

    /// <summary>
    /// Custom Serializer for the DeactivationType type
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public class DeactivationTypeSerializer : IInputValueFormatter , ISerializer , ILeafValueParser<string, global::Quanero.Strawberry.GraphClient.DeactivationType>
    {
        /// <summary>
        /// Names the schema enum DeactivationType for serializer lookup.
        /// </summary>
        public string TypeName => "DeactivationType";

        /// <summary>
        /// Shares the strings "PERMANENT" and "TEMPORARY" with ActivationTypeSerializer but has no
        /// "SERVICE", so that string throws here.
        /// </summary>
        public global::Quanero.Strawberry.GraphClient.DeactivationType Parse(string serializedValue)
        {
            return serializedValue switch
            {

                "PERMANENT" => global::Quanero.Strawberry.GraphClient.DeactivationType.Permanent,

                "TEMPORARY" => global::Quanero.Strawberry.GraphClient.DeactivationType.Temporary,

                _ => throw new GraphQLClientException("String value '" + serializedValue + "' can't be converted to enum DeactivationType")
            };
        }

        /// <summary>
        /// Formats a boxed DeactivationType. An ActivationType value fails the type test and throws
        /// even when its string would be identical.
        /// </summary>
        public object Format(object runtimeValue)
        {
            if(runtimeValue is global::Quanero.Strawberry.GraphClient.DeactivationType enumValue)
            {
                return enumValue switch
                {

                    global::Quanero.Strawberry.GraphClient.DeactivationType.Permanent => "PERMANENT",

                    global::Quanero.Strawberry.GraphClient.DeactivationType.Temporary => "TEMPORARY",

                    _ => throw new GraphQLClientException($"Enum DeactivationType value '{runtimeValue}' can't be converted to string")
                };
            }

            // Reached for null or for a value that is not a DeactivationType.
            throw new GraphQLClientException($"Enum DeactivationType value '{runtimeValue}' can't be converted to string");
        }
    }
}
