#!/usr/bin/env bash
# Puts the macOS host stand-ins of stubs/ where the programs look for them on this machine
# (which runs the programs' macOS branch): links for the tools at their macOS paths and the
# native library stand-in. Each link is made only where nothing is there yet.
set -euo pipefail
stubs="$(cd "$(dirname "$0")" && pwd)"

link() { # link TARGET PATH
  chmod +x "$1"
  mkdir -p "$(dirname "$2")"
  [ -e "$2" ] || ln -s "$1" "$2"
}

bash "$stubs/MacInstaller/install-links.sh"
link "$stubs/osascript/osascript" /usr/bin/osascript
link "$stubs/mdls/mdls" /usr/bin/mdls
link "$stubs/mdimport/mdimport" /usr/bin/mdimport
link "$stubs/mdfind/mdfind" /usr/bin/mdfind
link "$stubs/launchctl/launchctl" /bin/launchctl
link "$stubs/dscl/dscl" /usr/bin/dscl
link "$stubs/ditto/ditto" /usr/bin/ditto
# Debian has its own /usr/bin/stat: the BSD stat's stand-in goes before it on the PATH.
link "$stubs/stat/stat" /usr/local/bin/stat
# sudo is Debian's (.ci/run installs it). The programs run `sudo -iu <user> ...`, which starts a
# login environment: it keeps the variables that name the helper stand-in's fonts folders, so the
# helper run that way works on the fonts the service registered.
if [ -d /etc/sudoers.d ] && [ ! -e /etc/sudoers.d/macos-standins ]; then
  echo 'Defaults env_keep += "FONTIOCORE_FONTS_DIR FONTIOCORE_SYSTEM_FONTS_DIRS"' > /etc/sudoers.d/macos-standins
  chmod 0440 /etc/sudoers.d/macos-standins
fi
bash "$stubs/open/setup.sh"
sh "$stubs/libFontIOCore/build.sh"
