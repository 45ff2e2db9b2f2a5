#!/bin/bash
# Builds the program and starts it with its stand-ins from ./run (which holds COM1 and probes.txt);
# the stand-ins stop when the program (and any restart of it) ends.
root=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "$root/run" && cd "$root/run" || exit 1
dotnet build -nologo -v q "$root/RF4432.csproj" -o bin >/dev/null || exit 1
source "$root/stubs/link.sh"
/usr/bin/python3 "$root/stubs/mailserver.py" "$PWD/Maildir" &
STANDIN_PIDS="$STANDIN_PIDS $!"
trap 'kill $STANDIN_PIDS 2>/dev/null' EXIT
MONO_IOMAP=all LD_PRELOAD=$LD_PRELOAD_SHIM mono bin/RF4432.exe
# The language switch starts the program again: wait for that one too.
while pgrep -f 'RF4432\.exe' >/dev/null; do sleep 1; done
