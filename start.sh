#!/bin/bash
# Builds 003 (with 001 and stubs) and serves Default.aspx: fastcgi-mono-server4 behind nginx, both on 127.0.0.1.
# Ports: HTTP_PORT (default 8080) and FCGI_PORT (default 9000). Ctrl+C stops both by their process ids.
set -e
cd "$(dirname "$0")"
HTTP_PORT=${HTTP_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
dotnet build 003_TesteGridEstFluv/TesteGridEstFluv.csproj -nologo -v q
APPDIR=$PWD/003_TesteGridEstFluv
RUN=$PWD/run
mkdir -p "$RUN"
sed -e "s|@APPDIR@|$APPDIR|g; s|@RUN@|$RUN|g; s|@HTTP_PORT@|$HTTP_PORT|g; s|@FCGI_PORT@|$FCGI_PORT|g" host/nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$APPDIR"/ /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fcgi.log" 2>&1 & FC=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" & NG=$!
trap 'kill $NG $FC 2>/dev/null' EXIT INT TERM
echo "Open http://127.0.0.1:$HTTP_PORT/Default.aspx (Ctrl+C stops)"
wait
