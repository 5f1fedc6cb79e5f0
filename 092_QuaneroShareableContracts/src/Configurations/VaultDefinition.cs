/*
 * Describes one vault by id, backend kind and a string-keyed settings map, each set only in the
 * constructor.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Configurations;

    /// <summary>
    /// Immutable descriptor for a vault instance.
    /// </summary>
    public class VaultDefinition
    {
        public VaultDefinition(VaultId id, VaultBackend backend, Dictionary<string, string> config)
        {
            Id = id;
            Backend = backend;
            // The dictionary reference is stored as passed, so later changes the caller makes to
            // it show through Config.
            Config = config;
        }

        public VaultId Id { get; }
        public VaultBackend Backend { get; }
        public Dictionary<string, string> Config { get; }
    }
