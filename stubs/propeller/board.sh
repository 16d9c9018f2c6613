#!/bin/sh
# Wiring for the board stand-in (see Board.cs and ptyshim.c beside this script).
#   board.sh IMAGE     starts socat (a pty pair: the cable) and the board stand-in loaded with
#                      IMAGE, both in the background; prints the host side of the cable once
#                      the board listens on the other side. "pkill -f" on that path ends both.
#   board.sh run CMD   runs CMD with the serial-line shim preloaded.
set -e
bin=$(cd "$(dirname "$0")" && pwd)/bin/Debug/net48
if [ "$1" = run ]; then
    shift
    LD_PRELOAD=$bin/libptyshim.so exec "$@"
fi

image=$(realpath "$1")
cable=$(mktemp -d /tmp/propeller.XXXXXX)
socat pty,raw,echo=0,link="$cable/host" pty,raw,echo=0,link="$cable/board" >/dev/null 2>&1 &
for i in $(seq 100); do
    [ -e "$cable/host" ] && [ -e "$cable/board" ] && break
    sleep 0.1
done
LD_PRELOAD=$bin/libptyshim.so mono "$bin/PropellerStandIn.exe" "$cable/board" "$image" >"$cable/log" 2>&1 &
for i in $(seq 100); do
    grep -q ready "$cable/log" 2>/dev/null && break
    sleep 0.1
done
grep -q ready "$cable/log" || { cat "$cable/log" >&2; exit 1; }
echo "$cable/host"
