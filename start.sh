#!/usr/bin/env bash
# Starts the game: builds the solution, starts the server stand-in on a free loopback port and runs
# the example (the text screen) pointed at it; the server stops when the example ends.
# Usage: ./start.sh [--server URL], then type commands (help, screen, click <label>, type <field> <text>, quit).
# With --server the game plays against a server stand-in already running there (started alone with
# `dotnet run --project stubs/Server -- --port N`), which keeps its players from one start to the next.
# The player is kept in .prefs/ (PLAYERPREFS_PATH overrides it); the client's log goes to .prefs/client.log
# (CLIENT_LOG overrides it); ARTIFACTS sets the build folder (default: the projects' bin/ and obj/).
set -euo pipefail
url=""
[ "${1:-}" = "--server" ] && url="${2:?usage: ./start.sh [--server URL]}"
root="$(cd "$(dirname "$0")" && pwd)"
cd "$root"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
export PLAYERPREFS_PATH="${PLAYERPREFS_PATH:-$root/.prefs/playerprefs.json}"
log="${CLIENT_LOG:-$root/.prefs/client.log}"
mkdir -p "$(dirname "$PLAYERPREFS_PATH")" "$(dirname "$log")"

art=()
[ -n "${ARTIFACTS:-}" ] && art=(--artifacts-path "$ARTIFACTS")
for p in stubs/Server/Server.csproj example/Example.csproj; do
    if ! out=$(dotnet build "$p" -v q --nologo ${art[@]+"${art[@]}"} 2>&1); then
        echo "$out" | grep -E 'error' | sort -u >&2; exit 1
    fi
done
if [ -n "${ARTIFACTS:-}" ]; then
    server_dll="$ARTIFACTS/bin/Server/debug/Server.dll"; example_dll="$ARTIFACTS/bin/Example/debug/Example.dll"
else
    server_dll=stubs/Server/bin/Debug/net10.0/Server.dll; example_dll=example/bin/Debug/net10.0/Example.dll
fi

if [ -z "$url" ]; then
    fifo=$(mktemp -u); mkfifo "$fifo"
    dotnet "$server_dll" --port 0 > "$fifo" &
    server=$!
    trap 'kill "$server" 2>/dev/null || true; wait "$server" 2>/dev/null || true; rm -f "$fifo"' EXIT
    exec 3< "$fifo"
    read -r first <&3 || { echo "the server stand-in did not start" >&2; exit 1; }
    url="${first#listening }"
    cat <&3 > /dev/null &
fi
echo "server stand-in at $url (seeded login player@example.com / secret); client log: $log"
dotnet "$example_dll" --server "$url" 2>> "$log"
