#!/bin/sh
# Stands in for the user's web browser during sign-in: given the authorize URL the program opens,
# it asks the stand-in identity provider for it and follows every redirect, so the final redirect
# (redirect_uri?code=..&state=..) is delivered to the program's loopback listener.
# Usage: browser.sh URL   (exit code 0 when the listener answered)
set -eu
url="${1:?usage: browser.sh URL}"
curl --silent --show-error --location --max-redirs 10 --max-time 30 \
     --output /dev/null --write-out '%{http_code} %{url_effective}\n' "$url"
