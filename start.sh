#!/usr/bin/env bash
# Starts the program: builds it if needed, starts the drive stand-in on this machine at the port of the program's
# settings (Omron.Drives.Framework/App.config, DrivePort), then runs the program under Mono.
# DRIVE_MODEL names the catalog drive the stand-in answers as (R88D-KN01H-ECT by default); its USB port (for the
# drive's USB connections) is on this machine at DRIVE_USB_PORT (the next port by default).
set -euo pipefail
cd "$(dirname "$0")"
command -v vbnc >/dev/null || bash stubs/vbnc/install.sh
dotnet build Omron.Drives.Framework/Omron.Drives.Framework.csproj -nologo -v q
dotnet build stubs/DriveStandIn/DriveStandIn.csproj -nologo -v q
out=Omron.Drives.Framework/bin/Debug/net48
port=$(sed -n 's/.*key="DrivePort" value="\([0-9]*\)".*/\1/p' "$out/Omron.Drives.Framework.exe.config")
export DRIVE_USB_PORT=${DRIVE_USB_PORT:-$((port + 1))}
mono stubs/DriveStandIn/bin/Debug/net48/DriveStandIn.exe "$out/Catalog.db" "${DRIVE_MODEL:-R88D-KN01H-ECT}" "$port" &
standin=$!
trap 'kill $standin' EXIT
MONO_IOMAP=all mono "$out/Omron.Drives.Framework.exe"
