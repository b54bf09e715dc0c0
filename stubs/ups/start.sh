#!/bin/bash
# Stand-in UPS: starts Debian's snmpd serving UPS-MIB values from a file (see ups-mib.sh).
#
# Usage: start.sh [WORKDIR] [ADDRESS]
#   WORKDIR  folder for the conf, values file, pidfile and log (default /tmp/ups-standin)
#   ADDRESS  IPv4 address to listen on, port 161 (default 127.0.0.1; any 127.x.y.z works, so
#            several stand-in UPSes can run side by side, each with its own WORKDIR)
# Needs: apt-get install -y snmpd (run as root: port 161).
# Writes WORKDIR/values (upsIdentName=UPS1, upsSecondsOnBattery=0,
# upsEstimatedChargeRemaining=100) when it is missing; edit it to change what the UPS reports.
# If this stand-in already runs from WORKDIR it is restarted; a system snmpd holding the address
# is stopped. Returns once the agent answers an SNMP GET. Stop it with stop.sh WORKDIR.
set -euo pipefail

here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
dir=${1:-/tmp/ups-standin}
address=${2:-127.0.0.1}

case $dir in
    *[[:space:]]*) echo "start.sh: the working folder must not contain spaces: '$dir'" >&2; exit 2 ;;
esac
command -v snmpd >/dev/null 2>&1 || PATH=$PATH:/usr/sbin
command -v snmpd >/dev/null 2>&1 || { echo "start.sh: snmpd is missing (apt-get install -y snmpd)" >&2; exit 1; }

mkdir -p "$dir/persist"
dir=$(cd "$dir" && pwd)
pidfile=$dir/snmpd.pid

# A stand-in already running from this folder: stop it so the new one picks up this conf.
"$here/stop.sh" "$dir" >/dev/null

# Something else on ADDRESS:161 (the Debian package may start a system snmpd on 127.0.0.1).
holders() {
    ss -H -lunp 'sport = :161' 2>/dev/null |
        awk -v a="$address" '$4 == a":161" || $4 == "0.0.0.0:161" || $4 == "*:161" || $4 == "[::]:161"' |
        grep -o 'pid=[0-9]*' | cut -d= -f2 | sort -u || true
}
if [ -n "$(holders)" ]; then
    service snmpd stop >/dev/null 2>&1 || true
    for pid in $(holders); do
        if [ "$(cat "/proc/$pid/comm" 2>/dev/null)" = snmpd ]; then
            kill "$pid" 2>/dev/null || true
        fi
    done
    for _ in $(seq 50); do [ -z "$(holders)" ] && break; sleep 0.1; done
    if [ -n "$(holders)" ]; then
        echo "start.sh: UDP $address:161 is held by another program:" >&2
        ss -lunp 'sport = :161' >&2 || true
        exit 1
    fi
fi

# The script lives beside the conf, so the repository path may hold any characters. It runs as
# pass_persist, not pass: snmpd keeps a pass script's output for 30 s and would answer a repeated
# GET of the same OID from that copy, hiding edits of the values file (see ups-mib.sh).
cp "$here/ups-mib.sh" "$dir/ups-mib.sh"
if [ ! -f "$dir/values" ]; then
    printf 'upsIdentName=UPS1\nupsSecondsOnBattery=0\nupsEstimatedChargeRemaining=100\n' > "$dir/values.tmp"
    mv "$dir/values.tmp" "$dir/values"
fi
cat > "$dir/snmpd.conf" <<EOF
# Stand-in UPS: snmpd conf written by stubs/ups/start.sh; serves UPS-MIB values from $dir/values.
rocommunity public 127.0.0.1
pass_persist .1.3.6.1.2.1.33 /bin/sh $dir/ups-mib.sh $dir/values
EOF

SNMP_PERSISTENT_DIR=$dir/persist setsid snmpd -f -C -c "$dir/snmpd.conf" -Lo -m '' -I -smux \
    -p "$pidfile" "udp:$address:161" </dev/null >"$dir/snmpd.log" 2>&1 &
pid=$!

# Wait until it answers a GET of upsIdentName (community public), sent with bash's /dev/udp.
# The request goes through a file and cat, so that it leaves in one datagram (bash's printf
# flushes at every 0x0a byte).
request='\x30\x2b\x02\x01\x00\x04\x06public\xa0\x1e\x02\x04\x11\x22\x33\x44\x02\x01\x00\x02\x01\x00'
request+='\x30\x10\x30\x0e\x06\x0a\x2b\x06\x01\x02\x01\x21\x01\x01\x05\x00\x05\x00'
printf "$request" > "$dir/probe.bin"
for _ in $(seq 100); do
    if ! kill -0 "$pid" 2>/dev/null; then
        echo "start.sh: snmpd exited; its log ($dir/snmpd.log):" >&2
        cat "$dir/snmpd.log" >&2
        exit 1
    fi
    if (exec 3<>"/dev/udp/$address/161" && cat "$dir/probe.bin" >&3 && read -r -t 0.2 -N 1 -u 3 _) 2>/dev/null; then
        # snmpd writes its pidfile itself; write it here too in case that is still pending.
        [ -s "$pidfile" ] || echo "$pid" > "$pidfile"
        echo "stand-in UPS answering on udp:$address:161 (pid $pid, values $dir/values)"
        exit 0
    fi
    sleep 0.1
done
echo "start.sh: snmpd did not answer in time; its log ($dir/snmpd.log):" >&2
cat "$dir/snmpd.log" >&2
kill "$pid" 2>/dev/null || true
exit 1
