#!/usr/bin/env bash
# The start command: serves the game server's stand-in on a free local port, points the game at it
# through HYDRA_SERVER_URL, and plays an input file on the example player.
#   ./run.sh [INPUT] [SERVER_DIR|none]   defaults: player/stage1.txt stubs/server; "none": no server
set -euo pipefail
cd "$(dirname "$0")"
input=${1:-player/stage1.txt}
server=${2:-stubs/server}
dotnet build Hydra.sln -v q -nologo >/dev/null
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
if [ "$server" != none ]; then
    python3 -m http.server --bind 127.0.0.1 "$port" --directory "$server" >/dev/null 2>&1 &
    trap 'kill $!' EXIT
    sleep 1
fi
HYDRA_SERVER_URL="http://127.0.0.1:$port/" dotnet player/bin/Debug/net10.0/Player.dll "$input"
