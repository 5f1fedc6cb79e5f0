/*
 * Supplies one HOCON string for an Akka actor system that sends logs through the Serilog logger
 * and turns stdout logging off.
 */
using Akka.Actor;

namespace Quanero.Sharable.Common.Constants
{
    public static class AkkaConfiguration
    {
        /// <summary>
        /// The actor debug flags only take effect because loglevel is DEBUG; log-config-on-start
        /// also logs the full configuration at startup, and doubled quotes are verbatim-string
        /// escapes.
        /// </summary>
        public const string AkkaConfig = @"
            akka{
                loggers = [""Akka.Logger.Serilog.SerilogLogger, Akka.Logger.Serilog""]
                stdout-loglevel = ""OFF""
                loglevel = DEBUG
                log-config-on-start = on
                actor
                 {
                  debug
                  {
                        receive = on
                        autoreceive = on
                        lifecycle = on
                        event-stream = on
                        unhandled = on
                        fsm = on
                   }
                  }
                }";
    }
}
