#!/bin/sh
# Makes this machine trust the stand-in server's HTTPS certificate (sign-in token calls go to
# https://{AuthManager:Domain}). Creates the certificate once in the cert dir the stand-in reads
# (default /tmp/server-standin, the stand-in's own default for --cert-dir; it reuses standin.pfx
# found there) and adds standin.crt to the machine's CA store. Run it (as root) before the
# programs that call the stand-in start: .NET reads the store once per process.
# Usage: trust-cert.sh [CERT_DIR]
set -eu
dir="${1:-${TMPDIR:-/tmp}/server-standin}"
mkdir -p "$dir"
if [ ! -f "$dir/standin.pfx" ] || [ ! -f "$dir/standin.crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 1825 -subj "/CN=ServerStandIn" \
        -addext "subjectAltName=IP:127.0.0.1,DNS:localhost" \
        -addext "basicConstraints=critical,CA:TRUE" \
        -addext "extendedKeyUsage=serverAuth" \
        -keyout "$dir/standin.key" -out "$dir/standin.crt" 2>/dev/null
    openssl pkcs12 -export -inkey "$dir/standin.key" -in "$dir/standin.crt" -out "$dir/standin.pfx" -passout pass:
    rm -f "$dir/standin.key"
fi
target=/usr/local/share/ca-certificates/server-standin.crt
if cmp -s "$dir/standin.crt" "$target"; then
    echo "already trusted: $dir/standin.crt"
    exit 0
fi
cp "$dir/standin.crt" "$target"
update-ca-certificates >/dev/null
echo "trusted $dir/standin.crt"
