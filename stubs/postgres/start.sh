#!/usr/bin/env bash
# Stand-in for SQL Server: starts Debian's PostgreSQL on 127.0.0.1 (installing it when missing),
# creates the role and database that appsettings.json names, and applies standin.sql.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
settings="$here/../../API.HR/appsettings.json"
conn=$(grep -o '"Branch": *"[^"]*"' "$settings")
field() { printf '%s' "$conn" | grep -o "$1=[^;\"]*" | cut -d= -f2; }
db=$(field Database); user=$(field Username); pass=$(field Password); port=$(field Port)

if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
[ -d "/etc/postgresql/$ver/main" ] || pg_createcluster "$ver" main -p "$port" >/dev/null
pg_ctlcluster "$ver" main status >/dev/null 2>&1 || pg_ctlcluster "$ver" main start
for _ in $(seq 30); do pg_isready -q -h 127.0.0.1 -p "$port" && break; sleep 1; done

as_pg() { runuser -u postgres -- psql -p "$port" -v ON_ERROR_STOP=1 -qtA "$@"; }
[ "$(as_pg -c "SELECT 1 FROM pg_roles WHERE rolname = '$user'")" = 1 ] ||
    as_pg -c "CREATE ROLE \"$user\" LOGIN PASSWORD '$pass'"
[ "$(as_pg -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" = 1 ] ||
    as_pg -c "CREATE DATABASE \"$db\" OWNER \"$user\""
as_pg -c "ALTER ROLE \"$user\" SET search_path = dbo, public"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD="$pass" psql -h 127.0.0.1 -p "$port" -U "$user" -d "$db" -v ON_ERROR_STOP=1 -q -f "$here/standin.sql"
