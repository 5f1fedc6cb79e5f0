/*
 * Record with an empty parameter list. Record value equality makes every instance compare equal.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public record ProcessAttemptOutcomes();
