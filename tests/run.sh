#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/AOGSN.Tests -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd tests/AOGSN.Tests/bin/Release/net48
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" AOGSN.Tests.dll
