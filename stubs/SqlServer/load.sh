#!/usr/bin/env bash
# Runs T-SQL script files through the SQL Server stand-in (or any SQL Server) with System.Data.SqlClient, cut into
# batches as TelsaTor's ServerSettings.PopulateDatabase cuts them (Load.cs).
# Usage: load.sh [--new] DATABASE FILE...   --new creates DATABASE first (through master) and loads nothing when it
# is there already. Server 127.0.0.1 (port SQL_PORT, default 1433), login obnolix/obnolix unless SQL_USER and
# SQL_PASSWORD say otherwise.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
run="$here/../../.run/sqlserver"
new=false
if [ "${1:-}" = "--new" ]; then new=true; shift; fi
db="$1"
shift
port="${SQL_PORT:-1433}"
server="127.0.0.1"
[ "$port" = "1433" ] || server="127.0.0.1,$port"
mkdir -p "$run"
if [ ! -f "$run/load.exe" ] || [ "$here/Load.cs" -nt "$run/load.exe" ]; then
    mcs -nologo -r:System.Data "$here/Load.cs" -out:"$run/load.exe"
fi
mono "$run/load.exe" "$server" "${SQL_USER:-obnolix}" "${SQL_PASSWORD:-obnolix}" "$db" "$new" "$@"
