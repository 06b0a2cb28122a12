#!/usr/bin/env bash
# Stands in for SQL Server: starts MariaDB (own data folder under .run/sqlserver, loopback only, port MARIADB_PORT,
# default 3306) and the TDS stand-in (port SQL_PORT, default 1433) in the background, creates the SQL login the
# settings use (obnolix/obnolix) and the account Integrated Security logins run as in MariaDB, and returns once both
# answer. Does nothing for a part already running.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
SQL_PORT="${SQL_PORT:-1433}"
MARIADB_PORT="${MARIADB_PORT:-3306}"
run="$root/.run/sqlserver"
data="$run/mariadb"
sock="$run/mariadb.sock"
me="$(id -un)"
mkdir -p "$run"

answers() {
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null
}

if ! mariadb-admin --no-defaults --socket="$sock" -u root ping >/dev/null 2>&1; then
    if [ ! -d "$data/mysql" ]; then
        mariadb-install-db --no-defaults --datadir="$data" --user="$me" --auth-root-authentication-method=socket \
            --auth-root-socket-user="$me" --skip-test-db >"$run/mariadb-install.log" 2>&1
    fi
    setsid nohup mariadbd --no-defaults --datadir="$data" --socket="$sock" --port="$MARIADB_PORT" \
        --bind-address=127.0.0.1 --pid-file="$run/mariadb.pid" --log-error="$run/mariadb.log" --user="$me" \
        --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        --skip-name-resolve --innodb-strict-mode=OFF --max-allowed-packet=256M </dev/null >/dev/null 2>&1 &
    for _ in $(seq 1 120); do
        mariadb-admin --no-defaults --socket="$sock" -u root ping >/dev/null 2>&1 && break
        sleep 0.5
    done
fi
# The account that Integrated Security logins (Kerberos, stubs/Kerberos) run as: it creates databases and users.
[ -f "$run/integrated" ] || (umask 077 && echo "integrated $(head -c 18 /dev/urandom | base64 | tr -d '/+')" >"$run/integrated")
read -r _ ipass <"$run/integrated"
mariadb --no-defaults --socket="$sock" -u root -e "CREATE USER IF NOT EXISTS 'obnolix'@'%' IDENTIFIED BY 'obnolix';
    GRANT ALL PRIVILEGES ON *.* TO 'obnolix'@'%' WITH GRANT OPTION;
    CREATE OR REPLACE USER 'integrated'@'127.0.0.1' IDENTIFIED BY '$ipass';
    GRANT ALL PRIVILEGES ON *.* TO 'integrated'@'127.0.0.1' WITH GRANT OPTION;"

if ! answers "$SQL_PORT"; then
    dotnet build "$here/SqlServer.csproj" -c Release -v q -nologo >"$run/build.log" 2>&1 || { cat "$run/build.log"; exit 1; }
    setsid nohup dotnet "$here/bin/Release/net10.0/SqlServer.dll" --port "$SQL_PORT" --mariadb-port "$MARIADB_PORT" \
        --integrated "$run/integrated" </dev/null >"$run/standin-$SQL_PORT.log" 2>&1 &
    echo $! >"$run/standin-$SQL_PORT.pid"
    for _ in $(seq 1 120); do
        answers "$SQL_PORT" && break
        sleep 0.5
    done
fi
answers "$SQL_PORT" || { echo "SQL Server stand-in did not start; see $run/standin-$SQL_PORT.log" >&2; exit 1; }
