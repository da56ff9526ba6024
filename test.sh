#!/usr/bin/env bash
# Builds the solution (program, stand-in, tests) and runs the tests under Mono and Xvfb. The runner
# is copied beside the tests, where the program's language files are, and the settings go to a
# scratch folder.
set -eo pipefail
cd "$(dirname "$0")"
dotnet build SydaLin.sln -nologo -v q
out=tests/bin/Debug/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.* "$out"/
export MONO_IOMAP=all XDG_CONFIG_HOME=$(mktemp -d)
xvfb-run -a -s "-screen 0 1280x800x24" mono "$out"/xunit.console.exe "$out"/Tests.dll -parallel none -noappdomain "$@"
