/*
 * Holds an address, username and password for a remote endpoint, and raises a non-serialized event
 * whenever any of the three actually changes. Url is derived from the address, and Password holds
 * encrypted text that DecryptedPassword converts in both directions. CheckDuplicateIp resolves
 * names through DNS and compares addresses, so two entries spelled differently but resolving to
 * one IP still count as duplicates.
 */
using EmergencyShutdown.Shared.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Management.Automation;
using System.Net;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class CredentialsWithUrl : BaseModel {

        private string _internetProtocolAddress;
        private string _username;
        private string _password;

        /// <summary>
        /// The field attribute keeps subscribers out of binary serialization of this object.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> CredentialsWithUrlAttributeChangedEvent;

        public string InternetProtocolAddress {
            get { return _internetProtocolAddress; }
            set {
                if (_internetProtocolAddress == value) {
                    return;
                }
                _internetProtocolAddress = value;
                OnCredentialsWithUrlAttributeChanged ();
            }
        }

        [NotMapped]
        public string Url => "https://" + InternetProtocolAddress + "/sdk";

        public string Username {
            get { return _username; } set {
                if (_username == value) {
                    return;
                }
                _username = value;
                OnCredentialsWithUrlAttributeChanged ();
            }
        }

        public string Password {
            get { return _password; } set {
                if (_password == value) {
                    return;
                }
                _password = value;
                OnCredentialsWithUrlAttributeChanged ();
            }
        }

        [NotMapped]
        public string DecryptedPassword { get { return Encryption.Decrypt (Password); } set { Password = Encryption.Encrypt (value); } }

        private void OnCredentialsWithUrlAttributeChanged() {
            CredentialsWithUrlAttributeChangedEvent?.Invoke (this, new EventArgs ());
        }

        /// <summary>
        /// Checks if a <see cref="CredentialsWithUrl"/> already exist which has the same IP as the supplied POCO.
        /// </summary>
        /// <param name="newCredentialsWithUrl">The POCO to check for.</param>
        /// <param name="registeredCredentialsWithUrls">The POCOs supposed to get checked against.</param>
        /// <param name="errMsg">The error message to be filled in case there are IP conflicts.</param>
        public static bool CheckDuplicateIp (CredentialsWithUrl newCredentialsWithUrl, List<CredentialsWithUrl> registeredCredentialsWithUrls, ref string errMsg) {

            IEnumerable<IPAddress> configuredIps = null;
            IPAddress[] ips = null;
            try {
                ips = Dns.GetHostAddresses (newCredentialsWithUrl.InternetProtocolAddress);
                // ToList forces every DNS lookup to run inside the try, so a failed lookup is
                // caught here and not later in the comparison below.
                configuredIps = (from h in registeredCredentialsWithUrls from ip in Dns.GetHostAddresses (h.InternetProtocolAddress) select ip).ToList ();
            }
            catch (Exception e) {
                // Any resolution failure also returns false, with the exception message as errMsg,
                // the same result as a real conflict.
                errMsg = e.Message;
                return false;
            }
            // A conflict is any resolved address of the new entry that equals any resolved address
            // of the registered ones.
            if (ips.Any (newIp => configuredIps.Any (ip => ip.Equals (newIp)))) {
                errMsg = $"There is already a {newCredentialsWithUrl.GetType ().Name} configured for the IP address '{newCredentialsWithUrl.InternetProtocolAddress}'.";
                return false;
            }
            return true;

        }
    }
}
