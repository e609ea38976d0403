#!/usr/bin/env bash
# Builds and starts Torque meter tool in this folder, where it finds its COM<n> ports, with the
# modem-line library preloaded (stubs/modem_lines.c). "bash start.sh meter" starts the torque
# meter stand-in on COM3 as well, in the foreground: type torque values to send them.
# The Windows fonts that the window names are stood in for by stubs/fonts.conf.
set -eu
cd "$(dirname "$0")"
export FONTCONFIG_FILE=$PWD/stubs/fonts.conf
dotnet build Torque_Meter_Tool.slnx -nologo -v q
mkdir -p stubs/bin
gcc -shared -fPIC -o stubs/bin/modem_lines.so stubs/modem_lines.c -ldl
tool="mono src/bin/Debug/net48/Torque_Meter_Tool.exe"
if [ -z "${DISPLAY:-}" ]; then
    tool="xvfb-run -a $tool"
fi
if [ "${1:-}" = "meter" ]; then
    LD_PRELOAD=$PWD/stubs/bin/modem_lines.so $tool &
    exec mono stubs/Torque_Meter/bin/Debug/net48/Torque_Meter.exe COM3
fi
LD_PRELOAD=$PWD/stubs/bin/modem_lines.so exec $tool
