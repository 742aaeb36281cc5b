#!/usr/bin/env bash
# Builds PresenceLock and its stand-ins, starts the device stand-in at the DevicePath setting and
# the program on the X display in DISPLAY. Stopping the program stops the device stand-in.
set -e
cd "$(dirname "$0")"
make -s -C stubs
dotnet build src/PresenceLock.csproj -nologo -v q
exe=src/bin/Debug/net48/PresenceLock.exe
device_path=$(sed -n 's/.*key="DevicePath" value="\([^"]*\)".*/\1/p' "$exe.config")
stubs/bin/presencelock-device "$device_path" &
trap "kill $!" EXIT
LD_LIBRARY_PATH="$PWD/stubs/bin" mono "$exe"
