#!/usr/bin/env bash
# Builds TalviVio.dll into bin/ and serves this site at http://127.0.0.1:${PORT:-8080}/
# with nginx in front of fastcgi-mono-server4; Ctrl-C stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
dotnet build ../src/TalviVio.csproj -o bin
run=$(mktemp -d)
sed "s/8080/$PORT/" nginx.conf > "$run/nginx.conf"
trap 'kill $fcgi $web 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 130' INT TERM
fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 &
fcgi=$!
nginx -p "$PWD/" -c "$run/nginx.conf" -g "pid $run/nginx.pid;" &
web=$!
echo "Serving http://127.0.0.1:$PORT/"
wait
