#!/usr/bin/env bash
# The README's test command: sets up MariaDB, builds everything and runs all tests under Xvfb.
# A rare "Could not open display" on a shared machine gets one more try.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
bash db/setup.sh || exit 1
dotnet build JalvaTor.sln || exit 1
rc=1
for attempt in 1 2; do
  out=$(xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test JalvaTor.sln --no-build 2>&1); rc=$?
  echo "$out"
  [ $rc -eq 0 ] && exit 0
  echo "$out" | grep -q "Could not open display" || exit $rc
done
exit $rc
