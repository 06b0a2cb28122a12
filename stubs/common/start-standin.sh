# Sourced by the start.sh of the stand-ins SaasHR, Infor, PeopleSoft, Acuity, Kronos and Smtp.
# start_standin NAME STATE PORT PROJECT EXE [DATA...]: builds PROJECT when a source is newer than EXE, copies each DATA
# file into .run/STATE on its first start, starts "mono EXE .run/STATE" ("dotnet EXE ..." for a .dll) in the background
# (pid, server.log, build.log there) and returns once 127.0.0.1:PORT says "NAME stand-in" in its answer to GET / (or
# in its greeting); does nothing when it answers already.
start_standin() {
    local name=$1 state port=$3 project=$4 exe=$5 f
    state="$(cd "$(dirname "${BASH_SOURCE[0]}")/../.." && pwd)/.run/$2"
    shift 5
    answers() {
        local reply
        reply=$(timeout 5 bash -c 'exec 3<>"/dev/tcp/127.0.0.1/$1" && printf "GET / HTTP/1.0\r\n\r\n" >&3 && timeout 2 cat <&3' _ "$port" 2>/dev/null || true)
        [[ $reply == *"$name stand-in"* ]]
    }
    if answers; then return 0; fi
    mkdir -p "$state"
    for f in "$@"; do
        [ -f "$state/$(basename "$f")" ] || cp "$f" "$state/"
    done
    if [ ! -f "$exe" ] || [ -n "$(find "$(dirname "$project")" "$(dirname "${BASH_SOURCE[0]}")" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$exe")" ]; then
        dotnet build "$project" -nologo -v q >"$state/build.log" || { cat "$state/build.log" >&2; return 1; }
    fi
    nohup $([[ $exe == *.dll ]] && echo dotnet || echo mono) "$exe" "$state" >>"$state/server.log" 2>&1 &
    echo $! >"$state/pid"
    for _ in $(seq 100); do
        if answers; then return 0; fi
        sleep 0.2
    done
    echo "$name stand-in did not answer on port $port; see $state/server.log" >&2
    return 1
}
