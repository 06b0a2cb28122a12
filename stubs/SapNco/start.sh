#!/usr/bin/env bash
# The SAP system the SapNco stand-in (sapnco.dll) logs on to is a data file, not a host: this puts the sample,
# stubs/SapNco/system.txt, in .run/sap/system.txt when it is not there; runs, tests and commits change it there.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
state="$here/../../.run/sap"
mkdir -p "$state"
[ -f "$state/system.txt" ] || cp "$here/system.txt" "$state/"
