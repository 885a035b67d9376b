#!/usr/bin/env bash
# Installs the Debian packages the project lacks, builds every part, and with "test" runs the tests.
#   ./build.sh        install and build
#   ./build.sh test   install, build and run the tests under mono and xvfb-run
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-complete xvfb xauth gcc"
if ! dpkg -s $packages >/dev/null 2>&1; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi

dotnet build All.sln -nologo -v quiet

if [ "${1:-}" = test ]; then
	nuget=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
	xvfb-run -a mono "$nuget/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow
fi
