#!/bin/bash
# Stops the stand-ins for an ESXi host and a vCenter server (govmomi's vSphere simulator) that
# start.sh started from WORKDIR (default /tmp/vcsim): the processes named in its pidfiles.
# Usage: stop.sh [WORKDIR]
set -uo pipefail

dir=${1:-/tmp/vcsim}
for name in esx vpx; do
    pidfile=$dir/$name.pid
    [ -s "$pidfile" ] || continue
    pid=$(cat "$pidfile")
    # Only our own simulator: the pid must still run the vcsim binary.
    if [ "$(cat "/proc/$pid/comm" 2>/dev/null)" = vcsim ]; then
        kill "$pid" 2>/dev/null
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
        kill -0 "$pid" 2>/dev/null && kill -9 "$pid" 2>/dev/null
        echo "stopped $name simulator (pid $pid)"
    fi
    rm -f "$pidfile"
done
exit 0
