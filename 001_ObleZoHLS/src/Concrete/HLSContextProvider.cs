using ObleZo.HLS.Abstract;
using ObleZo.HLS.Enums;
using System.Collections.Generic;

namespace ObleZo.HLS.Concrete
{
    /// <summary>
    /// Works out the mode the service runs in from its "--" switches.
    /// </summary>
    public class HLSContextProvider : IHLSContextProvider
    {
        private const string SWITCH_LAUNCHER = "--launcher";
        private const string SWITCH_UNINSTALLER = "--uninstaller";
        private const string SWITCH_SERVICE = "--service";
        private const string SWITCH_STARTUP = "--startup";
        private const string SWITCH_SETUP = "--setup";
        private IList<string> _args;

        public ApplicationMode Mode { get; }

        public HLSContextProvider(IList<string> commandLineArgs)
        {
            _args = commandLineArgs;
            Mode = GetApplicationMode();
        }

        /// <summary>
        /// The first recognised switch wins, matching ignores case, unknown arguments are skipped,
        /// and an empty list gives SERVICE.
        /// </summary>
        private ApplicationMode GetApplicationMode()
        {
            foreach (var arg in _args)
            {
                switch (arg.ToLower())
                {
                    case SWITCH_LAUNCHER:
                        return ApplicationMode.LAUNCHER;
                    case SWITCH_UNINSTALLER:
                        return ApplicationMode.UNINSTALLER;
                    case SWITCH_SERVICE:
                        return ApplicationMode.SERVICE;
                    case SWITCH_STARTUP:
                        return ApplicationMode.STARTUP;
                    case SWITCH_SETUP:
                        return ApplicationMode.SETUP;
                }
            }

            return ApplicationMode.SERVICE;
        }
    }
}
