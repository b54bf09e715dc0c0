// Stand-in for an ESXi host and a vCenter server: govmomi's vSphere simulator (Debian's
// golang-github-vmware-govmomi-dev), serving the real vim25 SOAP API over HTTPS.
//
//	vcsim -model esx -addr 127.0.0.1:443 -user root -pass 'vmware1!' -cert server.pem -key server.key
//	vcsim -model vpx -addr 127.0.0.2:443 ...
//
// -model esx is simulator.ESX() (one standalone host "ha-host" with two VMs), -model vpx is
// simulator.VPX() (a datacenter, a standalone host and a cluster of three hosts, VMs on them).
// Login accepts only -user / -pass. The certificate must be made for the address (start.sh does).
// In the vpx model the first cluster host carries the esx model's hardware UUID, as if the ESXi
// stand-in were a member of the vCenter stand-in's cluster (SearchIndex.FindByUuid finds it).
// The VMs named *_VM0 report VMware Tools running, the others not running.
// Besides what the simulator implements, HostSystem.ShutdownHost_Task is answered (see
// shutdownHost): a task that sets the host's runtime.powerState to poweredOff, or ends in error
// InvalidState when force is false and the host is not in maintenance mode.
// Prints "ready URL" once it listens; SIGINT or SIGTERM stops it. -trace prints the SOAP traffic.
//
// Build (start.sh does): GO111MODULE=off GOPATH=/usr/share/gocode go build -o bin/vcsim .
package main

import (
	"bytes"
	"crypto/tls"
	"encoding/xml"
	"flag"
	"fmt"
	"io/ioutil"
	"log"
	"net/http"
	"net/http/httptest"
	"net/url"
	"os"
	"os/signal"
	"strings"
	"syscall"

	"github.com/vmware/govmomi/simulator"
	"github.com/vmware/govmomi/simulator/esx"
	"github.com/vmware/govmomi/vim25/types"
)

func main() {
	model := flag.String("model", "esx", "esx (an ESXi host) or vpx (a vCenter server)")
	addr := flag.String("addr", "127.0.0.1:443", "address:port to listen on")
	user := flag.String("user", "root", "the only user name Login accepts")
	pass := flag.String("pass", "vmware1!", "the only password Login accepts")
	cert := flag.String("cert", "server.pem", "PEM server certificate (chain) made for the address")
	key := flag.String("key", "server.key", "PEM private key of the certificate")
	trace := flag.Bool("trace", false, "print every SOAP request and response to stderr")
	flag.Parse()
	simulator.Trace = *trace

	var m *simulator.Model
	switch *model {
	case "esx":
		m = simulator.ESX()
	case "vpx":
		m = simulator.VPX()
	default:
		log.Fatalf("unknown -model %q (esx or vpx)", *model)
	}
	defer m.Remove()

	if err := m.Create(); err != nil {
		log.Fatal(err)
	}
	if *model == "vpx" {
		joinEsxToCluster()
	}
	startTools()

	pair, err := tls.LoadX509KeyPair(*cert, *key)
	if err != nil {
		log.Fatal(err)
	}
	m.Service.TLS = &tls.Config{Certificates: []tls.Certificate{pair}}
	m.Service.Listen = &url.URL{Host: *addr, User: url.UserPassword(*user, *pass)}

	s := m.Service.NewServer()
	// Set before "ready" is printed, so before start.sh lets any client in.
	s.Config.Handler = shutdownHost(s.Config.Handler)

	fmt.Printf("ready %s://%s%s (model %s, user %s)\n", s.URL.Scheme, s.URL.Host, s.URL.Path, *model, *user)

	sig := make(chan os.Signal, 1)
	signal.Notify(sig, syscall.SIGINT, syscall.SIGTERM)
	<-sig
	s.Close()
}

// joinEsxToCluster gives the first cluster host the esx model's hardware UUID.
func joinEsxToCluster() {
	for _, obj := range simulator.Map.All("ClusterComputeResource") {
		cluster := obj.(*simulator.ClusterComputeResource)
		if len(cluster.Host) == 0 {
			continue
		}
		host := simulator.Map.Get(cluster.Host[0]).(*simulator.HostSystem)
		uuid := esx.HostHardwareInfo.SystemInfo.Uuid
		host.Summary.Hardware.Uuid = uuid
		host.Hardware.SystemInfo.Uuid = uuid
		return
	}
}

// startTools makes the VMs named *_VM0 report VMware Tools running (the simulator's VMs report
// guestToolsNotRunning), so a shutdown meets both kinds: guest shutdown and suspend.
func startTools() {
	for _, obj := range simulator.Map.All("VirtualMachine") {
		vm := obj.(*simulator.VirtualMachine)
		if !strings.HasSuffix(vm.Name, "_VM0") || vm.Guest == nil {
			continue
		}
		vm.Guest.ToolsRunningStatus = string(types.VirtualMachineToolsRunningStatusGuestToolsRunning)
		vm.Guest.ToolsVersionStatus2 = string(types.VirtualMachineToolsVersionStatusGuestToolsCurrent)
		vm.Guest.ToolsStatus = types.VirtualMachineToolsStatusToolsOk
		if vm.Summary.Guest != nil {
			vm.Summary.Guest.ToolsRunningStatus = vm.Guest.ToolsRunningStatus
			vm.Summary.Guest.ToolsVersionStatus2 = vm.Guest.ToolsVersionStatus2
			vm.Summary.Guest.ToolsStatus = vm.Guest.ToolsStatus
		}
	}
}

// shutdownHost answers HostSystem.ShutdownHost_Task, which the simulator lacks, and passes
// every other request on. Like a real host it refuses (task error InvalidState) unless the
// host is in maintenance mode or force is true.
func shutdownHost(next http.Handler) http.Handler {
	return http.HandlerFunc(func(w http.ResponseWriter, r *http.Request) {
		if r.Method != http.MethodPost || !strings.HasPrefix(r.URL.Path, "/sdk") {
			next.ServeHTTP(w, r)
			return
		}
		body, err := ioutil.ReadAll(r.Body)
		_ = r.Body.Close()
		if err != nil {
			http.Error(w, err.Error(), http.StatusBadRequest)
			return
		}
		var env struct {
			Body struct {
				Req *struct {
					This  types.ManagedObjectReference `xml:"_this"`
					Force bool                         `xml:"force"`
				} `xml:"urn:vim25 ShutdownHost_Task"`
			}
		}
		if xml.Unmarshal(body, &env) != nil || env.Body.Req == nil {
			r.Body = ioutil.NopCloser(bytes.NewReader(body))
			next.ServeHTTP(w, r)
			return
		}

		// Let the simulator judge the session: CurrentTime needs a logged-in one.
		probe := httptest.NewRecorder()
		pr := r.Clone(r.Context())
		pr.Body = ioutil.NopCloser(strings.NewReader(`<?xml version="1.0" encoding="UTF-8"?>` +
			`<soapenv:Envelope xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/"><soapenv:Body>` +
			`<CurrentTime xmlns="urn:vim25"><_this type="ServiceInstance">ServiceInstance</_this></CurrentTime>` +
			`</soapenv:Body></soapenv:Envelope>`))
		pr.ContentLength = -1
		next.ServeHTTP(probe, pr)
		if probe.Code != http.StatusOK {
			for k, v := range probe.Header() {
				w.Header()[k] = v
			}
			w.WriteHeader(probe.Code)
			_, _ = w.Write(probe.Body.Bytes())
			return
		}

		req := env.Body.Req
		obj, ok := simulator.Map.Get(req.This).(*simulator.HostSystem)
		if !ok {
			fault(w, "managed object not found: "+req.This.String(),
				`<detail><ManagedObjectNotFoundFault xmlns="urn:vim25" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xsi:type="ManagedObjectNotFound">`+
					`<obj type="`+req.This.Type+`">`+req.This.Value+`</obj></ManagedObjectNotFoundFault></detail>`)
			return
		}
		task := simulator.CreateTask(obj, "shutdownHost", func(*simulator.Task) (types.AnyType, types.BaseMethodFault) {
			var refused bool
			simulator.Map.WithLock(obj, func() {
				refused = !req.Force && !obj.Runtime.InMaintenanceMode
			})
			if refused {
				return nil, &types.InvalidState{}
			}
			simulator.Map.WithLock(obj, func() {
				simulator.Map.Update(obj, []types.PropertyChange{
					{Name: "runtime.powerState", Val: types.HostSystemPowerStatePoweredOff},
				})
			})
			log.Printf("%s: ShutdownHost_Task(force=%v): host powered off", req.This, req.Force)
			return nil, nil
		})
		ref := task.Run()

		w.Header().Set("Content-Type", "text/xml; charset=utf-8")
		fmt.Fprintf(w, `<?xml version="1.0" encoding="UTF-8"?>`+
			`<soapenv:Envelope xmlns:soapenc="http://schemas.xmlsoap.org/soap/encoding/" xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">`+
			`<soapenv:Body><ShutdownHost_TaskResponse xmlns="urn:vim25"><returnval type="%s">%s</returnval></ShutdownHost_TaskResponse></soapenv:Body></soapenv:Envelope>`,
			ref.Type, ref.Value)
	})
}

func fault(w http.ResponseWriter, msg, detail string) {
	w.Header().Set("Content-Type", "text/xml; charset=utf-8")
	w.WriteHeader(http.StatusInternalServerError)
	var esc bytes.Buffer
	_ = xml.EscapeText(&esc, []byte(msg))
	fmt.Fprintf(w, `<?xml version="1.0" encoding="UTF-8"?>`+
		`<soapenv:Envelope xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/"><soapenv:Body><soapenv:Fault>`+
		`<faultcode>ServerFaultCode</faultcode><faultstring>%s</faultstring>%s</soapenv:Fault></soapenv:Body></soapenv:Envelope>`,
		esc.String(), detail)
}
