#!/usr/bin/env bash
# Builds every project of IpCamGrid.sln and runs the tests under Mono inside Xvfb, with a HOME
# of their own (a temporary folder), so no file of the user's is read or written.
set -eu
cd "$(dirname "$0")/.."
dotnet build IpCamGrid.sln
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')"
testhome="$(mktemp -d)"
# ApplicationData, which Windows always has, is $HOME/.config under Mono
mkdir -p "$testhome/.config"
HOME="$testhome" MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll "$@"
