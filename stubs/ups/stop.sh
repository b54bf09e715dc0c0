#!/bin/bash
# Stand-in UPS: stops the snmpd (serving UPS-MIB values from a file) that start.sh started.
#
# Usage: stop.sh [WORKDIR]   (default /tmp/ups-standin). Uses WORKDIR/snmpd.pid; a stopped agent
# no longer answers, and start.sh WORKDIR brings it back with the same values file.
set -uo pipefail

dir=${1:-/tmp/ups-standin}
pidfile=$dir/snmpd.pid

[ -s "$pidfile" ] || exit 0
pid=$(cat "$pidfile")
# Only end the process if it is still the snmpd this pidfile names.
if [ "$(cat "/proc/$pid/comm" 2>/dev/null)" = snmpd ]; then
    # Gone, or a zombie waiting for its parent (init may reap it only a second or two later).
    alive() { [ -r "/proc/$pid/stat" ] && [ "$(cut -d' ' -f3 "/proc/$pid/stat" 2>/dev/null)" != Z ]; }
    kill "$pid" 2>/dev/null
    for _ in $(seq 50); do
        alive || break
        sleep 0.1
    done
    alive && kill -9 "$pid" 2>/dev/null
    echo "stand-in UPS stopped (pid $pid)"
fi
rm -f "$pidfile"
exit 0
