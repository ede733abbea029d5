#!/usr/bin/env bash
# Builds and starts selveFen under Mono: the stand-in NTP server first, then the program
# (on $DISPLAY when there is one, else on a virtual X display).
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/ntp/start.sh
dotnet build 004_selveFen/src/selveFen.csproj -c Release -nologo -v q
export SELVEFEN_NTP_SERVERS=${SELVEFEN_NTP_SERVERS:-127.0.0.1}
exe=004_selveFen/src/bin/Release/net48/selveFen.exe
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; else exec xvfb-run -a -s "-screen 0 1600x1000x24" mono "$exe"; fi
