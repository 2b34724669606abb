#!/usr/bin/env bash
# Starts the Vuforia editor extension here: the stand-ins of Vuforia's version and licence services on this machine,
# then the editor example on the Unity project in the current folder, with the steps given, e.g.
#   start-editor.sh vuforia on load inspect MidAirPositionerBehaviour
set -e
repo="$(cd "$(dirname "$0")" && pwd)"
export VUFORIA_VERSION_PORT="${VUFORIA_VERSION_PORT:-5081}" VUFORIA_LICENSE_PORT="${VUFORIA_LICENSE_PORT:-5082}"
# The version look-up goes to its stand-in through the code's own override; the licence requests, whose addresses
# are inline in the code, through the licence stand-in as their HTTPS proxy (set for the editor only, not the build).
export VUFORIA_VERSION_URL="${VUFORIA_VERSION_URL:-http://127.0.0.1:$VUFORIA_VERSION_PORT/lookup}"
for project in EditorExample stubs/VuforiaServices; do
    log=$(dotnet build -nologo -v q "$repo/$project") || { echo "$log" >&2; exit 1; }
done
dotnet "$repo/stubs/VuforiaServices/bin/Debug/net10.0/VuforiaServices.dll" &
services=$!
trap 'kill $services' EXIT
for port in "$VUFORIA_VERSION_PORT" "$VUFORIA_LICENSE_PORT"; do
    until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.1; done
done
HTTPS_PROXY="http://127.0.0.1:$VUFORIA_LICENSE_PORT" NO_PROXY="127.0.0.1,localhost" \
    dotnet "$repo/EditorExample/bin/Debug/net10.0/EditorExample.dll" "$@"
