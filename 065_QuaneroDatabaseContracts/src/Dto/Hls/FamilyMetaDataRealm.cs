/*
 * Holds a FamilyMetaData's family name, foundry name and URL as an embedded Realm object; the
 * constructor copies them in, and ToFamilyMetaData builds a new FamilyMetaData, passing the values
 * in the same order.
 */
using Quanero.Database.Contracts.Models.Hls;
using Realms;

namespace Quanero.Database.Contracts.Dto.Hls;

[Realms.Preserve(AllMembers = true)]
public partial class FamilyMetaDataRealm : IEmbeddedObject
{
    public string FamilyName { get; set; }
    public string FoundryName { get; set; }
    public string FamilyUrl { get; set; }
    
    public FamilyMetaDataRealm(FamilyMetaData metaData)
    {
        FamilyName = metaData.FamilyName;
        FoundryName = metaData.FoundryName;
        FamilyUrl = metaData.FamilyUrl;
    }

    public FamilyMetaData ToFamilyMetaData()
    {
        return new FamilyMetaData(FamilyName, FoundryName, FamilyUrl);
    }
}
