#!/usr/bin/env bash
# Builds the tests and runs them under Mono and Xvfb; ends with "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")"
dotnet build -c Release -v q -nologo
console=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/nunit.consolerunner/3.15.2/tools/nunit3-console.exe)
status=0
xvfb-run -a mono "$console" bin/Release/net48/LanroRen.Tests.dll --inprocess --noresult --noheader > test.log || status=$?
cat test.log
sed -n 's/.*Passed: \([0-9]*\), Failed: \([0-9]*\).*/\1 passed, \2 failed/p' test.log
exit $status
