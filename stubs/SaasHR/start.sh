#!/usr/bin/env bash
# Starts the Workforce Ready (SaaSHR) SOAP stand-in on http://127.0.0.1:${SAASHR_PORT:-8091}/ with its state in
# .run/saashr/ (employees.csv, companies.csv, punches.csv, server.log); returns once it answers, does nothing if it already does.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
port=${SAASHR_PORT:-8091}
state="$root/.run/saashr"

answers() {
    local reply
    reply=$(timeout 5 bash -c 'exec 3<>"/dev/tcp/127.0.0.1/$1" && printf "GET / HTTP/1.0\r\n\r\n" >&3 && cat <&3' _ "$port" 2>/dev/null || true)
    [[ $reply == *"SaaSHR stand-in"* ]]
}

if answers; then exit 0; fi
mkdir -p "$state"
[ -f "$state/employees.csv" ] || cp "$here/employees.csv" "$state/"
[ -f "$state/companies.csv" ] || cp "$here/companies.csv" "$state/"
exe="$here/bin/Debug/net48/SaasHRStandIn.exe"
if [ ! -f "$exe" ] || [ -n "$(find "$here" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$exe")" ]; then
    dotnet build "$here/SaasHR.csproj" -nologo -v q >"$state/build.log" || { cat "$state/build.log" >&2; exit 1; }
fi
SAASHR_PORT=$port nohup mono "$exe" "$state" >>"$state/server.log" 2>&1 &
echo $! >"$state/pid"
for _ in $(seq 100); do
    if answers; then exit 0; fi
    sleep 0.2
done
echo "SaaSHR stand-in did not answer on port $port; see $state/server.log" >&2
exit 1
