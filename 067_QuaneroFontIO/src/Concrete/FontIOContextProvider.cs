/*
 * Decides once, at construction, whether the process runs as the long-lived service or as the
 * uninstaller. It scans the command-line switches and exposes the result through a read-only Mode
 * property that callers read afterwards.
 */
using Quanero.FontIO.Enums;
using Quanero.FontIO.Interface;
using System;
using System.Collections.Generic;

namespace Quanero.FontIO.Concrete
{
    public class FontIOContextProvider : IFontIOContextProvider
    {
        private const string SWITCH_UNINSTALLER = "--uninstaller";
        private const string SWITCH_SERVICE = "--service";
        private const ApplicationMode DEFAULT_MODE = ApplicationMode.SERVICE;
        private IList<string> _args;

        public ApplicationMode Mode { get; }

        public FontIOContextProvider(IList<string> commandLineArgs)
        {
            _args = commandLineArgs;
            Mode = GetApplicationMode();
        }

        private ApplicationMode GetApplicationMode()
        {
            foreach (var arg in _args)
            {
                // Only case is ignored and the rest must match exactly, so "--Service" matches but
                // "--service=1" does not. The first recognised switch wins: ["--uninstaller",
                // "--service"] yields UNINSTALLER.
                switch (arg.ToLower())
                {
                    case SWITCH_SERVICE:
                        return ApplicationMode.SERVICE;
                    case SWITCH_UNINSTALLER:
                        return ApplicationMode.UNINSTALLER;
                }
            }

            // Falls back to SERVICE when no argument is a recognised switch, including when the
            // list is empty.
            return ApplicationMode.SERVICE;
        }
    }
}
