#!/usr/bin/env bash
# Builds the solution and runs all the tests under Mono inside Xvfb (xunit console runner from NuGet).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build CAWSAnyWhere.sln
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/CAWSAnyWhere.Tests/bin/Debug/net48/CAWSAnyWhere.Tests.dll
