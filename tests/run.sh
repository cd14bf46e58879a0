#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Xvfb with the
# stand-ins' libraries (stubs/), and closes with a line "N passed, N failed". The tests' files, and
# Mono's file dialog settings, stay in a folder of their own that is removed at the end.
set -e -o pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
make -s -C "$top/stubs"
dotnet build "$top/tests/lorviVik.Tests.csproj" -c Release -v q -nologo
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
timeout 900 xvfb-run -a env HOME="$work" TMPDIR="$work" LD_PRELOAD="$top/stubs/bin/libptymodem.so" \
    LD_LIBRARY_PATH="$top/stubs/bin" mono "$runner" "$top/tests/bin/Release/net48/lorviVik.Tests.dll" | tee "$work/log" || rc=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$work/log" |
    awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed" }'
exit ${rc:-0}
