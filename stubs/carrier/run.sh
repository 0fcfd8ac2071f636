#!/usr/bin/env bash
# Runs CMD... against the carrier stand-in (carrier.py): makes a throwaway certificate for the
# carrier's host, starts the stand-in, runs CMD with HTTPS_PROXY and SSL_CERT_FILE pointed at it,
# stops it and exits with CMD's code.
set -u
here=$(cd "$(dirname "$0")" && pwd)
tmp=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj "/CN=www.cexpr.es" \
  -addext "subjectAltName=DNS:www.cexpr.es" -keyout "$tmp/key.pem" -out "$tmp/cert.pem" 2>/dev/null || exit 1
python3 "$here/carrier.py" "$tmp/cert.pem" "$tmp/key.pem" "$tmp/port" &
pid=$!
for _ in $(seq 100); do [ -s "$tmp/port" ] && break; sleep 0.1; done
HTTPS_PROXY="http://127.0.0.1:$(cat "$tmp/port")" SSL_CERT_FILE="$tmp/cert.pem" "$@"
code=$?
kill "$pid"
rm -rf "$tmp"
exit $code
