#!/usr/bin/env bash
# Builds the whole solution and runs the tests under Mono; ends with "N passed, N failed".
# Needs: the .NET SDK, mono-devel, libgdiplus, and (for the window tests) an X display such as Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ] && command -v Xvfb >/dev/null; then
  Xvfb :98 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:98
fi
dotnet build Beldavia.sln -nologo -v q -clp:ErrorsOnly
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
results=$(mktemp -d)/results.xml
set +e
mono "$runner" tests/bin/Debug/net48/Beldavia.Tests.dll -nologo -noshadow -xml "$results"
code=$?
set -e
total=$(grep -o 'total="[0-9]*"' "$results" | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$results" | head -1 | grep -o '[0-9]*')
errors=$(grep -o 'errors="[0-9]*"' "$results" | head -1 | grep -o '[0-9]*')
skipped=$(grep -o 'skipped="[0-9]*"' "$results" | head -1 | grep -o '[0-9]*')
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $code
