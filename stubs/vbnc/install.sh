#!/usr/bin/env bash
# Builds the vbnc stand-in and puts a `vbnc` command on the PATH (default /usr/local/bin; another directory as $1),
# where Mono's VBCodeProvider looks for the Visual Basic compiler when /usr/bin/vbnc is absent.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
bindir="${1:-/usr/local/bin}"

dotnet build "$here/vbnc.csproj" -c Release -o "$here/bin/install" -nologo -v q
mkdir -p "$bindir"
cat > "$bindir/vbnc" <<WRAPPER
#!/bin/sh
exec mono "$here/bin/install/vbnc.exe" "\$@"
WRAPPER
chmod +x "$bindir/vbnc"
