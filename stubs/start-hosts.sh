#!/usr/bin/env bash
# Starts the stand-in hosts on loopback for runs and tests: each stubs/<Name>/start.sh, which starts its host in
# the background (state under .run/), returns once it answers, and does nothing when it is already running.
set -euo pipefail
cd "$(dirname "$0")"
for s in */start.sh; do
    if [ -e "$s" ]; then bash "$s"; fi
done
