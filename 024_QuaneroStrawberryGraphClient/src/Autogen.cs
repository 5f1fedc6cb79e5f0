/*
 * Immutable result objects for the GetVariationsMetaData GraphQL query: a family with its foundry
 * and styles, page info for family and style paging, style connections, individual styles, and
 * per-style classification values. Each constructor only stores its arguments in get-only
 * properties, so an instance never changes after it is built and its hash stays stable while it
 * sits in a dictionary or set. Every class pairs a virtual typed Equals with an Equals(object)
 * override that screens out null, the same reference and a different runtime type before calling
 * the typed one. GetHashCode starts each class from 5 and XORs in 397 times each member's hash.
 * Nested members are compared and hashed through their own Equals and GetHashCode, so the equality
 * of an outer object rests on whatever objects fill those members.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using StrawberryShake;
using StrawberryShake.Json;
using StrawberryShake.Serialization;
using StrawberryShake.Transport;
using StrawberryShake.Transport.Http;

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_InventoryFamily
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_InventoryFamily>
        , IGetVariationsMetaData_GetFamilies_Nodes_InventoryFamily
    {
        /// <summary>
        /// Stores the arguments exactly as given, with no null or range checks. Foundry and styles
        /// may be null. __typename, id and name are treated as set, because Equals and GetHashCode
        /// call methods on them directly.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_InventoryFamily(
            string __typename,
            string id,
            string name,
            IGetVariationsMetaData_GetFamilies_Nodes_Foundry? foundry,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_1? styles)
        {
            // The this. prefix is needed here because the parameter and the property share the
            // name __typename. The other pairs differ only in case, so they need no prefix.
            this.__typename = __typename;
            Id = id;
            Name = name;
            Foundry = foundry;
            Styles = styles;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Part of equality. Two families with the same Id but a different Name or Foundry are
        /// unequal.
        /// </summary>
        public string Id { get; }

        public string Name { get; }

        /// <summary>
        /// May be null. Equals treats two null foundries as equal, and GetHashCode skips a null
        /// one, so it adds nothing to the hash.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Foundry? Foundry { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_1? Styles { get; }

        /// <summary>
        /// Virtual, so a subclass can widen the comparison. The exact GetType check below still
        /// keeps a base instance and a derived instance unequal.
        /// </summary>
        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_InventoryFamily? other)
        {
            // A null argument is never equal, and returning here keeps the member reads below from
            // touching null.
            if (other is null)
            {
                return false;
            }

            // Same reference means equal, and no member needs to be walked.
            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares exact runtime types rather than assignability, so an instance of a derived
            // class never matches a base instance, even through this typed overload.
            if (other.GetType() != GetType())
            {
                return false;
            }

            // The && chain stops at the first differing member, so the string members are checked
            // before the nested objects. String.Equals(string) is ordinal and case-sensitive, so
            // the Ids "ab" and "Ab" differ. For Foundry: both null gives true; this side null and
            // the other set gives false; this side set leaves the answer to
            // Foundry.Equals(other.Foundry). Styles follows the same rule.
            return __typename.Equals(other.__typename) &&
                Id.Equals(other.Id) &&
                Name.Equals(other.Name) &&
                (Foundry is null && other.Foundry is null || Foundry is not null && Foundry.Equals(other.Foundry)) &&
                (Styles is null && other.Styles is null || Styles is not null && Styles.Equals(other.Styles));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            // Null is never equal. This also keeps the type check and the cast below from seeing
            // null.
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requiring an exact type match means the cast on the next line always succeeds.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Routes to the typed overload so both entry points share one comparison. Because that
            // overload is virtual, a subclass override is reached from here too.
            return Equals((GetVariationsMetaData_GetFamilies_Nodes_InventoryFamily)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            // Multiplying a hash by 397 can exceed the int range. With unchecked, the result wraps
            // instead of throwing, even when the project builds with overflow checking on.
            // Example: a member hash of 10,000,000 times 397 is 3,970,000,000, which wraps to a
            // negative int.
            unchecked
            {
                // Seed value. Each member below XORs in 397 times its own hash.
                var hashCode = 5;
                // XOR does not depend on order, so reordering these lines leaves the result
                // unchanged. Equal objects hash alike because every input here is also compared by
                // Equals.
                hashCode ^= (397 * __typename.GetHashCode());
                hashCode ^= (397 * Id.GetHashCode());
                hashCode ^= (397 * Name.GetHashCode());
                // Null members are skipped rather than hashed, which matches Equals treating two
                // nulls as equal.
                if (Foundry is not null)
                {
                    hashCode ^= (397 * Foundry.GetHashCode());
                }
                // Same rule as Foundry: a null Styles leaves the hash as it is.
                if (Styles is not null)
                {
                    hashCode ^= (397 * Styles.GetHashCode());
                }
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_PageInfo_PageInfo
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_PageInfo_PageInfo>
        , IGetVariationsMetaData_GetFamilies_PageInfo_PageInfo
    {
        /// <summary>
        /// Holds the family-level paging state as received. There are no range checks, so a zero or
        /// negative page number or page size is stored unchanged.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_PageInfo_PageInfo(
            string __typename,
            int pageNum,
            int pageSize,
            bool hasNextPage)
        {
            this.__typename = __typename;
            PageNum = pageNum;
            PageSize = pageSize;
            HasNextPage = hasNextPage;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Taken from the response as is. Nothing here ties it to PageSize or HasNextPage.
        /// </summary>
        public int PageNum { get; }

        public int PageSize { get; }

        /// <summary>
        /// Part of equality and hashing, like the two counters.
        /// </summary>
        public bool HasNextPage { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // object.Equals boxes each int and bool and compares them by value. For these types
            // that gives the same answer as ==, so PageNum 2 equals PageNum 2.
            return __typename.Equals(other.__typename) &&
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_PageInfo_PageInfo)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                // An int's hash is its own value, so PageNum 3 XORs in 397 * 3 = 1191.
                hashCode ^= (397 * PageNum.GetHashCode());
                // Because x ^ x is 0, equal contributions cancel. PageNum 3 with PageSize 3 both
                // add 1191, which leaves the hash as if neither had been mixed in. Equals still
                // tells such objects apart.
                hashCode ^= (397 * PageSize.GetHashCode());
                // A bool hashes to 1 for true and 0 for false, so HasNextPage true XORs in 397 and
                // false leaves the hash unchanged.
                hashCode ^= (397 * HasNextPage.GetHashCode());
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection
    {
        /// <summary>
        /// Wraps one page of styles: the nodes list, its paging info and a total count. The
        /// constructor keeps the caller's list reference as given.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection(
            string __typename,
            global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes?> nodes,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo pageInfo,
            int totalCount)
        {
            this.__typename = __typename;
            Nodes = nodes;
            PageInfo = pageInfo;
            TotalCount = totalCount;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Entries may be null. The list itself is declared non-null, yet GetHashCode still guards
        /// against a null list.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes?> Nodes { get; }

        /// <summary>
        /// Declared non-null. Equals calls PageInfo.Equals directly, so a null here would fail
        /// there.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo PageInfo { get; }

        /// <summary>
        /// Compared and hashed by value, independent of how many entries Nodes holds.
        /// </summary>
        public int TotalCount { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The lists are compared with the library's ComparisonHelper.SequenceEqual. PageInfo
            // is compared through its own Equals, and TotalCount by value.
            return __typename.Equals(other.__typename) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Nodes, other.Nodes) &&
                PageInfo.Equals(other.PageInfo) &&
                object.Equals(TotalCount, other.TotalCount);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                // A null list adds nothing to the hash.
                if (Nodes is not null)
                {
                    // Each element XORs in 397 times its hash, so element order does not change
                    // the result, and an element that appears twice cancels itself. Nodes [a, b]
                    // and [b, a] hash alike, and [a, a] hashes like an empty list.
                    foreach (var item in Nodes)
                    {
                        // A null entry counts as 0, and 397 * 0 leaves the hash unchanged, so null
                        // entries are invisible to the hash.
                        hashCode ^= (397 * (item?.GetHashCode() ?? 0));
                    }
                }
                // PageInfo is hashed without a null check, in line with its non-null declaration.
                hashCode ^= (397 * PageInfo.GetHashCode());
                hashCode ^= (397 * TotalCount.GetHashCode());
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry>
        , IGetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry
    {
        /// <summary>
        /// A single-field value with no __typename member. Equality and the hash depend on Name
        /// alone.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry(
            string name)
        {
            // Stored without checks. Equals and GetHashCode later call methods on Name, so they
            // treat it as non-null.
            Name = name;
        }

        public string Name { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Ordinal, case-sensitive comparison, so the Names "ab" and "Ab" are unequal.
            return Name.Equals(other.Name);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Foundry_Foundry)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                // The result is 5 ^ (397 * Name hash). String hash codes are not guaranteed to be
                // stable across processes, so this value belongs in in-memory lookups only.
                hashCode ^= (397 * Name.GetHashCode());
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1
    {
        /// <summary>
        /// Same shape as the StyleConnection class above, but typed for the _1 node and page-info
        /// interfaces. The exact GetType checks mean an instance of one class never equals an
        /// instance of the other.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1(
            string __typename,
            global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1?> nodes,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1 pageInfo,
            int totalCount)
        {
            this.__typename = __typename;
            Nodes = nodes;
            PageInfo = pageInfo;
            TotalCount = totalCount;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Entries may be null, as in the other connection class. The list is stored as the caller
        /// passed it.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_1?> Nodes { get; }

        /// <summary>
        /// Declared non-null and used directly by Equals and GetHashCode.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_1 PageInfo { get; }

        public int TotalCount { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Order of checks: type name first, then the node lists, then the paging objects, then
            // the count. The chain stops at the first mismatch.
            return __typename.Equals(other.__typename) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Nodes, other.Nodes) &&
                PageInfo.Equals(other.PageInfo) &&
                object.Equals(TotalCount, other.TotalCount);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_StyleConnection_1)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                // A null list leaves the hash unchanged. An empty list also adds nothing, so both
                // hash the same as a list whose entries all cancel.
                if (Nodes is not null)
                {
                    foreach (var item in Nodes)
                    {
                        // Order-independent XOR per entry. Two entries with hashes 1 and 2 give
                        // the same result in either order: 5 ^ 397 ^ 794 (before the type name and
                        // other members are mixed in).
                        hashCode ^= (397 * (item?.GetHashCode() ?? 0));
                    }
                }
                hashCode ^= (397 * PageInfo.GetHashCode());
                hashCode ^= (397 * TotalCount.GetHashCode());
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle
    {
        /// <summary>
        /// Holds one style: its classification, id, name, an optional variability flag, an
        /// access-request status and variations. Only the last three parameters are nullable.
        /// Nothing is validated; every value is stored as passed.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle(
            string __typename,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification classification,
            string id,
            string name,
            bool? isVariable,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? accessRequestStatus,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations? variations)
        {
            this.__typename = __typename;
            Classification = classification;
            Id = id;
            Name = name;
            IsVariable = isVariable;
            AccessRequestStatus = accessRequestStatus;
            Variations = variations;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Declared non-null, yet Equals and GetHashCode both still guard it for null.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification Classification { get; }

        public string Id { get; }

        public string Name { get; }

        /// <summary>
        /// Three states: true, false, or null (no value). Equals keeps all three distinct.
        /// </summary>
        public bool? IsVariable { get; }

        /// <summary>
        /// May be null. A null status is skipped in the hash and equals only another null status.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? AccessRequestStatus { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations? Variations { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // For IsVariable, object.Equals on a bool? treats null as equal to null but different
            // from false. The nested interface members follow the rule "both null is equal; this
            // side set defers to its own Equals".
            return __typename.Equals(other.__typename) &&
                (Classification is null && other.Classification is null || Classification is not null && Classification.Equals(other.Classification)) &&
                Id.Equals(other.Id) &&
                Name.Equals(other.Name) &&
                object.Equals(IsVariable, other.IsVariable) &&
                (AccessRequestStatus is null && other.AccessRequestStatus is null || AccessRequestStatus is not null && AccessRequestStatus.Equals(other.AccessRequestStatus)) &&
                (Variations is null && other.Variations is null || Variations is not null && Variations.Equals(other.Variations));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                // This guard only matters if a null classification was passed in spite of the
                // declaration.
                if (Classification is not null)
                {
                    hashCode ^= (397 * Classification.GetHashCode());
                }
                hashCode ^= (397 * Id.GetHashCode());
                hashCode ^= (397 * Name.GetHashCode());
                // A null IsVariable adds nothing. False also adds nothing, since false hashes to
                // 0. So null and false share a hash while Equals still separates them, and true
                // adds 397.
                if (IsVariable.HasValue)
                {
                    hashCode ^= (397 * IsVariable.GetHashCode());
                }
                if (AccessRequestStatus is not null)
                {
                    hashCode ^= (397 * AccessRequestStatus.GetHashCode());
                }
                if (Variations is not null)
                {
                    hashCode ^= (397 * Variations.GetHashCode());
                }
                // Every value mixed in above also takes part in Equals, so equal styles always
                // produce equal hashes.
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle
    {
        /// <summary>
        /// Like ImportedStyle but without AccessRequestStatus, and typed for the _1 classification
        /// and variations interfaces. It is never equal to an ImportedStyle because the runtime
        /// types differ.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle(
            string __typename,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 classification,
            string id,
            string name,
            bool? isVariable,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1? variations)
        {
            this.__typename = __typename;
            Classification = classification;
            Id = id;
            Name = name;
            IsVariable = isVariable;
            Variations = variations;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Declared non-null but still null-guarded below, in the same way as in ImportedStyle.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        public string Id { get; }

        public string Name { get; }

        public bool? IsVariable { get; }

        /// <summary>
        /// May be null. A null value is skipped in the hash, and two nulls compare equal.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1? Variations { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // The Classification check comes before Id and Name. With no AccessRequestStatus here,
            // equality covers six members.
            return __typename.Equals(other.__typename) &&
                (Classification is null && other.Classification is null || Classification is not null && Classification.Equals(other.Classification)) &&
                Id.Equals(other.Id) &&
                Name.Equals(other.Name) &&
                object.Equals(IsVariable, other.IsVariable) &&
                (Variations is null && other.Variations is null || Variations is not null && Variations.Equals(other.Variations));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                if (Classification is not null)
                {
                    hashCode ^= (397 * Classification.GetHashCode());
                }
                hashCode ^= (397 * Id.GetHashCode());
                hashCode ^= (397 * Name.GetHashCode());
                // A null or false IsVariable leaves the hash as it is, and true XORs in 397.
                if (IsVariable.HasValue)
                {
                    hashCode ^= (397 * IsVariable.GetHashCode());
                }
                if (Variations is not null)
                {
                    hashCode ^= (397 * Variations.GetHashCode());
                }
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo
    {
        /// <summary>
        /// Page info for a style connection. Its fields and rules match the family-level page info,
        /// but it is a separate type, so instances of the two never compare equal.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo(
            string __typename,
            int pageNum,
            int pageSize,
            bool hasNextPage)
        {
            this.__typename = __typename;
            PageNum = pageNum;
            PageSize = pageSize;
            HasNextPage = hasNextPage;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        /// <summary>
        /// Stored as received, with no check against PageSize or TotalCount.
        /// </summary>
        public int PageNum { get; }

        public int PageSize { get; }

        public bool HasNextPage { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Value comparison of the counters and the flag after the type name. For example,
            // PageNum 1 versus 2 stops the chain there and gives false.
            return __typename.Equals(other.__typename) &&
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                // PageNum 0 XORs in 0 and so leaves the hash unchanged, just like an absent member
                // would.
                hashCode ^= (397 * PageNum.GetHashCode());
                hashCode ^= (397 * PageSize.GetHashCode());
                // HasNextPage true adds 397 and false adds nothing.
                hashCode ^= (397 * HasNextPage.GetHashCode());
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1
    {
        /// <summary>
        /// Member types match ImportedStyle exactly; only the class and interface names differ. The
        /// exact GetType checks keep the two classes apart in equality.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1(
            string __typename,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification classification,
            string id,
            string name,
            bool? isVariable,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? accessRequestStatus,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations? variations)
        {
            this.__typename = __typename;
            Classification = classification;
            Id = id;
            Name = name;
            IsVariable = isVariable;
            AccessRequestStatus = accessRequestStatus;
            Variations = variations;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification Classification { get; }

        public string Id { get; }

        public string Name { get; }

        /// <summary>
        /// Nullable flag with the same three-state handling as in ImportedStyle.
        /// </summary>
        public bool? IsVariable { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_AccessRequestStatus? AccessRequestStatus { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations? Variations { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Seven members are compared in declaration order. The string and value checks sit
            // between the nested-object checks, and the chain ends at the first mismatch.
            return __typename.Equals(other.__typename) &&
                (Classification is null && other.Classification is null || Classification is not null && Classification.Equals(other.Classification)) &&
                Id.Equals(other.Id) &&
                Name.Equals(other.Name) &&
                object.Equals(IsVariable, other.IsVariable) &&
                (AccessRequestStatus is null && other.AccessRequestStatus is null || AccessRequestStatus is not null && AccessRequestStatus.Equals(other.AccessRequestStatus)) &&
                (Variations is null && other.Variations is null || Variations is not null && Variations.Equals(other.Variations));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_ImportedStyle_1)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                if (Classification is not null)
                {
                    hashCode ^= (397 * Classification.GetHashCode());
                }
                hashCode ^= (397 * Id.GetHashCode());
                hashCode ^= (397 * Name.GetHashCode());
                // Same rule as the other style classes: only true changes the hash, by 397.
                if (IsVariable.HasValue)
                {
                    hashCode ^= (397 * IsVariable.GetHashCode());
                }
                if (AccessRequestStatus is not null)
                {
                    hashCode ^= (397 * AccessRequestStatus.GetHashCode());
                }
                if (Variations is not null)
                {
                    hashCode ^= (397 * Variations.GetHashCode());
                }
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1
    {
        /// <summary>
        /// Member types match InventoryStyle: no access-request status, plus the _1 classification
        /// and variations interfaces.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1(
            string __typename,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 classification,
            string id,
            string name,
            bool? isVariable,
            IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1? variations)
        {
            this.__typename = __typename;
            Classification = classification;
            Id = id;
            Name = name;
            IsVariable = isVariable;
            Variations = variations;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_1 Classification { get; }

        public string Id { get; }

        public string Name { get; }

        public bool? IsVariable { get; }

        /// <summary>
        /// Nullable. Skipped in the hash when null.
        /// </summary>
        public IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Variations_1? Variations { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Null-aware checks apply to Classification and Variations. Id and Name are compared
            // ordinally, and IsVariable by value.
            return __typename.Equals(other.__typename) &&
                (Classification is null && other.Classification is null || Classification is not null && Classification.Equals(other.Classification)) &&
                Id.Equals(other.Id) &&
                Name.Equals(other.Name) &&
                object.Equals(IsVariable, other.IsVariable) &&
                (Variations is null && other.Variations is null || Variations is not null && Variations.Equals(other.Variations));
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_InventoryStyle_1)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                if (Classification is not null)
                {
                    hashCode ^= (397 * Classification.GetHashCode());
                }
                hashCode ^= (397 * Id.GetHashCode());
                hashCode ^= (397 * Name.GetHashCode());
                // HasValue guard; a value of false still adds 0.
                if (IsVariable.HasValue)
                {
                    hashCode ^= (397 * IsVariable.GetHashCode());
                }
                if (Variations is not null)
                {
                    hashCode ^= (397 * Variations.GetHashCode());
                }
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1
    {
        /// <summary>
        /// Third page-info class with the same fields. Its own runtime type keeps it unequal to the
        /// other two page-info classes.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1(
            string __typename,
            int pageNum,
            int pageSize,
            bool hasNextPage)
        {
            this.__typename = __typename;
            PageNum = pageNum;
            PageSize = pageSize;
            HasNextPage = hasNextPage;
        }

        /// <summary>
        /// The name of the current GraphQL type.
        /// </summary>
        public string __typename { get; }

        public int PageNum { get; }

        public int PageSize { get; }

        public bool HasNextPage { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // An identical field-by-field comparison to the other page-info classes.
            return __typename.Equals(other.__typename) &&
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(HasNextPage, other.HasNextPage);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_PageInfo_PageInfo_1)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                hashCode ^= (397 * __typename.GetHashCode());
                // PageNum 5 with PageSize 5 cancel each other out, since both XOR in 1985.
                hashCode ^= (397 * PageNum.GetHashCode());
                hashCode ^= (397 * PageSize.GetHashCode());
                hashCode ^= (397 * HasNextPage.GetHashCode());
                return hashCode;
            }
        }
    }
}

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial class GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo
        : global::System.IEquatable<GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo>
        , IGetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo
    {
        /// <summary>
        /// Weight, stretch and style values for one style. There is no __typename member, so
        /// equality rests purely on the three values.
        /// </summary>
        public GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo(
            int weight,
            string stretch,
            string style)
        {
            Weight = weight;
            Stretch = stretch;
            Style = style;
        }

        /// <summary>
        /// Stored without range checks. Any int is accepted, including zero and negative values.
        /// </summary>
        public int Weight { get; }

        /// <summary>
        /// Treated as non-null by Equals and GetHashCode, which call methods on it directly.
        /// </summary>
        public string Stretch { get; }

        public string Style { get; }

        public virtual global::System.Boolean Equals(
            GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo? other)
        {
            if (other is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            // Weight is compared by value, and Stretch and Style ordinally. Weights 400 and 700
            // differ at the first step, so the strings are never read.
            return object.Equals(Weight, other.Weight) &&
                Stretch.Equals(other.Stretch) &&
                Style.Equals(other.Style);
        }

        /// <inheritdoc />
        public override global::System.Boolean Equals(global::System.Object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((GetVariationsMetaData_GetFamilies_Nodes_Styles_Nodes_Classification_ClassificationInfo)obj);
        }

        /// <inheritdoc />
        public override global::System.Int32 GetHashCode()
        {
            unchecked
            {
                var hashCode = 5;
                // Weight 400 XORs in 397 * 400 = 158800.
                hashCode ^= (397 * Weight.GetHashCode());
                hashCode ^= (397 * Stretch.GetHashCode());
                // If Stretch and Style hold the same string, their two contributions cancel, and
                // the hash reduces to 5 ^ (397 * Weight).
                hashCode ^= (397 * Style.GetHashCode());
                return hashCode;
            }
        }
    }
}
