#!/usr/bin/env bash
# Starts the Kronos XML API stand-in on http://127.0.0.1:${KRONOS_PORT:-8095}/wfc/XmlService with its state in
# .run/kronos/ (objects.xml, requests/, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
. "$here/../common/start-standin.sh"
export KRONOS_PORT=${KRONOS_PORT:-8095}
start_standin Kronos kronos "$KRONOS_PORT" "$here/Kronos.csproj" "$here/bin/Debug/net48/KronosStandIn.exe"
