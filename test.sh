#!/usr/bin/env bash
# Builds everything (the stand-ins, the program, the tests) and runs the tests under Xvfb.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
bash "$root/install.sh"
bash "$root/stubs/build.sh"
dotnet build -nologo -v q "$root/tests/BrandingTool.Tests.csproj"
export LD_LIBRARY_PATH="$root/stubs/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export CSP_ROOT="$root/stubs/tool/csp" MONO_IOMAP=all
runner="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472)/xunit.console.exe"
xvfb-run -a mono "$runner" "$root/tests/bin/Debug/net48/BrandingTool.Tests.dll" -noappdomain "$@"
