#!/usr/bin/env bash
# Starts the program as its users do: MariaDB set up and running, the program built when its
# sources are newer, then run under Mono on $DISPLAY, or under xvfb-run when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
bash db/setup.sh
exe=src/bin/Debug/net48/JalvaTor.EAV.exe
if [ ! -f "$exe" ] || [ -n "$(find src Framework stubs -type f -newer "$exe" -not -path '*/bin/*' -not -path '*/obj/*' | head -n 1)" ]; then
  dotnet build src/JalvaTor.EAV.csproj
fi
export MONO_IOMAP=all
cd src/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then
  exec mono JalvaTor.EAV.exe
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono JalvaTor.EAV.exe
fi
