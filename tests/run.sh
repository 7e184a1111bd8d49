#!/usr/bin/env bash
# Builds the solution and runs every test (xunit console under Mono, in a virtual display).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build V264Player.sln -c Release -nologo -v q
export MONO_IOMAP=all
# No X input method: Mono's XIM setup crashes now and then under Xvfb.
export MONO_WINFORMS_XIM_STYLE=disabled
# The player keeps its settings and downloads under the user data folder: a fresh one per run.
export XDG_DATA_HOME="$(mktemp -d)"
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/V264Player.Tests/bin/Release/net48/V264Player.Tests.dll -parallel none -noappdomain
