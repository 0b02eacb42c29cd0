#!/usr/bin/env bash
# Installs what is missing, starts the database stand-in, a display and the PDF printer,
# builds, runs every test under Mono, and stops what it started.
set -e
source "$(dirname "$0")/services.sh"
install_and_build
start_services
trap stop_services EXIT
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	"$root/tests/DocumentScan.Tests/bin/Debug/DocumentScan.Tests.dll" -parallel none -noappdomain -nologo \
	| tee "$run/tests.log"
rc=${PIPESTATUS[0]}
count() { grep -E 'Total: [0-9]+' "$run/tests.log" | tail -1 | sed -E "s/.*$1: ([0-9]+).*/\1/"; }
total=$(count Total); failed=$(( $(count Failed) + $(count Errors) ))
echo "$(( total - failed - $(count Skipped) )) passed, $failed failed"
exit $rc
