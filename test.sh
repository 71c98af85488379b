#!/bin/bash
# Installs what a new machine lacks, builds the solution and runs the tests under mono.
set -e
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null || need="$need mono-devel"
command -v xvfb-run >/dev/null || need="$need xvfb"
command -v xauth >/dev/null || need="$need xauth"
command -v gcc >/dev/null || need="$need gcc"
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi
dotnet build DalmeVikConfigTool.sln -c Release -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
out=tests/DalmeVik.Config.Tests/bin/Release/net48
export MONO_IOMAP=all
export PROEASY_NPX="$PWD/stubs/ProEasy/sample.npx"
set +e
xvfb-run -a mono "$runner" "$out/DalmeVik.Config.Tests.dll" -noshadow -parallel none -xml "$out/results.xml"
rc=$?
set -e
if [ -f "$out/results.xml" ]; then
  passed=$(grep -o 'result="Pass"' "$out/results.xml" | wc -l)
  failed=$(grep -o 'result="Fail"' "$out/results.xml" | wc -l)
  echo "$passed passed, $failed failed"
fi
exit $rc
