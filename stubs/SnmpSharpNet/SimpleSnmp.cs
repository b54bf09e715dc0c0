// Stand-in for the SnmpSharpNet library: SimpleSnmp, a real SNMPv1 GET over UDP (port 161 by
// default), returning the values in the order asked, or null on timeout, error-status or any
// other failure.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace SnmpSharpNet
{
    public class SimpleSnmp
    {
        /// <summary>UDP port of the agent.</summary>
        private const int PeerPort = 161;

        /// <summary>Wait for a response per try, in milliseconds.</summary>
        private const int Timeout = 2000;

        /// <summary>Tries after the first one when no response came.</summary>
        private const int Retry = 1;

        private static readonly Random RequestIds = new Random();
        private readonly IPAddress _address;
        private readonly string _community;

        public SimpleSnmp(string peer, string community)
        {
            _community = community;
            _address = Resolve(peer);
        }

        /// <summary>True when the peer resolved to an address and a community is set.</summary>
        public bool Valid => _address != null && !string.IsNullOrEmpty(_community);

        private static IPAddress Resolve(string peer)
        {
            if (string.IsNullOrWhiteSpace(peer))
                return null;
            if (IPAddress.TryParse(peer.Trim(), out IPAddress address))
                return address;
            try
            {
                return Dns.GetHostAddresses(peer.Trim()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>SNMP GET of <paramref name="oids"/>; null on timeout, an error-status in the response, or bad input.</summary>
        public Dictionary<Oid, AsnType> Get(SnmpVersion version, string[] oids)
        {
            // A version other than Ver1 gives null in this stub, unlike SnmpSharpNet's SimpleSnmp,
            // whose Get also sends SNMPv2c requests when asked for Ver2; here a caller passing
            // Ver2 gets no values and no request goes out.
            if (!Valid || version != SnmpVersion.Ver1 || oids == null || oids.Length == 0)
                return null;
            Oid[] requested;
            try
            {
                requested = oids.Select(o => new Oid(o)).ToArray();
            }
            catch (ArgumentException)
            {
                return null;
            }

            int requestId;
            lock (RequestIds)
                requestId = RequestIds.Next(0x01000000, int.MaxValue);
            byte[] request = Ber.EncodeGetRequest(_community, requestId, requested);

            try
            {
                using (var socket = new Socket(_address.AddressFamily, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.Connect(new IPEndPoint(_address, PeerPort));
                    var buffer = new byte[65536];
                    for (int attempt = 0; attempt <= Retry; attempt++)
                    {
                        socket.Send(request);
                        DateTime deadline = DateTime.UtcNow.AddMilliseconds(Timeout);
                        while (true)
                        {
                            int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                            if (left <= 0 || !socket.Poll(left * 1000, SelectMode.SelectRead))
                                break;
                            int received = socket.Receive(buffer);
                            var packet = new byte[received];
                            Array.Copy(buffer, packet, received);
                            if (TryParseResponse(packet, requestId, requested.Length, out Dictionary<Oid, AsnType> result, out bool isOurs))
                                return result;
                            if (isOurs)
                                return null; // our answer, but with an error-status or unusable
                        }
                    }
                }
            }
            catch (SocketException)
            {
                // Port unreachable (no agent), network down, ...
            }
            return null;
        }

        private static bool TryParseResponse(byte[] packet, int requestId, int expected, out Dictionary<Oid, AsnType> result, out bool isOurs)
        {
            result = null;
            isOurs = false;
            try
            {
                int pos = 0;
                byte[] message = Ber.Expect(packet, ref pos, Ber.Sequence);
                pos = 0;
                Ber.Expect(message, ref pos, Ber.Integer);                 // version
                Ber.Expect(message, ref pos, Ber.OctetStringTag);          // community
                byte[] pdu = Ber.Expect(message, ref pos, Ber.GetResponse);

                pos = 0;
                if (Ber.DecodeSigned(Ber.Expect(pdu, ref pos, Ber.Integer)) != requestId)
                    return false;
                isOurs = true;
                long errorStatus = Ber.DecodeSigned(Ber.Expect(pdu, ref pos, Ber.Integer));
                Ber.Expect(pdu, ref pos, Ber.Integer);                     // error-index
                if (errorStatus != 0)
                    return false;

                byte[] varbinds = Ber.Expect(pdu, ref pos, Ber.Sequence);
                var values = new Dictionary<Oid, AsnType>();
                int count = 0;
                pos = 0;
                while (pos < varbinds.Length)
                {
                    byte[] varbind = Ber.Expect(varbinds, ref pos, Ber.Sequence);
                    int vpos = 0;
                    Oid oid = Ber.DecodeOid(Ber.Expect(varbind, ref vpos, Ber.ObjectIdentifier));
                    byte[] content = Ber.Read(varbind, ref vpos, out byte tag);
                    values[oid] = Ber.DecodeValue(tag, content);
                    count++;
                }
                if (count != expected)
                    return false;
                result = values;
                return true;
            }
            catch (SnmpException)
            {
                return false;
            }
        }
    }
}
