#!/bin/bash
# Builds everything and runs the tests under Mono with a virtual display.
# Prints the xunit summary and one line "N passed, N failed"; exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Alrinex.Tests/Alrinex.Tests.csproj -c Release -nologo -v q || exit 1
NUGET=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
RUNNER="$NUGET/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
OUT=$(mktemp)
# MONO_DEBUG=no-gdb-backtrace skips Mono's crash reporter (its "Telemetry Dumper" and mono_crash files), which can hang after an abort at exit.
MONO_DEBUG=no-gdb-backtrace MONO_IOMAP=all FONTCONFIG_FILE=$PWD/scripts/fonts.conf xvfb-run -a -s "-screen 0 1280x1024x24" \
    mono "$RUNNER" tests/Alrinex.Tests/bin/Release/Alrinex.Tests.dll -noshadow -parallel none -verbose 2>&1 | grep -v "\[STARTING\]" | tee "$OUT"
SUMMARY=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$OUT" | tail -1)
if [ -z "$SUMMARY" ] && grep -q "Finished: *Alrinex.Tests" "$OUT"; then
    # Mono sometimes aborts in native code at exit, after the last test and before the runner's summary:
    # count the per-test results instead.
    FIN=$(grep -c "\[FINISHED\]" "$OUT"); FL=$(grep -c "\[FAIL\]" "$OUT"); SK=$(grep -c "\[SKIP\]" "$OUT")
    SUMMARY="Total: $((FIN + SK)), Errors: 0, Failed: $FL, Skipped: $SK"
fi
rm -f "$OUT"
if [ -z "$SUMMARY" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
TOTAL=$(echo "$SUMMARY" | sed -E 's/.*Total: ([0-9]+).*/\1/')
ERRORS=$(echo "$SUMMARY" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
FAILED=$(echo "$SUMMARY" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
SKIPPED=$(echo "$SUMMARY" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
PASSED=$((TOTAL - FAILED - SKIPPED))
if [ "$SKIPPED" -gt 0 ]; then
    echo "$PASSED passed, $((FAILED + ERRORS)) failed, $SKIPPED skipped"
else
    echo "$PASSED passed, $((FAILED + ERRORS)) failed"
fi
[ "$FAILED" -eq 0 ] && [ "$ERRORS" -eq 0 ] && [ "$TOTAL" -gt 0 ]
