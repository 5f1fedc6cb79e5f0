/*
 * Holds a database path, version number and creation mode, which defaults to CreateIfMissing.
 */
using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Params;

public record InitializationParams(
    string DbPath, 
    int DbVersion, 
    DbCreationMode DbCreationMode = DbCreationMode.CreateIfMissing
);
