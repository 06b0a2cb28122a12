#!/usr/bin/env bash
# Starts the Workforce Ready (SaaSHR) SOAP stand-in on http://127.0.0.1:${SAASHR_PORT:-8091}/ with its state in
# .run/saashr/ (employees.csv, companies.csv, punches.csv, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../common/start-standin.sh"
export SAASHR_PORT=${SAASHR_PORT:-8091}
start_standin SaaSHR saashr "$SAASHR_PORT" "$here/SaasHR.csproj" "$here/bin/Debug/net48/SaasHRStandIn.exe" "$here/employees.csv" "$here/companies.csv"
