#!/usr/bin/env bash
# Host set-up for the updater (023) on this machine, which runs its macOS branch: puts the
# installer stand-ins of this folder at the macOS paths the updater calls (/usr/sbin/installer,
# /usr/sbin/pkgutil), the PlistBuddy stand-in the admin-prompt executor calls
# (/usr/libexec/PlistBuddy), the app icon the admin prompt copies
# (/Applications/Vallania Connect +/Vallania Connect +.app/Contents/Resources/electron.icns; the
# stand-in applet's icon is used) and the per-user preferences folder (~/Library/Preferences).
# Idempotent: anything already in place is left alone.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
stubs="$(dirname "$here")"

link() { # link TARGET PATH
  chmod +x "$1"
  mkdir -p "$(dirname "$2")"
  [ -e "$2" ] || ln -s "$1" "$2"
}

link "$here/installer" /usr/sbin/installer
link "$here/pkgutil" /usr/sbin/pkgutil
chmod +x "$here/pkgsign"
link "$stubs/PlistBuddy/PlistBuddy" /usr/libexec/PlistBuddy

icon="/Applications/Vallania Connect +/Vallania Connect +.app/Contents/Resources/electron.icns"
if [ ! -e "$icon" ]; then
  mkdir -p "$(dirname "$icon")"
  cp "$stubs/AdminPromptApplet/Contents/Resources/applet.icns" "$icon"
fi

mkdir -p "$HOME/Library/Preferences"
