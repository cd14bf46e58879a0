#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Xvfb with the
# stand-ins' libraries (stubs/), and closes with a line "N passed, N failed".
set -e -o pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
make -s -C "$top/stubs"
dotnet build "$top/tests/lorviVik.Tests.csproj" -c Release -v q -nologo
runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
xvfb-run -a env LD_PRELOAD="$top/stubs/bin/libptymodem.so" LD_LIBRARY_PATH="$top/stubs/bin" \
    mono "$runner" "$top/tests/bin/Release/net48/lorviVik.Tests.dll" | tee /tmp/lorviVik-tests.log || rc=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/lorviVik-tests.log |
    awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed" }'
exit ${rc:-0}
