#!/bin/bash
# Installs what is missing on this Debian machine, builds the suite and runs all the tests.
set -e
cd "$(dirname "$0")/.."
need=""
for p in mono-devel xvfb postgresql; do dpkg -s $p >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $need; fi
dotnet restore Suite.sln
dotnet build Suite.sln --no-restore
if [ -f stubs/db/start.sh ]; then bash stubs/db/start.sh; fi
export MONO_IOMAP=all
rm -rf TestResults
xvfb-run -a dotnet test Suite.sln --no-build --logger "trx;LogFileName=results.trx" --results-directory TestResults
