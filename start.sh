#!/bin/bash
# Builds the tool if needed and starts it under mono (inside xvfb-run when there is no display).
set -e
cd "$(dirname "$0")"
exe=DalmeVik.Config.Tool/bin/Release/net48/DalmeVikConfigTool.exe
if [ ! -f "$exe" ]; then
  dotnet build DalmeVikConfigTool.sln -c Release -nologo -v q
fi
export MONO_IOMAP=all
export PROEASY_NPX="${PROEASY_NPX:-$PWD/stubs/ProEasy/sample.npx}"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a mono "$exe" "$@"
fi
exec mono "$exe" "$@"
