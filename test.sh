#!/usr/bin/env bash
# Installs what a clean machine lacks, builds the solution and runs all tests.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
[ -x /usr/sbin/snmpd ] || need+=(snmpd)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi
export MONO_IOMAP=all
bash stubs/vcsim/start.sh
bash stubs/ups/start.sh
trap 'bash stubs/vcsim/stop.sh; bash stubs/ups/stop.sh' EXIT
[ -x .tools/pwsh ] || dotnet tool install --tool-path .tools PowerShell --version 7.6.10
export PWSH="$PWD/.tools/pwsh"
dotnet build EmergencyShutdown.sln
dotnet test EmergencyShutdown.sln --no-build
