#!/bin/sh
# Starts a build of IxsaNex in the current folder, where the program keeps IxsaNex.ini and
# language/DI_LANGUAGE.xml:   ixsanex.sh [main|uEye|FView]   (main when none is given)
# Mono names a process after the runtime binary that runs it, so the program runs through a copy
# of the Mono runtime named IxsaNex, the name that Main's single-instance check looks for. FView
# reads the .NET Framework setup key from Mono's registry: a copy of stubs/registry, unless
# MONO_REGISTRY_PATH already names one. Mono's file dialogs fall back to the desktop folder and
# refuse every typed path while it is missing: then the working folder stands in for it.
set -e
repo=$(cd "$(dirname "$0")" && pwd)
case "${1:-main}" in
  main) exe=$repo/IxsaNex/bin/Debug/net48/IxsaNex.exe ;;
  uEye) exe=$repo/IxsaNex/uEye/bin/Debug/net48/IxsaNex.exe ;;
  FView)
    exe=$repo/IxsaNex/FView/bin/Debug/net48/IxsaNex.exe
    export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-${TMPDIR:-/tmp}/ixsanex-registry}"
    [ -d "$MONO_REGISTRY_PATH/LocalMachine" ] || { mkdir -p "$MONO_REGISTRY_PATH"; cp -r "$repo/stubs/registry/." "$MONO_REGISTRY_PATH"; } ;;
  *) echo "usage: $0 [main|uEye|FView]" >&2; exit 2 ;;
esac
[ -d "${XDG_DESKTOP_DIR:-$HOME/Desktop}" ] || export XDG_DESKTOP_DIR="$PWD"
runtime=${TMPDIR:-/tmp}/ixsanex-runtime/IxsaNex
if [ ! -x "$runtime" ]; then
  mkdir -p "$(dirname "$runtime")"
  cp "$(readlink -f "$(command -v mono)")" "$runtime.$$"
  mv "$runtime.$$" "$runtime"
fi
MONO_IOMAP=all exec "$runtime" "$exe"
