/*
 * Marks an operation's outcome as success, failure or state change.
 */
namespace Quanero.Audit.Contracts.Enums;

[Flags]
public enum OperationState
{
	Success,
	Failure,
	StateChange
}
