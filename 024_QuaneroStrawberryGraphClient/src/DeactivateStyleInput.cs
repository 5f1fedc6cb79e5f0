/*
 * Holds a request to deactivate styles: an optional deactivation type, optional list ids and list
 * type, and the style ids. Each setter stores its value and raises a flag exposed through
 * IDeactivateStyleInputInfo, so DeactivateStyleInputInputValueFormatter can emit only assigned
 * fields, including explicit nulls. Equals checks DeactivationType, ListIds, ListType and StyleIds
 * in that order. GetHashCode folds in every present value, and neither method reads the flags.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class DeactivateStyleInput : global::Quanero.Strawberry.GraphClient.State.IDeactivateStyleInputInfo
    , global::System.IEquatable<DeactivateStyleInput>
{

    /// <summary>
    /// Each value is paired with a flag, so "unset" and "explicitly null" stay distinguishable for
    /// the formatter.
    /// </summary>
    private global::Quanero.Strawberry.GraphClient.DeactivationType? _value_deactivationType;
    private bool _set_deactivationType;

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

        // An exact runtime type match is required, so a derived instance never equals a base
        // instance.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DeactivateStyleInput) obj);
    }

    public virtual bool Equals(DeactivateStyleInput? other)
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
        // to the other's. The first mismatch in the nested checks falls through to false.
        if ((!DeactivationType.HasValue && !other.DeactivationType.HasValue) ||
            (DeactivationType.HasValue && DeactivationType.Equals(other.DeactivationType)))
        {
            if (global::StrawberryShake.Internal.ComparisonHelper.SequenceEqual(ListIds, other.ListIds))
            {
                if ((!ListType.HasValue && !other.ListType.HasValue) ||
                    (ListType.HasValue && ListType.Equals(other.ListType)))
                {
                    // StyleIds is compared last, with the library's sequence helper.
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
            // The hash starts at 5 and XORs in 397 times each present value's hash, unchecked so
            // overflow wraps. For example, only DeactivationType with hash 1 and an empty StyleIds
            // gives 5 ^ 397 = 392.
            int hashCode = 5;

            if (DeactivationType.HasValue)
            {
                hashCode ^= 397 * DeactivationType.GetHashCode();
            }

            if (ListIds is not null)
            {
                // XOR makes the hash independent of list order, and a pair of equal ids cancels
                // out.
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

    public global::Quanero.Strawberry.GraphClient.DeactivationType? DeactivationType
    {
        get
        {
            return _value_deactivationType;
        }
        set
        {
            // The flag is raised on every assignment, null included, and is never cleared.
            _set_deactivationType = true;
            _value_deactivationType = value;
        }
    }

    /// <summary>
    /// The flag is reachable only through the info interface, which the formatter pattern-matches
    /// to.
    /// </summary>
    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateStyleInputInfo.IsDeactivationTypeSet
        => _set_deactivationType;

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

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateStyleInputInfo.IsListIdsSet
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

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateStyleInputInfo.IsListTypeSet
        => _set_listType;

    /// <summary>
    /// Leaving StyleIds unset omits it. Assigning null makes the formatter throw
    /// ArgumentNullException.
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

    bool global::Quanero.Strawberry.GraphClient.State.IDeactivateStyleInputInfo.IsStyleIdsSet
        => _set_styleIds;
}
