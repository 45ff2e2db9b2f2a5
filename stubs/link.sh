#!/bin/bash
# Stand-in serial link and RF4432 receivers: builds the ioctl shim and the receiver stand-in, makes
# a pty pair with socat whose program end is ./COM1 in the current directory, and starts the
# stand-in on the other end with the temperature file ./probes.txt. Source it from the directory
# that is to hold COM1; it sets STANDIN_PIDS and LD_PRELOAD_SHIM.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
gcc -shared -fPIC -o ttyshim.so "$stubs/ttyshim.c" -ldl
dotnet build -nologo -v q "$stubs/device/RF4432Device.csproj" -o device >/dev/null
LD_PRELOAD_SHIM=$PWD/ttyshim.so
rm -f COM1 device-tty
socat pty,raw,echo=0,link=COM1 pty,raw,echo=0,link=device-tty &
STANDIN_PIDS=$!
while [ ! -e device-tty ] || [ ! -e COM1 ]; do sleep 0.1; done
LD_PRELOAD=$LD_PRELOAD_SHIM mono device/RF4432Device.exe device-tty probes.txt &
STANDIN_PIDS="$STANDIN_PIDS $!"
