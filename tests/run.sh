#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono in a virtual
# display with the modem-line library preloaded and the font stand-in (stubs/fonts.conf). The last
# line counts them: "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
export FONTCONFIG_FILE=$PWD/stubs/fonts.conf
dotnet build Torque_Meter_Tool.slnx -nologo -v q || exit 1
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/modem_lines.so stubs/modem_lines.c -ldl || exit 1
out=tests/bin/Debug/net48
log=$(mktemp)
LD_PRELOAD=$PWD/stubs/bin/modem_lines.so xvfb-run -a mono $out/xunit.console.exe $out/Torque_Meter_Tool.Tests.dll -noshadow 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
read -r total errors failed skipped <<< "$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log")"
rm -f "$log"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed"
exit "$rc"
