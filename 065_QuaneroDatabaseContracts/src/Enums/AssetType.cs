/*
 * Says whether an asset is local or comes from the inventory.
 */
namespace Quanero.Database.Contracts.Enums;

public enum AssetType
{
    Local,
    Inventory
}
