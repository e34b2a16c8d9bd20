#!/usr/bin/env bash
# Builds the library and runs its tests on a PostgreSQL of its own, started here and stopped at the end.
set -eu
cd "$(dirname "$0")"
port=55432
if ! ls /usr/lib/postgresql/*/bin/initdb >/dev/null 2>&1; then
    apt-get update && apt-get install -y postgresql
fi
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
data=$(mktemp -d)
chown postgres "$data"
as_postgres() { runuser -u postgres -- "$@"; }
as_postgres "$bin/initdb" -D "$data/db" -U postgres --auth=trust >/dev/null
as_postgres "$bin/pg_ctl" -D "$data/db" -l "$data/log" -w -o "-p $port -k $data -c listen_addresses=localhost" start
trap 'as_postgres "$bin/pg_ctl" -D "$data/db" -m fast stop; rm -rf "$data"' EXIT
psql -h localhost -p $port -U postgres -q -c 'CREATE DATABASE contabilidad'
psql -h localhost -p $port -U postgres -d contabilidad -q -v ON_ERROR_STOP=1 -f src/schema.sql
export MODEL_CONNECTION="Host=localhost;Port=$port;Username=postgres;Database=contabilidad"
dotnet build example
dotnet test tests
