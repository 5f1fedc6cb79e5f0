/*
 * Describes a desktop inventory variation returned under a deactivated style, adding an id,
 * checksum and activation status to the general variation node.
 */
using StrawberryShake;

#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "16.0.0.0")]
    public partial interface IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_InventoryDesktopVariation : global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes
    {
        string Id { get; }
        
        /// <summary>
        /// Nullable, so callers must handle a variation returned without a checksum.
        /// </summary>
        string? Md5 { get; }
        
        global::Quanero.Strawberry.GraphClient.IDeactivateStyle_DeactivateStyle_Styles_Nodes_Variations_Nodes_ActivatedStatus ActivatedStatus { get; }
    }
}
