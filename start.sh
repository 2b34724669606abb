#!/usr/bin/env bash
# Starts the app here: the PRIDALIN server stand-in on this machine, then the example with the
# buttons and steps given, e.g.  ./start.sh Scan BackTOMenu Exit
set -e
cd "$(dirname "$0")"
export PRIDALIN_PORT="${PRIDALIN_PORT:-5080}"
export PRIDALIN_SERVER="${PRIDALIN_SERVER:-http://127.0.0.1:$PRIDALIN_PORT}"
for project in Example stubs/Server; do
    log=$(dotnet build -nologo -v q "$project") || { echo "$log" >&2; exit 1; }
done
dotnet stubs/Server/bin/Debug/net10.0/Server.dll >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$PRIDALIN_PORT") 2>/dev/null; do sleep 0.1; done
dotnet Example/bin/Debug/net10.0/Example.dll "$@"
