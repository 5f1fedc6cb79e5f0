/*
 * Holds the four fields of an ActivateStyleInput and records, for each one, whether its setter was
 * ever called. ActivateStyleInputInputValueFormatter uses that record to tell an explicit null
 * from a field that was never touched. Every setter stores the value and raises its flag, and the
 * explicit IActivateStyleInputInfo members expose the flags. Equals and GetHashCode read only the
 * public getters, so two instances holding the same values are equal even if one assigned null to
 * a field and the other left it unset.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class ActivateStyleInput : global::Quanero.Strawberry.GraphClient.State.IActivateStyleInputInfo
    , global::System.IEquatable<ActivateStyleInput>
{

    /// <summary>
    /// Each value field is paired with a _set_ flag. The flag, not a null check on the value,
    /// decides whether the formatter emits the field.
    /// </summary>
    private global::Quanero.Strawberry.GraphClient.ActivationType? _value_activationType;
    private bool _set_activationType;

    private global::System.Collections.Generic.IReadOnlyList<global::System.String?>? _value_listIds;
    private bool _set_listIds;

    private global::Quanero.Strawberry.GraphClient.ListType? _value_listType;
    private bool _set_listType;

    private global::System.Collections.Generic.IReadOnlyList<global::System.String> _value_styleIds;
    private bool _set_styleIds;

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (global::System.Object.ReferenceEquals(this, obj))
        {
            return true;
        }

        // An exact runtime type match is required, so an instance of a derived class is never
        // equal to a base instance with the same values.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((ActivateStyleInput) obj);
    }

    public virtual bool Equals(ActivateStyleInput? other)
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

        // A nullable field matches when both sides are null, or when this side has a value equal
        // to the other's; null here against a value there fails. The checks run ActivationType,
        // ListIds, ListType, StyleIds, and the first mismatch drops to the final false.
        if ((!ActivationType.HasValue && !other.ActivationType.HasValue) ||
            (ActivationType.HasValue && ActivationType.Equals(other.ActivationType)))
        {
            // Lists are compared with the library's sequence helper rather than by reference, so
            // two distinct list objects with matching contents can compare equal.
            if (global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds))
            {
                if ((!ListType.HasValue && !other.ListType.HasValue) ||
                    (ListType.HasValue && ListType.Equals(other.ListType)))
                {
                    return global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(StyleIds, other.StyleIds);
                }
            }
        }

        return false;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The hash starts at 5 and XORs in 397 times the hash of each present value, inside
            // unchecked so the multiply wraps instead of throwing. For example, with only
            // ActivationType set to a value whose hash is 1, the result is 5 ^ 397 = 392.
            int hashCode = 5;

            if (ActivationType.HasValue)
            {
                hashCode ^= 397 * ActivationType.GetHashCode();
            }

            if (ListIds is not null)
            {
                // XOR ignores order, so reordering list items leaves the hash unchanged, and two
                // equal items cancel: ["a", "a"] hashes the same as an empty list.
                foreach (global::System.String item in ListIds)
                {
                    hashCode ^= 397 * item.GetHashCode();
                }
            }

            if (ListType.HasValue)
            {
                hashCode ^= 397 * ListType.GetHashCode();
            }

            foreach (global::System.String item in StyleIds)
            {
                hashCode ^= 397 * item.GetHashCode();
            }

            return hashCode;
        }
    }

    public global::Quanero.Strawberry.GraphClient.ActivationType? ActivationType
    {
        get
        {
            return _value_activationType;
        }
        set
        {
            // The flag is raised before the value is stored and is never lowered again. Assigning
            // null still counts as set, so the formatter emits this field with a null value.
            _set_activationType = true;
            _value_activationType = value;
        }
    }

    /// <summary>
    /// This is an explicit interface member, so the flag is readable only through
    /// IActivateStyleInputInfo, which the formatter pattern-matches to.
    /// </summary>
    bool global::Quanero.Strawberry.GraphClient.State.IActivateStyleInputInfo.IsActivationTypeSet
        => _set_activationType;

    public global::System.Collections.Generic.IReadOnlyList<global::System.String?>? ListIds
    {
        get
        {
            return _value_listIds;
        }
        set
        {
            _set_listIds = true;
            _value_listIds = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateStyleInputInfo.IsListIdsSet
        => _set_listIds;

    public global::Quanero.Strawberry.GraphClient.ListType? ListType
    {
        get
        {
            return _value_listType;
        }
        set
        {
            _set_listType = true;
            _value_listType = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateStyleInputInfo.IsListTypeSet
        => _set_listType;

    /// <summary>
    /// Leaving StyleIds unset omits it from the formatted output. Assigning null marks it set, and
    /// the formatter then throws ArgumentNullException.
    /// </summary>
    public global::System.Collections.Generic.IReadOnlyList<global::System.String> StyleIds
    {
        get
        {
            return _value_styleIds;
        }
        set
        {
            _set_styleIds = true;
            _value_styleIds = value;
        }
    }

    bool global::Quanero.Strawberry.GraphClient.State.IActivateStyleInputInfo.IsStyleIdsSet
        => _set_styleIds;
}
