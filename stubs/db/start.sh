#!/bin/bash
# Stand-in data server for the Visual FoxPro tables: a throw-away PostgreSQL 15 cluster in stubs/db/.data,
# listening on 127.0.0.1:${VFP_PG_PORT:-5433}; (re)creates database vfp from stubs/db/*.sql in name order.
set -e
cd "$(dirname "$0")"
BIN=/usr/lib/postgresql/15/bin
PORT=${VFP_PG_PORT:-5433}
as_pg() { runuser -u postgres -- "$@"; }
DATA=$PWD/.data
as_pg test -x "$PWD" || DATA=/tmp/vfp-pg-$PORT   # a clone the postgres user cannot reach
if [ ! -f "$DATA/PG_VERSION" ]; then
  mkdir -p "$DATA" && chown postgres "$DATA"
  as_pg $BIN/initdb -D "$DATA" -U postgres -A trust -E UTF8 --locale=C >/dev/null
fi
if ! as_pg $BIN/pg_ctl -D "$DATA" status >/dev/null 2>&1; then
  as_pg $BIN/pg_ctl -D "$DATA" -l "$DATA/server.log" -w -o "-c listen_addresses=127.0.0.1 -p $PORT -k /tmp" start >/dev/null
fi
export PGOPTIONS="-c client_min_messages=warning"
PSQL="$BIN/psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $PORT -U postgres"
$PSQL -d postgres -c "DROP DATABASE IF EXISTS vfp WITH (FORCE)" -c "CREATE DATABASE vfp"
for f in *.sql; do $PSQL -d vfp -f "$f"; done
