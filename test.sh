#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb; ends with "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/ntp/start.sh
dotnet build selveFen.sln -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
log=$(mktemp)
set +e
XDG_CONFIG_HOME=$(mktemp -d) SELVEFEN_NTP_SERVERS=127.0.0.1 xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/selveFen.Tests/bin/Release/net48/selveFen.Tests.dll -noshadow "$@" 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
set -e
totals=$(grep -E "Total: [0-9]+" "$log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$totals")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$totals")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$totals")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$totals")
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
exit "$status"
