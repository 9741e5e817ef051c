#!/bin/bash
# Starts Alrinex under Mono (builds it first when needed), with the CUPS printers of
# stubs/printers. Uses $DISPLAY, or a virtual display (Xvfb) when there is none.
# Arguments are passed to the program (e.g. the command-line print: -i layout.tp5 -d table.csv ...).
cd "$(dirname "$0")/.."
bash stubs/printers/setup-cups.sh >/dev/null 2>&1
EXE=Alrinex/bin/Release/Alrinex.exe
[ -f "$EXE" ] || dotnet build Alrinex/Alrinex.csproj -c Release -nologo -v q || exit 1
export MONO_IOMAP=all
export FONTCONFIG_FILE=$PWD/scripts/fonts.conf
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$EXE" "$@"
fi
exec mono "$EXE" "$@"
