#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (inside Xvfb when there is no
# display) and prints a closing line "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -nologo -v q
export MONO_IOMAP=all
# The printer that the print tests use: a private CUPS server with a cups-pdf queue (CUPS_SERVER).
. stubs/hosts/printer.sh
# The runner starts from a fresh program folder, bin/testrun: the code finds its AccessDB templates
# and settings files under Application.StartupPath, the folder of the entry exe.
rm -rf bin/testrun && mkdir -p bin/testrun
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* bin/testrun/
cp bin/*.xml bin/testrun/
mkdir -p bin/testrun/ExcelTable
cp -r bin/DevImg bin/testrun/
# The program's own config, which the settings and language menus rewrite in place.
cp src/ObdaVik/WinForm/app.config bin/testrun/ObdaVik.EXE.config
# Fresh template databases: the program uses AccessDB/HisConfig.mdb in place, so tests that want
# the untouched templates copy them from bin/testrun/Templates.
mkdir -p bin/testrun/Templates
for f in AccessDB/*.sql; do sqlite3 -bail "bin/testrun/Templates/$(basename "$f" .sql).mdb" < "$f"; done
cp -r bin/testrun/Templates bin/testrun/AccessDB
RUNNER=bin/testrun/xunit.console.exe
# A home of the run's own: Mono's file dialogs remember their last folder in ~/.mono/mwf_config,
# and one that is gone opens them on a missing Desktop with a message box that no test answers.
export XAUTHORITY="${XAUTHORITY:-$HOME/.Xauthority}" HOME="$PWD/bin/testrun/home"
mkdir -p "$HOME"
# Without a display, an Xvfb of the run's own: it takes the first display number free of other
# servers (-displayfd, which prints it once the server listens) and needs no cookie, so neither a
# lock-file race nor a changed host name leaves the tests without a display.
# A server that names its display but does not answer there (seen on fresh machines) is stopped,
# with what it and xdpyinfo said, and another one started, up to three times.
xvfb=""
if [ -z "${DISPLAY:-}" ]; then
  for try in 1 2 3; do
    Xvfb -displayfd 1 -screen 0 1280x1024x24 -nolisten tcp > bin/testrun/display 2> bin/testrun/xvfb.log &
    xvfb=$!
    for i in $(seq 100); do grep -q . bin/testrun/display && break; sleep 0.1; done
    grep -q . bin/testrun/display && xdpyinfo -display ":$(cat bin/testrun/display)" > /dev/null 2> bin/testrun/xdpyinfo.log && break
    cat bin/testrun/xvfb.log bin/testrun/xdpyinfo.log 2> /dev/null || true
    kill "$xvfb" 2> /dev/null || true
    xvfb=""
  done
  [ -n "$xvfb" ] || { echo "0 passed, 1 failed"; exit 1; }
  export DISPLAY=":$(cat bin/testrun/display)"
fi
set +e
# A run that hangs ends after 40 minutes with what it printed.
timeout 2400 mono "$RUNNER" bin/tests/Tests.dll -parallel none 2>&1 | tee bin/testrun/xunit-out.txt
rc=${PIPESTATUS[0]}
[ -z "$xvfb" ] || kill "$xvfb"
# What the printer said, should a run fail.
[ "$rc" = 0 ] || tail -n 20 "$cups_dir/error_log"
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" bin/testrun/xunit-out.txt | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
exit $rc
