#!/usr/bin/env bash
# Stand-in for the SQL Server that SAFTLibrary reads: starts a MariaDB server (Debian's mariadb-server,
# installed when missing) in MSSQL mode on 127.0.0.1, port 3307 (SAFT_DB_PORT overrides), as root with
# an empty password, on a fresh data folder in a temporary folder, then loads db/schema.sql.
# Run again while the server answers, it only reloads the schema.
set -euo pipefail
cd "$(dirname "$0")/.."
export PATH="$PATH:/usr/sbin:/sbin"
port="${SAFT_DB_PORT:-3307}"
client() { mariadb --protocol=TCP --host=127.0.0.1 --port="$port" --user=root --default-character-set=utf8mb4 "$@"; }

if ! client -e 'SELECT 1' >/dev/null 2>&1; then
    if ! command -v mariadbd >/dev/null; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
    fi
    data=$(mktemp -d)
    mariadb-install-db --no-defaults --user=root --datadir="$data" --auth-root-authentication-method=normal >"$data.install.log" 2>&1
    mariadbd --no-defaults --user=root --datadir="$data" --socket="$data/mariadb.sock" --pid-file="$data/mariadb.pid" \
        --bind-address=127.0.0.1 --port="$port" --sql-mode=MSSQL >"$data.log" 2>&1 &
    for _ in $(seq 60); do
        client -e 'SELECT 1' >/dev/null 2>&1 && break
        sleep 1
    done
fi
client < db/schema.sql
