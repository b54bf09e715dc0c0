using EmergencyShutdown.Shared.Database;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Mail;
using System.Reflection;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class License {

        public string CompanyName { get; set; }

        public int CpuSockets { get; set; }

        /// <summary>
        /// The date this <see cref="License"/> has been <b>created</b>.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// The date this <see cref="License"/> <b>expires</b> on.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// The date this <see cref="License"/> has <b>software support</b> until.
        /// </summary>
        public DateTime SupportExpirationDate { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Mail { get; set; }

        /// <summary>
        /// The <b>domain</b> of the <see cref="Mail"/> address this <see cref="License"/> has been issued for, prefixed with '@'.
        /// </summary>
        public string MailDomain {
            get {
                if (string.IsNullOrEmpty (Mail)) {
                    return string.Empty;
                }
                return "@" + new MailAddress (Mail).Host;
            }
        }

        /// <summary>
        /// The app version this license is valid for or has been issued for.
        /// <para />
        /// Basically holds the <b>major version</b> of this app. Users with a version lower thant the specified one can use this license to gain access.
        /// </summary>
        public string Version { get; set; }

        public LicenseEdition Edition { get; set; }

        public enum LicenseEdition {
            Enterprise,
            EnterprisePlus,
            Trial,
            Free,
            Standard,
            Essentials
        }

        [JsonIgnore]
        public LicenseState State {
            get {
                var remainingSoftwareSupportDays = (SupportExpirationDate - DateTime.Today).TotalDays;
                var remainingDays = (ExpirationDate - DateTime.Today).TotalDays;
                if (IsExpired () || !SocketCountIsValid ()) {
                    return LicenseState.Expired;
                }
                if (remainingDays <= 14 && remainingDays >= 0) {
                    return LicenseState.ExpiresSoon;
                }
                if (remainingSoftwareSupportDays < 0) {
                    return LicenseState.SupportExpired;
                }
                if (remainingSoftwareSupportDays <= 30 && remainingSoftwareSupportDays >= 0) {
                    return LicenseState.SupportExpiresSoon;
                }
                return LicenseState.Healthy;
            }
        }

        public enum LicenseState {
            Healthy,
            ExpiresSoon,
            Expired,
            SupportExpiresSoon,
            SupportExpired
        }

        public bool SocketCountIsValid() {
            int packageCountSum;

            using (var db = new HypnOsContext ()) {
                packageCountSum = db.Hosts.Sum (h => h.NumCpuPackages);
            }

            return CpuSockets >= packageCountSum;
        }

        public bool IsExpired() {
            return DateTime.Today > ExpirationDate;
        }

        public bool IsMajorLicenseVersionValid(Version programVersion) {
            var licVersion = new Version (Version);
            return licVersion.Major >= programVersion.Major;
        }

        public bool IsMajorLicenseVersionValid() {
            return IsMajorLicenseVersionValid (Assembly.GetExecutingAssembly ().GetName ().Version);
        }

        public bool HasSoftwareSupport() {
            return SupportExpirationDate >= DateTime.Today;
        }

        public static License FromDatabase() {
            using (var db = new HypnOsContext ()) {
                var settingsLicense = db.Settings.AsNoTracking ().FirstOrDefault (s => s.Key == "License");
                if (settingsLicense == null) {
                    return null;
                }
                return FromString (Encryption.Decrypt (settingsLicense.Value));
            }
        }

        public static License FromString(string json) {
            if (string.IsNullOrEmpty (json)) {
                return null;
            }
            return JsonConvert.DeserializeObject<License> (json);
        }

        public override string ToString() {
            return JsonConvert.SerializeObject (this);
        }

        public void AddOrUpdate () {
            new Setting { Key = "License", Value = Encryption.Encrypt (ToString ()) }.AddOrUpdate ();
        }
    }
}
