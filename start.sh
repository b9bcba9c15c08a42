#!/usr/bin/env bash
# Starts the Ralvorix site: fastcgi-mono-server4 (Mono's ASP.NET) behind nginx, both on 127.0.0.1.
#   ./start.sh         build when out/site is missing, create the database when it is missing, start
#   ./start.sh stop    stop both
# Settings: RALVORIX_PORT (nginx, default 8080), RALVORIX_FCGI_PORT (Mono, default RALVORIX_PORT + 1).
# Logs and pid files are in out/: mono.log, nginx-error.log, nginx-access.log, mono.pid, nginx.pid.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
out=$here/out
site=$out/site
port=${RALVORIX_PORT:-8080}
fcgi_port=${RALVORIX_FCGI_PORT:-$((port + 1))}

stop() {
    if [ -f "$out/nginx.pid" ]; then
        kill "$(cat "$out/nginx.pid")" 2>/dev/null || true
        rm -f "$out/nginx.pid"
    fi
    if [ -f "$out/mono.pid" ]; then
        pid=$(cat "$out/mono.pid")
        kill "$pid" 2>/dev/null || true
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
        kill -9 "$pid" 2>/dev/null || true
        rm -f "$out/mono.pid"
    fi
}

if [ "${1:-}" = stop ]; then
    stop
    echo "Ralvorix stopped"
    exit 0
fi

# What the site runs on (Debian packages).
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null \
    || ! command -v sqlite3 >/dev/null || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ]; then
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -q
    apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light sqlite3 libmono-sqlite4.0-cil
fi

if [ ! -f "$site/bin/Ralvorix.dll" ]; then
    dotnet build "$here/Ralvorix.csproj"
fi

# The database: SetDatabaseInfo puts |DataDirectory| at the site folder + "..\SQLDATA".
db=$out/SQLDATA/ralvorix.sdf
if [ ! -f "$db" ] && [ -f "$site/App_Data/schema.sql" ]; then
    mkdir -p "$out/SQLDATA"
    sqlite3 "$db" < "$site/App_Data/schema.sql"
fi

stop
mkdir -p "$out/nginx-tmp"
touch "$out/nginx-case.conf"
sed -e "s|@OUT@|$out|g" -e "s|@SITE@|$site|g" -e "s|@PORT@|$port|g" -e "s|@FCGI_PORT@|$fcgi_port|g" \
    "$here/site/nginx.conf.in" > "$out/nginx.conf"

# MONO_IOMAP=case: System.Web then matches virtual paths (the .compiled registrations) without case,
# as on Windows; the file system itself stays case-sensitive.
# MONO_OPTIONS=--debug: file and line numbers in the site's stack traces.
# The Windows logon stand-in (stubs/WindowsLogon/logon.c): Mono finds bin/libwindowslogon.so through LD_LIBRARY_PATH (the
# site's assemblies run from a shadow copy), and it reads this machine's accounts from RALVORIX_ACCOUNTS.
export LD_LIBRARY_PATH=$site/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH} RALVORIX_ACCOUNTS=$here/stubs/WindowsLogon/accounts.txt
cd "$site"
MONO_OPTIONS=${MONO_OPTIONS:---debug} MONO_IOMAP=case nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi_port" \
    /logfile="$out/mono-fastcgi.log" /loglevels=Standard >"$out/mono.log" 2>&1 </dev/null &
echo $! > "$out/mono.pid"
if ! nginx -p "$out" -e "$out/nginx-error.log" -c "$out/nginx.conf"; then
    stop
    exit 1
fi

for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$fcgi_port") 2>/dev/null && break
    if ! kill -0 "$(cat "$out/mono.pid")" 2>/dev/null; then
        echo "fastcgi-mono-server4 did not start; see $out/mono.log" >&2
        exit 1
    fi
    sleep 0.2
done
echo "Ralvorix runs at http://127.0.0.1:$port/ (logs in $out)"
