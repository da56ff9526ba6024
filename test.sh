#!/usr/bin/env bash
# Builds the solution (program, stand-in, tests) and runs the tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build SydaLin.sln -nologo -v q
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x800x24" mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -parallel none "$@"
