/*
 * Message asking the gRPC actor to start its server, answered with true.
 */
namespace Quanero.Grpc.Actor.Messages;

public class StartServer;
