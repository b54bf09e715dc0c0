# Stand-in UPS: the snmpd script that serves UPS-MIB values read from a small values file at
# every request, so a run switches the UPS to battery by editing that file.
#
# start.sh registers it with snmpd as `pass_persist .1.3.6.1.2.1.33 /bin/sh ups-mib.sh <values file>`:
# it then runs as one process reading get/getnext/set requests on stdin. (With a plain `pass`
# line snmpd would instead run it once per varbind as `ups-mib.sh <values file> -g|-n|-s OID`,
# which it also understands; but snmpd keeps the output of such a run for 30 s and answers a
# repeated GET of the same OID from that copy, so an edit could go unseen for that long.)
# The values file holds key=value lines (a missing key answers noSuchName):
#   upsIdentName=UPS1                  .1.3.6.1.2.1.33.1.1.5.0  string
#   upsSecondsOnBattery=0              .1.3.6.1.2.1.33.1.2.2.0  integer (0 = on mains)
#   upsEstimatedChargeRemaining=100    .1.3.6.1.2.1.33.1.2.4.0  integer (percent)
# Edit it by writing a new file and renaming it over the old one, so that no request reads it
# half written.

values_file=$1

# The served objects in OID order: OID:key in the values file:type for snmpd.
table='.1.3.6.1.2.1.33.1.1.5.0:upsIdentName:string
.1.3.6.1.2.1.33.1.2.2.0:upsSecondsOnBattery:integer
.1.3.6.1.2.1.33.1.2.4.0:upsEstimatedChargeRemaining:integer'

# value_of KEY: the value of KEY in the values file; fails when the key is absent.
value_of() {
    [ -r "$values_file" ] || return 1
    line=$(grep -m1 "^$1=" "$values_file") || return 1
    printf '%s\n' "${line#*=}" | tr -d '\r'
}

# answer OID KEY TYPE: the three lines snmpd expects, or nothing when the value is missing.
answer() {
    value=$(value_of "$2") || return 1
    if [ "$3" = integer ]; then
        case $value in ''|*[!0-9-]*) return 1 ;; esac
    fi
    printf '%s\n%s\n%s\n' "$1" "$3" "$value"
}

# oid_greater A B: true when OID A sorts after OID B.
oid_greater() {
    awk -v a="$1" -v b="$2" 'BEGIN {
        sub(/^\./, "", a); sub(/^\./, "", b)
        n = split(a, x, "."); m = split(b, y, ".")
        for (i = 1; i <= n && i <= m; i++) {
            if (x[i] + 0 > y[i] + 0) exit 0
            if (x[i] + 0 < y[i] + 0) exit 1
        }
        exit (n > m) ? 0 : 1
    }'
}

# lookup get|getnext OID: prints the answer; fails when there is none.
lookup() {
    requested=.${2#.}
    for entry in $table; do
        oid=${entry%%:*}; rest=${entry#*:}; key=${rest%%:*}; type=${rest#*:}
        if [ "$1" = get ]; then
            [ "$oid" = "$requested" ] || continue
            answer "$oid" "$key" "$type"
            return
        elif oid_greater "$oid" "$requested" && answer "$oid" "$key" "$type"; then
            return 0
        fi
    done
    return 1
}

# pass: one request per run.
case ${2:-} in
    -g) lookup get "$3"; exit 0 ;;
    -n) lookup getnext "$3"; exit 0 ;;
    -s) echo not-writable; exit 0 ;;
esac

# pass_persist: requests on stdin until snmpd closes it.
while read -r command; do
    case $command in
        PING) echo PONG ;;
        get|getnext)
            read -r oid
            lookup "$command" "$oid" || echo NONE
            ;;
        set)
            read -r oid
            read -r type_and_value
            echo not-writable
            ;;
    esac
done
exit 0
