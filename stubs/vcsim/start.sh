#!/bin/bash
# Stand-in for an ESXi host and a vCenter server: govmomi's vSphere simulator (main.go here),
# answering the real vim25 SOAP API over HTTPS:
#   ESXi host      https://127.0.0.1/sdk   (simulator.ESX(): host "ha-host", 2 VMs)
#   vCenter server https://127.0.0.2/sdk   (simulator.VPX(): datacenter DC0, cluster DC0_C0, hosts, VMs)
#   user root, password vmware1!  (both; Login refuses anything else)
#   The VMs named *_VM0 report VMware Tools running; the vCenter's first cluster host has the ESXi
#   stand-in's hardware UUID; HostSystem.ShutdownHost_Task is answered too (see main.go).
#
# Usage: start.sh [WORKDIR]      (default /tmp/vcsim)   Stop: stop.sh [WORKDIR]
#        VCSIM_TRACE=1 start.sh   also writes every SOAP request and response to WORKDIR/esx.log, vpx.log
# What it does, each step only when needed:
#   - installs Debian's golang-go and golang-github-vmware-govmomi-dev (apt-get, as root);
#   - builds bin/vcsim beside this script (GO111MODULE=off GOPATH=/usr/share/gocode go build);
#   - makes WORKDIR/ca.pem (a CA) and WORKDIR/server.pem + server.key, a server certificate whose
#     SAN is IP:127.0.0.1, DNS:127.0.0.1, IP:127.0.0.2, DNS:127.0.0.2 (Mono checks the name
#     against the DNS entries too), and installs the CA with update-ca-certificates, whose Debian
#     hook also puts it in Mono's certificate store;
#   - (re)starts both simulators in the background (logs and pidfiles in WORKDIR) and returns
#     once both answer RetrieveServiceContent over HTTPS with that CA.
set -euo pipefail

here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
dir=${1:-/tmp/vcsim}
user=root
pass='vmware1!'
esx_addr=127.0.0.1:443
vpx_addr=127.0.0.2:443

mkdir -p "$dir"
dir=$(cd "$dir" && pwd)

# 1. Debian packages.
if ! command -v go >/dev/null 2>&1 || [ ! -d /usr/share/gocode/src/github.com/vmware/govmomi/simulator ]; then
    echo "start.sh: installing golang-go and golang-github-vmware-govmomi-dev" >&2
    export DEBIAN_FRONTEND=noninteractive
    apt-get update -qq >/dev/null
    apt-get install -y -qq golang-go golang-github-vmware-govmomi-dev >/dev/null
fi

# 2. The binary (rebuilt when main.go is newer).
bin=$here/bin/vcsim
if [ ! -x "$bin" ] || [ "$here/main.go" -nt "$bin" ]; then
    echo "start.sh: building $bin" >&2
    mkdir -p "$here/bin"
    # go needs a build cache folder; without HOME (CI, services) put it in WORKDIR.
    if [ -z "${HOME:-}" ] && [ -z "${GOCACHE:-}" ]; then export GOCACHE=$dir/go-cache; fi
    (cd "$here" && GO111MODULE=off GOPATH=/usr/share/gocode GOFLAGS= go build -o "$bin.tmp" .)
    mv "$bin.tmp" "$bin"
fi

# 3. CA and server certificate, made once; the CA installed system-wide (and so for Mono).
if [ ! -s "$dir/server.pem" ] || [ ! -s "$dir/server.key" ] || [ ! -s "$dir/ca.pem" ]; then
    echo "start.sh: making a CA and a server certificate in $dir" >&2
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -sha256 \
        -subj "/CN=vcsim stand-in CA" -keyout "$dir/ca.key" -out "$dir/ca.pem" \
        -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -sha256 -subj "/CN=127.0.0.1" \
        -keyout "$dir/server.key" -out "$dir/server.csr" 2>/dev/null
    printf '%s\n' "basicConstraints=CA:FALSE" "keyUsage=critical,digitalSignature,keyEncipherment" \
        "extendedKeyUsage=serverAuth" "subjectAltName=IP:127.0.0.1,DNS:127.0.0.1,IP:127.0.0.2,DNS:127.0.0.2" \
        > "$dir/server.ext"
    openssl x509 -req -in "$dir/server.csr" -CA "$dir/ca.pem" -CAkey "$dir/ca.key" -CAcreateserial \
        -days 3650 -sha256 -extfile "$dir/server.ext" -out "$dir/server.pem" 2>/dev/null
    rm -f "$dir/server.csr"
fi
# One file per WORKDIR, so stand-ins started from other folders stay trusted too.
installed=/usr/local/share/ca-certificates/vcsim-standin-ca-$(printf '%s' "$dir" | md5sum | cut -c1-8).crt
if ! cmp -s "$dir/ca.pem" "$installed"; then
    echo "start.sh: installing the CA with update-ca-certificates" >&2
    cp "$dir/ca.pem" "$installed"
    update-ca-certificates >/dev/null 2>&1 || update-ca-certificates
fi

# 4. Both simulators, restarted.
"$here/stop.sh" "$dir" >/dev/null
launch() { # name model addr
    setsid "$bin" -model "$2" -addr "$3" -user "$user" -pass "$pass" ${VCSIM_TRACE:+-trace} \
        -cert "$dir/server.pem" -key "$dir/server.key" </dev/null >"$dir/$1.log" 2>&1 &
    echo $! > "$dir/$1.pid"
}
launch esx esx "$esx_addr"
launch vpx vpx "$vpx_addr"

request='<?xml version="1.0" encoding="UTF-8"?><soapenv:Envelope xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/"><soapenv:Body><RetrieveServiceContent xmlns="urn:vim25"><_this type="ServiceInstance">ServiceInstance</_this></RetrieveServiceContent></soapenv:Body></soapenv:Envelope>'
answers() { # addr
    curl -sf --max-time 2 --cacert "$dir/ca.pem" -H 'Content-Type: text/xml' -H 'SOAPAction: "urn:vim25/6.0"' \
        --data "$request" "https://${1%:443}/sdk" 2>/dev/null | grep -q '<rootFolder'
}
for name in esx vpx; do
    addr=$esx_addr; [ $name = vpx ] && addr=$vpx_addr
    for i in $(seq 300); do
        if ! kill -0 "$(cat "$dir/$name.pid")" 2>/dev/null; then
            echo "start.sh: the $name simulator exited; its log ($dir/$name.log):" >&2
            cat "$dir/$name.log" >&2
            exit 1
        fi
        answers "$addr" && break
        if [ "$i" = 300 ]; then
            echo "start.sh: the $name simulator on $addr does not answer; its log ($dir/$name.log):" >&2
            cat "$dir/$name.log" >&2
            exit 1
        fi
        sleep 0.1
    done
done
echo "vcsim stand-ins up: ESXi https://${esx_addr%:443}/sdk, vCenter https://${vpx_addr%:443}/sdk, user $user, password $pass (stop: $here/stop.sh $dir)"
