#!/bin/bash
# Starts the program against the laser controller stand-in over a pseudo-terminal pair, inside a
# private /dev (.ci/private-dev) where the program's end of the pair, /dev/ttyUSB0, is the only
# serial port. Usage: stubs/run.sh [register-file], the file holding "code value" lines.
set -e
cd "$(dirname "$0")/.."
if [ "$1" != "--inside" ]; then
    registers=${1:+$(realpath "$1")}
    mkdir -p stubs/bin
    gcc -shared -fPIC -o stubs/bin/ptyshim.so stubs/ptyshim.c -ldl
    dotnet build VALSALIO.sln
    exec unshare -m .ci/private-dev "$0" --inside $registers
fi
registers=$2
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0,link=/dev/laser-stand-in &
socat_pid=$!
while [ ! -e /dev/ttyUSB0 ] || [ ! -e /dev/laser-stand-in ]; do sleep 0.1; done
mono stubs/LaserStandIn/bin/Debug/net48/LaserStandIn.exe /dev/laser-stand-in $registers &
stand_in_pid=$!
program=(env LD_PRELOAD="$PWD/stubs/bin/ptyshim.so" mono stubs/Launcher/bin/Debug/net48/Launcher.exe)
if [ -z "$DISPLAY" ]; then
    program=(xvfb-run -a "${program[@]}")
fi
status=0
"${program[@]}" || status=$?
kill $stand_in_pid $socat_pid 2>/dev/null || true
exit $status
