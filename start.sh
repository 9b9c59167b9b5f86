#!/bin/sh
# Builds, starts the SQL Server stand-in, then the site (Mono's fastcgi-mono-server4 behind nginx) on 127.0.0.1:8080.
# MISDB_FILE: the stand-in's database file (made from src/App_Data/MisDB.sql when new). NO_BUILD=1 skips the build.
set -e
cd "$(dirname "$0")"
root=$(pwd)
db=${MISDB_FILE:-$root/src/App_Data/MisDB.db}
run=${RUN_DIR:-/tmp/misweb}
[ "$NO_BUILD" = 1 ] || dotnet build Mis.sln
mkdir -p "$run/logs"
dotnet stubs/MisDbServer/bin/Debug/net10.0/MisDbServer.dll 1433 "$db" src/App_Data/MisDB.sql &
pids=$!
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$root/src/" /socket=tcp:127.0.0.1:9000 > "$run/logs/fastcgi.log" 2>&1 &
pids="$pids $!"
nginx -c "$root/nginx.conf" -p "$run/" &
pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT INT TERM
echo "Log in at http://127.0.0.1:8080/Admin/Login.aspx"
wait
