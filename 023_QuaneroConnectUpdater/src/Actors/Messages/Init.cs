/*
 * Empty record with no fields, so only its type carries meaning.
 */
namespace Quanero.ConnectUpdater.Actors.Messages;

public sealed record Init();
