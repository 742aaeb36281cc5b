#!/usr/bin/env bash
# Builds PresenceLock and its stand-ins, and starts the program on the X display in DISPLAY. The
# device stand-in is started at the DevicePath setting unless it already runs there; like a
# plugged-in sensor it stays, with its settings, after the program closes (pkill presencelock-device).
set -e
cd "$(dirname "$0")"
make -s -C stubs
dotnet build src/PresenceLock.csproj -nologo -v q
exe=src/bin/Debug/net48/PresenceLock.exe
device_path=$(sed -n 's/.*key="DevicePath" value="\([^"]*\)".*/\1/p' "$exe.config")
if ! pgrep -f "presencelock-device $device_path" >/dev/null; then
    stubs/bin/presencelock-device "$device_path" &
    while [ ! -e "$device_path" ]; do sleep 0.1; done
fi
LD_LIBRARY_PATH="$PWD/stubs/bin" mono "$exe"
