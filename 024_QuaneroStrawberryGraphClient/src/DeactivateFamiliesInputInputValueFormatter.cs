/*
 * Formats a DeactivateFamiliesInput into ordered key/value pairs, including only fields whose
 * setters ran. Initialize must run first to fetch the DeactivationType, ID and ListType
 * formatters. Family ids and list ids both go through the ID formatter. Family ids reject a null
 * list and null elements, while list ids here keep null elements in place, unlike the list-id
 * helpers of the other formatters in this namespace.
 */
#nullable enable

namespace Quanero.Strawberry.GraphClient;

[global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "16.0.0.0")]
public class DeactivateFamiliesInputInputValueFormatter
    : global::StrawberryShake.Serialization.IInputObjectFormatter
{
    /// <summary>
    /// These fields are null until Initialize runs, so Format depends on Initialize having been
    /// called.
    /// </summary>
    private global::StrawberryShake.Serialization.IInputValueFormatter _deactivationTypeFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _iDFormatter = default!;
    private global::StrawberryShake.Serialization.IInputValueFormatter _listTypeFormatter = default!;

    public string TypeName => "DeactivateFamiliesInput";

    public void Initialize(global::StrawberryShake.Serialization.ISerializerResolver serializerResolver)
    {
        _deactivationTypeFormatter = serializerResolver.GetInputValueFormatter("DeactivationType");
        _iDFormatter = serializerResolver.GetInputValueFormatter("ID");
        _listTypeFormatter = serializerResolver.GetInputValueFormatter("ListType");
    }

    /// <inheritdoc />
    public object? Format(object? runtimeValue)
    {
        // A null input object formats to null.
        if (runtimeValue is null)
        {
            return null;
        }

        // Only this input class is accepted; any other object throws ArgumentException.
        if (runtimeValue is not global::Quanero.Strawberry.GraphClient.DeactivateFamiliesInput input ||
            runtimeValue is not global::Quanero.Strawberry.GraphClient.State.IDeactivateFamiliesInputInfo info)
        {
            throw new global::System.ArgumentException(nameof(runtimeValue));
        }

        // The pairs come out as deactivationType, familyIds, listIds, listType, skipping any field
        // that was never assigned.
        var runtimeList = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, object?>>();

        if (info.IsDeactivationTypeSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "deactivationType",
                FormatDeactivationType(input.DeactivationType)));
        }

        if (info.IsFamilyIdsSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "familyIds",
                FormatFamilyIds(input.FamilyIds)));
        }

        if (info.IsListIdsSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "listIds",
                FormatListIds(input.ListIds)));
        }

        if (info.IsListTypeSet)
        {
            runtimeList.Add(new global::System.Collections.Generic.KeyValuePair<string, object?>(
                "listType",
                FormatListType(input.ListType)));
        }

        return runtimeList;
    }

    private object? FormatDeactivationType(global::Quanero.Strawberry.GraphClient.DeactivationType? input)
    {
        if (input is null)
        {
            // A set-but-null deactivation type is written as a null value rather than being
            // dropped.
            return input;
        }

        return _deactivationTypeFormatter.Format(input);
    }

    private object? FormatFamilyIds(global::System.Collections.Generic.IReadOnlyList<global::System.String> input)
    {
        // familyIds assigned null throws. To omit family ids, leave the property unassigned.
        if (input is null)
        {
            throw new global::System.ArgumentNullException(nameof(input));
        }

        var listOfUntypedElements = new global::System.Collections.Generic.List<object?>();
        foreach (global::System.String input_elm in input)
        {
            // A null family id throws ArgumentNullException and aborts the whole Format call.
            if (input_elm is null)
            {
                throw new global::System.ArgumentNullException(nameof(input_elm));
            }

            listOfUntypedElements.Add(_iDFormatter.Format(input_elm));
        }
        return listOfUntypedElements;
    }

    /// <summary>
    /// A null list is sent as null, and a null element is sent as null, as the nullable element
    /// type allows.
    /// </summary>
    private object? FormatListIds(global::System.Collections.Generic.IReadOnlyList<global::System.String?>? input)
    {
        if (input is null)
        {
            return input;
        }

        var listOfUntypedElements = new global::System.Collections.Generic.List<object?>();
        foreach (global::System.String? input_elm in input)
        {
            if (input_elm is null)
            {
                // For example, ["a", null] becomes [formatted "a", null]: the list keeps its
                // length and element positions.
                listOfUntypedElements.Add(input_elm);
                continue;
            }

            listOfUntypedElements.Add(_iDFormatter.Format(input_elm));
        }
        return listOfUntypedElements;
    }

    private object? FormatListType(global::Quanero.Strawberry.GraphClient.ListType? input)
    {
        if (input is null)
        {
            // A null listType passes through as null.
            return input;
        }

        return _listTypeFormatter.Format(input);
    }
}
