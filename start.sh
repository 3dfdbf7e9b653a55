#!/usr/bin/env bash
# Builds the site and starts it on 127.0.0.1: nginx (stubs/nginx.conf) in front of
# fastcgi-mono-server4. With no arguments it serves on $PORT (default 8080) until Ctrl-C;
# with a command (the tests) it serves on a free port, runs that command with BASE_URL set,
# and stops the site after it.
set -euo pipefail
export ROOT=$(cd "$(dirname "$0")" && pwd)
freeport() { python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])'; }
if [ $# -gt 0 ]; then PORT=${PORT:-$(freeport)}; else PORT=${PORT:-8080}; fi
export PORT FASTCGI_PORT=$(freeport) RUN_DIR=$(mktemp -d)
dotnet build "$ROOT/src/ExampleLodop.csproj" -nologo -v q
envsubst '${PORT} ${FASTCGI_PORT} ${ROOT} ${RUN_DIR}' < "$ROOT/stubs/nginx.conf" > "$RUN_DIR/nginx.conf"
fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:$FASTCGI_PORT &
pids=$!
nginx -e stderr -p "$RUN_DIR" -c "$RUN_DIR/nginx.conf" &
pids="$pids $!"
trap 'kill $pids 2>/dev/null; wait; rm -rf "$RUN_DIR"' EXIT
export BASE_URL=http://127.0.0.1:$PORT
for i in $(seq 120); do
    curl -sf -o /dev/null "$BASE_URL/page_main.aspx" && break
    sleep 1
done
echo "$BASE_URL/page_main.aspx"
if [ $# -gt 0 ]; then "$@"; else wait; fi
