#!/usr/bin/env bash
# Starts the PeopleSoft Integration Broker stand-in on http://127.0.0.1:${PEOPLESOFT_PORT:-8094}/ (any path) with its
# state in .run/peoplesoft/ (nodes.csv, requests/<TransactionID>.xml, server.log); returns once it answers, does
# nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../common/start-standin.sh"
export PEOPLESOFT_PORT=${PEOPLESOFT_PORT:-8094}
start_standin PeopleSoft peoplesoft "$PEOPLESOFT_PORT" "$here/PeopleSoft.csproj" "$here/bin/Debug/net48/PeopleSoftStandIn.exe" "$here/nodes.csv"
