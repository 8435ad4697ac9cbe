#!/usr/bin/env bash
# Stand-in for what a Windows machine provides to AlarmClock: backslash paths (MONO_IOMAP=all) and
# the user's key HKCU\SOFTWARE\Microsoft\Windows\CurrentVersion\Run, kept by Mono's registry in
# ~/.mono/registry. With no arguments it builds the exe when missing and runs it with mono; with
# arguments it runs them (the tests) under the same host setup.
set -e
here="$(cd "$(dirname "$0")/.." && pwd)"
export MONO_IOMAP=all
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
if [ $# -gt 0 ]; then
  exec "$@"
fi
exe="$here/src/bin/Debug/net48/AlarmClock.exe"
[ -f "$exe" ] || dotnet build "$here/src/AlarmClock.csproj"
exec mono "$exe"
