#!/usr/bin/env bash
# Starts the Infor (Workbrain) clock web services stand-in on http://127.0.0.1:${INFOR_PORT:-8093}/ (user INFOR_USER,
# default gateway, password INFOR_PASSWORD, default infor-secret) with its state in .run/infor/ (employees.csv,
# swipes.csv, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../common/start-standin.sh"
export INFOR_PORT=${INFOR_PORT:-8093}
start_standin Infor infor "$INFOR_PORT" "$here/Infor.csproj" "$here/bin/Debug/net48/InforStandIn.exe" "$here/employees.csv"
