#!/usr/bin/env bash
# Runs CMD with http_proxy pointing at the stand-in feed server (feedserver.py)
# on a free loopback port, under xvfb-run -a when DISPLAY is unset; stops the
# server after, and exits with CMD's status.
here=$(cd "$(dirname "$0")" && pwd)
out=$(mktemp)
python3 "$here/feedserver.py" > "$out" &
server=$!
trap 'kill $server; rm -f "$out"' EXIT
for i in $(seq 100); do [ -s "$out" ] && break; sleep 0.1; done
export http_proxy=http://127.0.0.1:$(head -n 1 "$out")/
if [ -z "$DISPLAY" ]; then
    xvfb-run -a "$@"
else
    "$@"
fi
