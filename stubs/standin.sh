# Sourced by the stand-ins' start.sh: starts a stand-in server in the background and waits until it answers.
# The caller sets here (its folder); state goes under .run/<name>/.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)

# answers PORT TEXT: what listens on 127.0.0.1:PORT says TEXT on connecting or in its answer to GET /.
answers() {
    local reply
    reply=$(timeout 5 bash -c 'exec 3<>"/dev/tcp/127.0.0.1/$1" && printf "GET / HTTP/1.0\r\n\r\n" >&3 &&
        while IFS= read -r -t 1 line <&3 || [ -n "$line" ]; do echo "$line"; line=""; done' _ "$1" 2>/dev/null || true)
    [[ $reply == *"$2"* ]]
}

# standin NAME PORT TEXT PROGRAM COMMAND...: nothing when the port answers already; else builds the project in $here
# when PROGRAM is missing or older than a source, runs COMMAND in the background (output in .run/NAME/server.log, pid
# in .run/NAME/pid) and returns once the port answers.
standin() {
    local name=$1 port=$2 text=$3 program=$4 state="$root/.run/$1"
    shift 4
    if answers "$port" "$text"; then return 0; fi
    mkdir -p "$state"
    if [ ! -f "$program" ] || [ -n "$(find "$here" "$root/stubs/HttpStandIn.cs" -maxdepth 1 \( -name "*.cs" -o -name "*.csproj" \) -newer "$program")" ]; then
        dotnet build "$here" -nologo -v q >"$state/build.log" || { cat "$state/build.log" >&2; return 1; }
    fi
    setsid nohup "$@" >>"$state/server.log" 2>&1 </dev/null &
    echo $! >"$state/pid"
    for _ in $(seq 100); do
        if answers "$port" "$text"; then return 0; fi
        sleep 0.2
    done
    echo "$name stand-in did not answer on port $port; see $state/server.log" >&2
    return 1
}
