#!/usr/bin/env bash
# Starts the stand-in bus server and IpCamGrid (build first: dotnet build IpCamGrid.sln). The
# sample configuration is put into the configuration folder when none is there.
set -eu
cd "$(dirname "$0")/.."
config="$HOME/BranovexGuiProjects/IpCam"
if [ ! -f "$config/cameralist.xml" ]; then
    mkdir -p "$config"
    cp IpCamGrid/cameralist.xml "$config/"
fi
# ApplicationData, where the licence check keeps its file, is $HOME/.config under Mono
mkdir -p "$HOME/.config"
mono stubs/BusServer/bin/Debug/net48/BusServer.exe gridpass < /dev/null &
server=$!
trap 'kill $server' EXIT
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
    mono IpCamGrid/bin/Debug/net48/IpCamGrid.exe
else
    xvfb-run -a mono IpCamGrid/bin/Debug/net48/IpCamGrid.exe
fi
