// Input objects (and their formatters) the operations take as variables.
#nullable enable
using System.Linq;

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// GraphQL input object PageInfoInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PageInfoInput : global::Quanero.Strawberry.GraphClient.State.IPageInfoInputInfo, global::System.IEquatable<PageInfoInput>
    {
        /// <summary>
        /// Every GraphQL field is kept as a value plus a "was assigned" flag. A nullable type alone
        /// cannot tell an explicit null from an omitted field.
        /// </summary>
        private int? _value_pageNum;
        private bool _set_pageNum;

        public int? PageNum
        {
            get => _value_pageNum;
            set
            {
                // The flag is raised on every assignment, including an assignment of null, and
                // nothing ever clears it. This is what lets Format tell "send pageNum as null"
                // apart from "leave pageNum out". Writing the backing field directly would skip
                // the flag, so the value would never be sent.
                _set_pageNum = true;
                _value_pageNum = value;
            }
        }

        /// <summary>
        /// This is reachable only through IPageInfoInputInfo, which is why the formatter casts to
        /// that interface to read it.
        /// </summary>
        bool global::Quanero.Strawberry.GraphClient.State.IPageInfoInputInfo.IsPageNumSet => _set_pageNum;

        private int? _value_pageSize;
        private bool _set_pageSize;

        public int? PageSize
        {
            get => _value_pageSize;
            set
            {
                _set_pageSize = true;
                _value_pageSize = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IPageInfoInputInfo.IsPageSizeSet => _set_pageSize;

        /// <summary>
        /// Equality compares values only; the set flags take no part in it. An input whose PageNum
        /// was assigned null equals a fresh one whose PageNum was never touched. Yet Format sends a
        /// pageNum key for the first and omits it for the second, so equal inputs can produce
        /// different variables.
        /// </summary>
        public virtual bool Equals(PageInfoInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageNum, other.PageNum) &&
                object.Equals(PageSize, other.PageSize);
        }

        public override bool Equals(object? obj) => obj is PageInfoInput other && Equals(other);

        public override int GetHashCode()
        {
            // The 397 products can exceed int range for large values. Unchecked makes them wrap
            // instead of throwing when the project builds with overflow checking.
            unchecked
            {
                // Each field adds 397 times its hash by XOR, starting from 5. For PageNum = 1 with
                // PageSize unset, that is 5 ^ 397 = 392, and the null PageSize adds 0, giving 392.
                // Because XOR is order-free and self-cancelling, PageNum = 3 with PageSize = 3
                // gives back 5, the same as both null. PageNum = 1, PageSize = 2 and the swapped
                // pair also collide, while Equals still separates them.
                int hash = 5;
                hash ^= 397 * (PageNum?.GetHashCode() ?? 0);
                hash ^= 397 * (PageSize?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PageInfoInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        /// <summary>
        /// The formatter is null until Initialize assigns it; default! only silences the nullable
        /// warning.
        /// </summary>
        private global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter = default!;

        public string TypeName => "PageInfoInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Initialize must run before Format. Until then this field is null, and Format fails
            // on the first field that is set to a non-null value. "Int" must match the scalar name
            // the resolver has registered.
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        public object? Format(object? runtimeValue)
        {
            // A null input object formats to null. This differs from an object with nothing
            // assigned, which formats to an empty field list.
            if (runtimeValue is null)
            {
                return null;
            }

            // Both patterns test the same object. The second exists only to bind info, because the
            // set flags are explicit interface members and cannot be read through PageInfoInput
            // itself. Any other runtime type, including a different input class, raises
            // ArgumentException rather than being formatted.
            if (runtimeValue is not PageInfoInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IPageInfoInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            // Keys come out in the fixed order of the checks below, not in the order the
            // properties were assigned. Only assigned properties appear, so the list is empty when
            // nothing was set.
            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsPageNumSet)
            {
                // A property assigned null yields the key with a null value and never reaches the
                // scalar formatter. A non-null value goes through the Int formatter resolved in
                // Initialize.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pageNum", input.PageNum is null ? null : _intFormatter.Format(input.PageNum)));
            }
            if (info.IsPageSizeSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pageSize", input.PageSize is null ? null : _intFormatter.Format(input.PageSize)));
            }
            return fields;
        }
    }

    /// <summary>
    /// GraphQL input object PageInfoWithCursorInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PageInfoWithCursorInput : global::Quanero.Strawberry.GraphClient.State.IPageInfoWithCursorInputInfo, global::System.IEquatable<PageInfoWithCursorInput>
    {
        private int? _value_pageSize;
        private bool _set_pageSize;

        public int? PageSize
        {
            get => _value_pageSize;
            set
            {
                _set_pageSize = true;
                _value_pageSize = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IPageInfoWithCursorInputInfo.IsPageSizeSet => _set_pageSize;

        private int? _value_after;
        private bool _set_after;

        public int? After
        {
            get => _value_after;
            set
            {
                _set_after = true;
                _value_after = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IPageInfoWithCursorInputInfo.IsAfterSet => _set_after;

        public virtual bool Equals(PageInfoWithCursorInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(PageSize, other.PageSize) &&
                object.Equals(After, other.After);
        }

        public override bool Equals(object? obj) => obj is PageInfoWithCursorInput other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (PageSize?.GetHashCode() ?? 0);
                hash ^= 397 * (After?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class PageInfoWithCursorInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _intFormatter = default!;

        public string TypeName => "PageInfoWithCursorInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _intFormatter = serializerResolver.GetInputValueFormatter("Int");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not PageInfoWithCursorInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IPageInfoWithCursorInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsPageSizeSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pageSize", input.PageSize is null ? null : _intFormatter.Format(input.PageSize)));
            }
            if (info.IsAfterSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("after", input.After is null ? null : _intFormatter.Format(input.After)));
            }
            return fields;
        }
    }

    /// <summary>
    /// GraphQL input object SyncedVariationsInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SyncedVariationsInput : global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsInputInfo, global::System.IEquatable<SyncedVariationsInput>
    {
        private global::System.Collections.Generic.IReadOnlyList<string>? _value_variationIds;
        private bool _set_variationIds;

        /// <summary>
        /// The setter keeps the list reference it is given. Later changes to that list show up in
        /// Equals, GetHashCode and Format. A changed list alters the hash of an input already used
        /// as a dictionary key.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyList<string>? VariationIds
        {
            get => _value_variationIds;
            set
            {
                _set_variationIds = true;
                _value_variationIds = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsInputInfo.IsVariationIdsSet => _set_variationIds;

        private global::System.DateTimeOffset? _value_since;
        private bool _set_since;

        public global::System.DateTimeOffset? Since
        {
            get => _value_since;
            set
            {
                _set_since = true;
                _value_since = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsInputInfo.IsSinceSet => _set_since;

        private bool? _value_isActive;
        private bool _set_isActive;

        public bool? IsActive
        {
            get => _value_isActive;
            set
            {
                _set_isActive = true;
                _value_isActive = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsInputInfo.IsIsActiveSet => _set_isActive;

        private PageInfoInput? _value_pageInfo;
        private bool _set_pageInfo;

        public PageInfoInput? PageInfo
        {
            get => _value_pageInfo;
            set
            {
                _set_pageInfo = true;
                _value_pageInfo = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsInputInfo.IsPageInfoSet => _set_pageInfo;

        public virtual bool Equals(SyncedVariationsInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // PageInfo goes through object.Equals, which calls the overridden Equals on
            // PageInfoInput. Nested inputs therefore compare by value, with the same blindness to
            // set flags.
            return
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(VariationIds, other.VariationIds) &&
                object.Equals(Since, other.Since) &&
                object.Equals(IsActive, other.IsActive) &&
                object.Equals(PageInfo, other.PageInfo);
        }

        public override bool Equals(object? obj) => obj is SyncedVariationsInput other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                // List items are XORed in one at a time, so the hash ignores item order, and a
                // repeated item cancels itself. ["a", "a"] hashes the same as an empty list or a
                // null list. Equals still compares the lists item by item, in order.
                if (VariationIds is not null)
                {
                    foreach (var item in VariationIds)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (Since?.GetHashCode() ?? 0);
                // A bool hashes to 1 for true and 0 for false. IsActive = false therefore adds the
                // same term as null, and only Equals tells them apart.
                hash ^= 397 * (IsActive?.GetHashCode() ?? 0);
                // The nested PageInfoInput contributes its own value-based hash, so the numbers
                // worked out there feed into this one.
                hash ^= 397 * (PageInfo?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SyncedVariationsInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _dateTimeFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _pageInfoInputFormatter = default!;

        public string TypeName => "SyncedVariationsInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _dateTimeFormatter = serializerResolver.GetInputValueFormatter("DateTime");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            // This name must equal PageInfoInputInputValueFormatter.TypeName so that the nested
            // object is formatted by that class.
            _pageInfoInputFormatter = serializerResolver.GetInputValueFormatter("PageInfoInput");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            // Same two-pattern test as in PageInfoInputInputValueFormatter: the second binding
            // exposes the explicit set flags.
            if (runtimeValue is not SyncedVariationsInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsVariationIdsSet)
            {
                // The list is read and converted when Format runs. Each ID goes through the ID
                // formatter into a new list, and the caller's list is not handed on.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("variationIds", input.VariationIds is null ? null : input.VariationIds.Select(x => _iDFormatter.Format(x)).ToList()));
            }
            if (info.IsSinceSet)
            {
                // A DateTimeOffset is passed to the formatter registered for the DateTime scalar;
                // a null Since skips it.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("since", input.Since is null ? null : _dateTimeFormatter.Format(input.Since)));
            }
            if (info.IsIsActiveSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("isActive", input.IsActive is null ? null : _booleanFormatter.Format(input.IsActive)));
            }
            if (info.IsPageInfoSet)
            {
                // The nested object is formatted by its own formatter. It therefore sends only the
                // PageInfoInput fields that were assigned, and an assigned null PageInfo is sent
                // as null.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pageInfo", input.PageInfo is null ? null : _pageInfoInputFormatter.Format(input.PageInfo)));
            }
            return fields;
        }
    }

    /// <summary>
    /// GraphQL input object SyncedVariationsWithCursorInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SyncedVariationsWithCursorInput : global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsWithCursorInputInfo, global::System.IEquatable<SyncedVariationsWithCursorInput>
    {
        private global::System.Collections.Generic.IReadOnlyList<string>? _value_variationIds;
        private bool _set_variationIds;

        public global::System.Collections.Generic.IReadOnlyList<string>? VariationIds
        {
            get => _value_variationIds;
            set
            {
                _set_variationIds = true;
                _value_variationIds = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsWithCursorInputInfo.IsVariationIdsSet => _set_variationIds;

        private bool? _value_isActive;
        private bool _set_isActive;

        public bool? IsActive
        {
            get => _value_isActive;
            set
            {
                _set_isActive = true;
                _value_isActive = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsWithCursorInputInfo.IsIsActiveSet => _set_isActive;

        private PageInfoWithCursorInput? _value_pageInfo;
        private bool _set_pageInfo;

        public PageInfoWithCursorInput? PageInfo
        {
            get => _value_pageInfo;
            set
            {
                _set_pageInfo = true;
                _value_pageInfo = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsWithCursorInputInfo.IsPageInfoSet => _set_pageInfo;

        public virtual bool Equals(SyncedVariationsWithCursorInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(VariationIds, other.VariationIds) &&
                object.Equals(IsActive, other.IsActive) &&
                object.Equals(PageInfo, other.PageInfo);
        }

        public override bool Equals(object? obj) => obj is SyncedVariationsWithCursorInput other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if (VariationIds is not null)
                {
                    foreach (var item in VariationIds)
                    {
                        // The same order-free list hashing as in SyncedVariationsInput applies:
                        // duplicates cancel, and an empty list matches null.
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (IsActive?.GetHashCode() ?? 0);
                hash ^= 397 * (PageInfo?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class SyncedVariationsWithCursorInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _pageInfoWithCursorInputFormatter = default!;

        public string TypeName => "SyncedVariationsWithCursorInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            // This name must equal PageInfoWithCursorInputInputValueFormatter.TypeName. A
            // PageInfoInput here would fail the type test in that formatter and throw.
            _pageInfoWithCursorInputFormatter = serializerResolver.GetInputValueFormatter("PageInfoWithCursorInput");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not SyncedVariationsWithCursorInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.ISyncedVariationsWithCursorInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsVariationIdsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("variationIds", input.VariationIds is null ? null : input.VariationIds.Select(x => _iDFormatter.Format(x)).ToList()));
            }
            if (info.IsIsActiveSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("isActive", input.IsActive is null ? null : _booleanFormatter.Format(input.IsActive)));
            }
            if (info.IsPageInfoSet)
            {
                // The cursor variant of the page object is used here, so its own set flags decide
                // which of pageSize and after are sent.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pageInfo", input.PageInfo is null ? null : _pageInfoWithCursorInputFormatter.Format(input.PageInfo)));
            }
            return fields;
        }
    }

    /// <summary>
    /// GraphQL input object StyleFilterInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class StyleFilterInput : global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo, global::System.IEquatable<StyleFilterInput>
    {
        private global::System.Collections.Generic.IReadOnlyList<string>? _value_styleIds;
        private bool _set_styleIds;

        public global::System.Collections.Generic.IReadOnlyList<string>? StyleIds
        {
            get => _value_styleIds;
            set
            {
                _set_styleIds = true;
                _value_styleIds = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo.IsStyleIdsSet => _set_styleIds;

        private bool? _value_isAdded;
        private bool _set_isAdded;

        public bool? IsAdded
        {
            get => _value_isAdded;
            set
            {
                _set_isAdded = true;
                _value_isAdded = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo.IsIsAddedSet => _set_isAdded;

        private bool? _value_isProduction;
        private bool _set_isProduction;

        public bool? IsProduction
        {
            get => _value_isProduction;
            set
            {
                _set_isProduction = true;
                _value_isProduction = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo.IsIsProductionSet => _set_isProduction;

        private PageInfoInput? _value_pageInfo;
        private bool _set_pageInfo;

        public PageInfoInput? PageInfo
        {
            get => _value_pageInfo;
            set
            {
                _set_pageInfo = true;
                _value_pageInfo = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo.IsPageInfoSet => _set_pageInfo;

        private bool? _value_onlyDefault;
        private bool _set_onlyDefault;

        public bool? OnlyDefault
        {
            get => _value_onlyDefault;
            set
            {
                _set_onlyDefault = true;
                _value_onlyDefault = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo.IsOnlyDefaultSet => _set_onlyDefault;

        private bool? _value_matchVariation;
        private bool _set_matchVariation;

        public bool? MatchVariation
        {
            get => _value_matchVariation;
            set
            {
                _set_matchVariation = true;
                _value_matchVariation = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo.IsMatchVariationSet => _set_matchVariation;

        public virtual bool Equals(StyleFilterInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(StyleIds, other.StyleIds) &&
                object.Equals(IsAdded, other.IsAdded) &&
                object.Equals(IsProduction, other.IsProduction) &&
                object.Equals(PageInfo, other.PageInfo) &&
                object.Equals(OnlyDefault, other.OnlyDefault) &&
                object.Equals(MatchVariation, other.MatchVariation);
        }

        public override bool Equals(object? obj) => obj is StyleFilterInput other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                if (StyleIds is not null)
                {
                    foreach (var item in StyleIds)
                    {
                        // StyleIds hashes order-free like the other ID lists. A reordered or
                        // duplicated StyleIds list can collide, while Equals compares it in order.
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                // Four nullable bools feed the hash, and each of true, false and null adds either
                // 397 or 0. Inputs that differ only in which flags are true often collide, for
                // example IsAdded = true versus IsProduction = true.
                hash ^= 397 * (IsAdded?.GetHashCode() ?? 0);
                hash ^= 397 * (IsProduction?.GetHashCode() ?? 0);
                hash ^= 397 * (PageInfo?.GetHashCode() ?? 0);
                hash ^= 397 * (OnlyDefault?.GetHashCode() ?? 0);
                hash ^= 397 * (MatchVariation?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class StyleFilterInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _pageInfoInputFormatter = default!;

        public string TypeName => "StyleFilterInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _pageInfoInputFormatter = serializerResolver.GetInputValueFormatter("PageInfoInput");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not StyleFilterInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IStyleFilterInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsStyleIdsSet)
            {
                // Only an assigned StyleIds is sent. An assigned empty list is sent as an empty
                // list, and an assigned null is sent as null.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("styleIds", input.StyleIds is null ? null : input.StyleIds.Select(x => _iDFormatter.Format(x)).ToList()));
            }
            if (info.IsIsAddedSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("isAdded", input.IsAdded is null ? null : _booleanFormatter.Format(input.IsAdded)));
            }
            if (info.IsIsProductionSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("isProduction", input.IsProduction is null ? null : _booleanFormatter.Format(input.IsProduction)));
            }
            if (info.IsPageInfoSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pageInfo", input.PageInfo is null ? null : _pageInfoInputFormatter.Format(input.PageInfo)));
            }
            if (info.IsOnlyDefaultSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("onlyDefault", input.OnlyDefault is null ? null : _booleanFormatter.Format(input.OnlyDefault)));
            }
            if (info.IsMatchVariationSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("matchVariation", input.MatchVariation is null ? null : _booleanFormatter.Format(input.MatchVariation)));
            }
            return fields;
        }
    }

    /// <summary>
    /// GraphQL input object GetMyLibraryFamiliesInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetMyLibraryFamiliesInput : global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo, global::System.IEquatable<GetMyLibraryFamiliesInput>
    {
        private global::System.Guid? _value_assetId;
        private bool _set_assetId;

        public global::System.Guid? AssetId
        {
            get => _value_assetId;
            set
            {
                _set_assetId = true;
                _value_assetId = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo.IsAssetIdSet => _set_assetId;

        private global::System.Collections.Generic.IReadOnlyList<FacetInput>? _value_facets;
        private bool _set_facets;

        public global::System.Collections.Generic.IReadOnlyList<FacetInput>? Facets
        {
            get => _value_facets;
            set
            {
                _set_facets = true;
                _value_facets = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo.IsFacetsSet => _set_facets;

        private bool? _value_includeFacets;
        private bool _set_includeFacets;

        public bool? IncludeFacets
        {
            get => _value_includeFacets;
            set
            {
                _set_includeFacets = true;
                _value_includeFacets = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo.IsIncludeFacetsSet => _set_includeFacets;

        private string? _value_query;
        private bool _set_query;

        public string? Query
        {
            get => _value_query;
            set
            {
                _set_query = true;
                _value_query = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo.IsQuerySet => _set_query;

        private SortParamsInput? _value_sort;
        private bool _set_sort;

        public SortParamsInput? Sort
        {
            get => _value_sort;
            set
            {
                _set_sort = true;
                _value_sort = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo.IsSortSet => _set_sort;

        private PaginationInput? _value_pagination;
        private bool _set_pagination;

        public PaginationInput? Pagination
        {
            get => _value_pagination;
            set
            {
                _set_pagination = true;
                _value_pagination = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo.IsPaginationSet => _set_pagination;

        public virtual bool Equals(GetMyLibraryFamiliesInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(AssetId, other.AssetId) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(Facets, other.Facets) &&
                object.Equals(IncludeFacets, other.IncludeFacets) &&
                object.Equals(Query, other.Query) &&
                object.Equals(Sort, other.Sort) &&
                object.Equals(Pagination, other.Pagination);
        }

        public override bool Equals(object? obj) => obj is GetMyLibraryFamiliesInput other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                hash ^= 397 * (AssetId?.GetHashCode() ?? 0);
                // Each FacetInput adds its own hash as a separate term, so facet order and
                // duplicated facets behave as with the ID lists.
                if (Facets is not null)
                {
                    foreach (var item in Facets)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (IncludeFacets?.GetHashCode() ?? 0);
                hash ^= 397 * (Query?.GetHashCode() ?? 0);
                hash ^= 397 * (Sort?.GetHashCode() ?? 0);
                hash ^= 397 * (Pagination?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class GetMyLibraryFamiliesInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _booleanFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _facetInputFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _paginationInputFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _sortParamsInputFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _stringFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _uUIDFormatter = default!;

        public string TypeName => "GetMyLibraryFamiliesInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            _booleanFormatter = serializerResolver.GetInputValueFormatter("Boolean");
            _facetInputFormatter = serializerResolver.GetInputValueFormatter("FacetInput");
            _paginationInputFormatter = serializerResolver.GetInputValueFormatter("PaginationInput");
            _sortParamsInputFormatter = serializerResolver.GetInputValueFormatter("SortParamsInput");
            _stringFormatter = serializerResolver.GetInputValueFormatter("String");
            // "UUID" is the scalar name used to format the Guid AssetId. It must be registered
            // with the resolver, or Initialize leaves a formatter the resolver could not supply.
            _uUIDFormatter = serializerResolver.GetInputValueFormatter("UUID");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not GetMyLibraryFamiliesInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IGetMyLibraryFamiliesInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsAssetIdSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("assetId", input.AssetId is null ? null : _uUIDFormatter.Format(input.AssetId)));
            }
            if (info.IsFacetsSet)
            {
                // Each facet is handed to the formatter resolved by the name "FacetInput". That
                // formatter must accept FacetInput instances, and the result is a new list built
                // when Format runs.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("facets", input.Facets is null ? null : input.Facets.Select(x => _facetInputFormatter.Format(x)).ToList()));
            }
            if (info.IsIncludeFacetsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("includeFacets", input.IncludeFacets is null ? null : _booleanFormatter.Format(input.IncludeFacets)));
            }
            if (info.IsQuerySet)
            {
                // An assigned Query goes through the String formatter as given. Only null skips
                // the formatter.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("query", input.Query is null ? null : _stringFormatter.Format(input.Query)));
            }
            if (info.IsSortSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("sort", input.Sort is null ? null : _sortParamsInputFormatter.Format(input.Sort)));
            }
            if (info.IsPaginationSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("pagination", input.Pagination is null ? null : _paginationInputFormatter.Format(input.Pagination)));
            }
            return fields;
        }
    }

    /// <summary>
    /// GraphQL input object ActivateFamilyInput. Only the fields that were assigned are sent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamilyInput : global::Quanero.Strawberry.GraphClient.State.IActivateFamilyInputInfo, global::System.IEquatable<ActivateFamilyInput>
    {
        private ActivationType? _value_activationType;
        private bool _set_activationType;

        public ActivationType? ActivationType
        {
            get => _value_activationType;
            set
            {
                _set_activationType = true;
                _value_activationType = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IActivateFamilyInputInfo.IsActivationTypeSet => _set_activationType;

        private global::System.Collections.Generic.IReadOnlyList<string>? _value_familyIds;
        private bool _set_familyIds;

        public global::System.Collections.Generic.IReadOnlyList<string>? FamilyIds
        {
            get => _value_familyIds;
            set
            {
                _set_familyIds = true;
                _value_familyIds = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IActivateFamilyInputInfo.IsFamilyIdsSet => _set_familyIds;

        private global::System.Collections.Generic.IReadOnlyList<string>? _value_listIds;
        private bool _set_listIds;

        public global::System.Collections.Generic.IReadOnlyList<string>? ListIds
        {
            get => _value_listIds;
            set
            {
                _set_listIds = true;
                _value_listIds = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IActivateFamilyInputInfo.IsListIdsSet => _set_listIds;

        private ListType? _value_listType;
        private bool _set_listType;

        public ListType? ListType
        {
            get => _value_listType;
            set
            {
                _set_listType = true;
                _value_listType = value;
            }
        }

        bool global::Quanero.Strawberry.GraphClient.State.IActivateFamilyInputInfo.IsListTypeSet => _set_listType;

        public virtual bool Equals(ActivateFamilyInput? other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return
                object.Equals(ActivationType, other.ActivationType) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(FamilyIds, other.FamilyIds) &&
                global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds) &&
                object.Equals(ListType, other.ListType);
        }

        public override bool Equals(object? obj) => obj is ActivateFamilyInput other && Equals(other);

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 5;
                // A null ActivationType or ListType adds 0 to the hash, the same as any field that
                // is left unset.
                hash ^= 397 * (ActivationType?.GetHashCode() ?? 0);
                if (FamilyIds is not null)
                {
                    foreach (var item in FamilyIds)
                    {
                        // FamilyIds and ListIds items enter the same hash with no separator.
                        // Moving an ID from one list to the other leaves the hash unchanged;
                        // Equals still tells the two apart.
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                if (ListIds is not null)
                {
                    foreach (var item in ListIds)
                    {
                        hash ^= 397 * (((object?)item)?.GetHashCode() ?? 0);
                    }
                }
                hash ^= 397 * (ListType?.GetHashCode() ?? 0);
                return hash;
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public partial class ActivateFamilyInputInputValueFormatter : global::StrawberryShake.Serialization.IInputObjectFormatter
    {
        private global::StrawberryShake.Serialization.IInputValueFormatter _activationTypeFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
        private global::StrawberryShake.Serialization.IInputValueFormatter _listTypeFormatter = default!;

        public string TypeName => "ActivateFamilyInput";

        public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
        {
            // Enum formatters are resolved by their GraphQL type names, and these must match the
            // names the resolver has registered.
            _activationTypeFormatter = serializerResolver.GetInputValueFormatter("ActivationType");
            _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
            _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
        }

        public object? Format(object? runtimeValue)
        {
            if (runtimeValue is null)
            {
                return null;
            }

            if (runtimeValue is not ActivateFamilyInput input || runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IActivateFamilyInputInfo info)
            {
                throw new global::System.ArgumentException("runtimeValue");
            }

            var fields = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();
            if (info.IsActivationTypeSet)
            {
                // The enum value is passed to the formatter registered under "ActivationType". A
                // null ActivationType is sent as null without reaching it.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("activationType", input.ActivationType is null ? null : _activationTypeFormatter.Format(input.ActivationType)));
            }
            if (info.IsFamilyIdsSet)
            {
                // FamilyIds and ListIds share one ID formatter but are sent under separate keys,
                // each only when assigned.
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("familyIds", input.FamilyIds is null ? null : input.FamilyIds.Select(x => _iDFormatter.Format(x)).ToList()));
            }
            if (info.IsListIdsSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("listIds", input.ListIds is null ? null : input.ListIds.Select(x => _iDFormatter.Format(x)).ToList()));
            }
            if (info.IsListTypeSet)
            {
                fields.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>("listType", input.ListType is null ? null : _listTypeFormatter.Format(input.ListType)));
            }
            return fields;
        }
    }
}
