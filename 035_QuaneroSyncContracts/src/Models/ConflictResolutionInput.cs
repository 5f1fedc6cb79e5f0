/*
 * Immutable input for resolving one conflict: the PsName, incoming records, activated records in
 * its group, the user and the detector.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.Models;

public sealed record ConflictResolutionInput(string PsName, IReadOnlyList<ProcessingFontRecord> IncomingRecords, IReadOnlyList<ActiveFontConflictRecord> ActivatedRecordsInGroup, string UserId, ConflictResolutionDetectedBy DetectedBy);
