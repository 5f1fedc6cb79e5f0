using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Interfaces
{
    /// <summary>
    /// Repository class managing tasks with <see cref="FontActivationRecord"/> database objects.
    /// </summary>
    public interface IFontActivationRecordRepository
    {
        /// <summary>
        /// Retrieves database <see cref="FontActivationRecord"/> objects by a given list of ids.
        /// </summary>
        Task<Dictionary<string, FontActivationRecord>> GetActivationRecordsByIds(
            IEnumerable<string> ids,
            CancellationToken ct);

        /// <summary>
        /// Retrieves database <see cref="FontActivationRecord"/> objects by a given collection of license paths.
        /// </summary>
        Task<Dictionary<string, FontActivationRecord>> GetActivationRecordsByPaths(
            IEnumerable<string> paths,
            CancellationToken ct);
    }
}
