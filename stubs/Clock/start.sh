#!/usr/bin/env bash
# Starts the time clock stand-in (stubs/Clock) for the clocks CLOCK_HOSTS names ("<ip>=<type> ...", loopback
# addresses, type 480/480ADP or 4500/4500ADP; default "127.0.0.31=480 127.0.0.32=4500"), state under .run/clock/;
# returns once it serves them, does nothing when it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
hosts=${CLOCK_HOSTS:-127.0.0.31=480 127.0.0.32=4500}
state="$root/.run/clock"
mkdir -p "$state"

serving() {
    [ -f "$state/pid" ] && kill -0 "$(cat "$state/pid")" 2>/dev/null && [ "$(cat "$state/serving" 2>/dev/null)" == "$hosts" ]
}

if serving; then exit 0; fi
if [ -f "$state/pid" ] && kill "$(cat "$state/pid")" 2>/dev/null; then
    for _ in $(seq 50); do kill -0 "$(cat "$state/pid")" 2>/dev/null || break; sleep 0.2; done
fi
rm -f "$state/serving"
dotnet build "$here/Clock.csproj" -c Release -v q -nologo >"$state/build.log" 2>&1 || { cat "$state/build.log" >&2; exit 1; }
setsid nohup dotnet "$here/bin/Release/net10.0/Clock.dll" "$state" "$hosts" </dev/null >>"$state/server.log" 2>&1 &
echo $! >"$state/pid"
for _ in $(seq 100); do
    if serving; then exit 0; fi
    sleep 0.2
done
echo "Clock stand-in did not start; see $state/server.log" >&2
exit 1
