#nullable enable

namespace Quanero.Strawberry.GraphClient
{
    /// <summary>
    /// An imported family in GetVariationsMetaData: like the inventory family but without a foundry.
    /// </summary>
    public partial interface IGetVariationsMetaData_GetFamilies_Nodes_ImportedFamily
    {
        string __typename { get; }

        string Id { get; }

        string Name { get; }

        IGetVariationsMetaData_GetFamilies_Nodes_Styles? Styles { get; }
    }
}
