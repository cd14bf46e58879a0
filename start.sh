#!/usr/bin/env bash
# Starts lorviVik.exe with the stand-ins of stubs/ (see README): builds them and the program, joins the
# program's serial port /tmp/ttyROBOT to the board stand-in on /tmp/ttyBOARD through a socat pty
# pair, and runs the program in the current folder on $DISPLAY (a new Xvfb :99 where none is set).
# The board stand-in prints what it receives here; type four numbers and Enter to set its readings.
# Usage: start.sh [S1 S2 S3 S4]
set -e
top=$(cd "$(dirname "$0")" && pwd)
make -s -C "$top/stubs"
dotnet build "$top/lorviVik.csproj" -c Release -v q -nologo -clp:NoSummary
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1024x768x24 & pids+=($!)
    export DISPLAY=:99
fi
rm -f /tmp/ttyROBOT /tmp/ttyBOARD
socat pty,raw,echo=0,link=/tmp/ttyROBOT pty,raw,echo=0,link=/tmp/ttyBOARD & pids+=($!)
while [ ! -e /tmp/ttyBOARD ] || [ ! -e /tmp/ttyROBOT ]; do sleep 0.1; done
python3 "$top/stubs/board.py" /tmp/ttyBOARD "$@" <&0 & pids+=($!)
LD_PRELOAD="$top/stubs/bin/libptymodem.so" LD_LIBRARY_PATH="$top/stubs/bin" \
    mono "$top/bin/Release/net48/lorviVik.exe"
