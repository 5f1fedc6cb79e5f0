using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Interfaces
{
    /// <summary>
    /// Repository for font activation ids.
    /// </summary>
    public interface IFontActivationIdRepository
    {
        /// <summary>
        /// Makes request to the database to retrieve a set of activation ids
        /// that are <i>NOT</i> in sync anymore.
        /// <br/>
        /// These ids belong to entities in Realm DB already, but are not in
        /// Unified DB anymore.
        /// </summary>
        Task<ISet<string>> GetActivationIdsNotInSync(
            ActivationType? activationType = null,
            CancellationToken ct = default);
    }
}
