#!/usr/bin/env bash
# The one command that installs, builds and tests: ./test.sh
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh
dotnet build HisBackEnd.sln -v:q -clp:ErrorsOnly -nologo
MONO_IOMAP=all mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -parallel none
