#!/usr/bin/env bash
# ./run.sh start: installs what is missing, builds and serves the margin report on http://127.0.0.1:8080
# ./run.sh test: the same with the site in the background, then the tests in tests/
set -euo pipefail
cd "$(dirname "$0")"
packages=""
command -v fastcgi-mono-server4 > /dev/null || packages="$packages mono-fastcgi-server4 mono-mcs"
command -v nginx > /dev/null || packages="$packages nginx"
command -v pg_ctlcluster > /dev/null || packages="$packages postgresql"
/usr/bin/python3 -c "import pytest, requests" 2> /dev/null || packages="$packages python3-pytest python3-requests"
if [ -n "$packages" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages > /dev/null
fi
# a server killed just before, not yet reaped, leaves its socket lock behind, and a new one won't start over it
for attempt in $(seq 30); do
    pgrep -x -r R,S,D postgres > /dev/null || rm -f /var/run/postgresql/.s.PGSQL.5432.lock
    pg_ctlcluster 15 main start 2> /dev/null || true
    pg_isready -q && break
    sleep 1
done
sql() { su postgres -c "psql -qtAc \"$1\"" ; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'marginreport'")" = 1 ] || sql "CREATE ROLE marginreport LOGIN PASSWORD 'marginreport'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'marginreport'")" = 1 ] || sql "CREATE DATABASE marginreport OWNER marginreport"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=marginreport psql -q -h localhost -U marginreport -d marginreport -f db/schema.sql
mkdir -p src/App_Data/RMSQueue
dotnet build MarginReport.csproj -nologo -v q
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 > /tmp/marginreport-mono.log 2>&1 &
mono_pid=$!
trap 'kill $mono_pid $(cat /tmp/marginreport-nginx.pid 2> /dev/null) 2> /dev/null || true' EXIT
if [ "${1:-start}" = start ]; then
    nginx -p "$PWD/" -c nginx.conf
    exit
fi
nginx -p "$PWD/" -c nginx.conf &
for attempt in $(seq 60); do
    curl -s -o /dev/null http://127.0.0.1:8080/Styles/Grid.css && break
    sleep 1
done
/usr/bin/python3 -m pytest -q tests
