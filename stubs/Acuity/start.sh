#!/usr/bin/env bash
# Starts the Acuity REST stand-in on http://127.0.0.1:${ACUITY_PORT:-8092}/ with its state in .run/acuity/ (punches.csv,
# reconciliations/, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../standin.sh"
export ACUITY_PORT=${ACUITY_PORT:-8092}
mkdir -p "$root/.run/acuity"
[ -f "$root/.run/acuity/punches.csv" ] || cp "$here/punches.csv" "$root/.run/acuity/"
standin acuity "$ACUITY_PORT" "Acuity stand-in" "$here/bin/Debug/net48/AcuityStandIn.exe" mono "$here/bin/Debug/net48/AcuityStandIn.exe" "$root/.run/acuity"
