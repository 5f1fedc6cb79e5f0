#!/usr/bin/env bash
# Links the stand-in for macOS /usr/bin/open (stubs/open/open) into place. Leaves a real or
# already linked /usr/bin/open alone.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
chmod +x "$here/open"
[ -e /usr/bin/open ] || ln -s "$here/open" /usr/bin/open
