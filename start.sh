#!/usr/bin/env bash
# Starts the program as its users do: MariaDB set up and running, the program built when its
# sources are newer, the SIM stand-in server (stubs/SimServer) running at the SimServerUrl of
# App.config, then the program under Mono on $DISPLAY, or under xvfb-run when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
bash db/setup.sh
exe=src/bin/Debug/net48/JalvaTor.EAV.exe
sim=stubs/SimServer/bin/Debug/net48/SimServer.exe
if [ ! -f "$exe" ] || [ ! -f "$sim" ] || [ -n "$(find src Framework stubs -type f -newer "$exe" -not -path '*/bin/*' -not -path '*/obj/*' | head -n 1)" ]; then
  dotnet build src/JalvaTor.EAV.csproj
  dotnet build stubs/SimServer/SimServer.csproj
fi
export MONO_IOMAP=all
sim_url=$(grep -o 'key="SimServerUrl" value="[^"]*"' src/App.config | sed 's/.*value="//; s/"$//')
mono "$sim" "$sim_url" > /tmp/eav-sim-server.log 2>&1 &
sim_pid=$!
trap 'kill $sim_pid 2>/dev/null' EXIT
cd src/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  mono JalvaTor.EAV.exe
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono JalvaTor.EAV.exe
fi
