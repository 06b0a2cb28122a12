#!/usr/bin/env bash
# Starts the Acuity REST stand-in on http://127.0.0.1:${ACUITY_PORT:-8092}/ with its state in .run/acuity/ (punches.csv,
# reconciliations/, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../common/start-standin.sh"
export ACUITY_PORT=${ACUITY_PORT:-8092}
start_standin Acuity acuity "$ACUITY_PORT" "$here/Acuity.csproj" "$here/bin/Debug/net48/AcuityStandIn.exe" "$here/punches.csv"
