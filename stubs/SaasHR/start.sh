#!/usr/bin/env bash
# Starts the Workforce Ready (SaaSHR) SOAP stand-in on http://127.0.0.1:${SAASHR_PORT:-8091}/ with its state in
# .run/saashr/ (employees.csv, companies.csv, punches.csv, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../standin.sh"
export SAASHR_PORT=${SAASHR_PORT:-8091}
state="$root/.run/saashr"
mkdir -p "$state"
[ -f "$state/employees.csv" ] || cp "$here/employees.csv" "$state/"
[ -f "$state/companies.csv" ] || cp "$here/companies.csv" "$state/"
standin saashr "$SAASHR_PORT" "SaaSHR stand-in" "$here/bin/Debug/net48/SaasHRStandIn.exe" mono "$here/bin/Debug/net48/SaasHRStandIn.exe" "$state"
