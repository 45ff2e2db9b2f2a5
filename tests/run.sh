#!/bin/bash
# Builds everything and runs the tests under a virtual display, with the stand-in serial link and
# receivers in a temporary directory and a temporary HOME.
root=$(cd "$(dirname "$0")/.." && pwd)
work=$(mktemp -d)
export HOME=$work/home && mkdir -p "$HOME"
cd "$work" || exit 1
source "$root/stubs/link.sh"
/usr/bin/python3 "$root/stubs/mailserver.py" "$work/Maildir" &
STANDIN_PIDS="$STANDIN_PIDS $!"
until (exec 3<>/dev/tcp/localhost/25) 2>/dev/null; do sleep 0.5; done
trap 'kill $STANDIN_PIDS 2>/dev/null; rm -rf "$work"' EXIT
export RF4432_LINK=$work MONO_IOMAP=all
LD_PRELOAD=$LD_PRELOAD_SHIM xvfb-run -a -s "-screen 0 1280x800x24" dotnet test "$root/tests/RF4432.Tests.csproj" "$@"
