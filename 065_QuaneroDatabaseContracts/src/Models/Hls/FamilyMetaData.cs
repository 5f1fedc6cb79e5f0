namespace Quanero.Database.Contracts.Models.Hls
{
    /// <summary>
    /// Contains metadata about a font family
    /// </summary>
    public class FamilyMetaData
    {
        /// <summary>
        /// The family name
        /// </summary>
        public string FamilyName { get; }

        /// <summary>
        /// The foundry name
        /// </summary>
        public string FoundryName { get; }

        /// <summary>
        /// Any URL that contains characters in this request
        /// </summary>
        public string FamilyUrl { get; }

        /// <summary>
        /// Set details about a font family
        /// </summary>
        /// <param name="name">The family name</param>
        /// <param name="foundryName">The foundry name</param>
        /// <param name="familyUrl">a UML that containers characters in this family</param>
        public FamilyMetaData(string name, string foundryName, string familyUrl)
        {
            // Values are stored as given. A null or empty value here makes the asset merge keep
            // the previous family value.
            FamilyName = name;
            FoundryName = foundryName;
            FamilyUrl = familyUrl;
        }
    }
}
