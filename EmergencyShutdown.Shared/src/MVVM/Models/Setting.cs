/*
 * Settings are persisted as key/value rows. Setting is one row, whose Key is the primary key and
 * whose Value is held as text. Settings is a typed view over those rows. Its AddOrUpdate and
 * GetValuesFromDatabase methods use reflection over the properties marked [Column], so each such
 * property maps to the row whose key is the property's name. Each persistence method opens and
 * disposes its own HypnOsContext, so no tracked entities outlive a call. GetValidationError checks
 * the names listed in ValidationProperties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using EmergencyShutdown.Shared.Database;
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;

namespace EmergencyShutdown.Shared.MVVM.Models
{
    /// <summary>
    /// One stored setting. Value may be null, and Settings.AddOrUpdate leaves it null when a
    /// property has no value.
    /// </summary>
    public class Setting
    {
        [Key]
        [NotNull]
        public string Key { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Remove attaches this instance to a fresh context and marks it deleted, so only Key has
        /// to match an existing row.
        /// </summary>
        public void Remove()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.Settings.Remove(this);
                dbContext.SaveChanges();
            }
        }

        public void AddOrUpdate()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                // The existence check is untracked, so no second instance with the same key is
                // attached before Add or Update attaches this one, which would make the context
                // reject it.
                if (dbContext.Settings.AsNoTracking().FirstOrDefault(s => s.Key == Key) == null)
                {
                    dbContext.Settings.Add(this);
                }
                else
                {
                    dbContext.Settings.Update(this);
                }

                dbContext.SaveChanges();
            }
        }
    }

    /// <summary>
    /// Holds the typed configuration values. The property initializers are the values used when the
    /// database has no row for a key, because GetValuesFromDatabase skips missing keys.
    /// </summary>
    [Serializable]
    public class Settings : BaseModel
    {
        /// <summary>
        /// The backing field lets the setter raise PropertyChanged.
        /// </summary>
        private bool _smtpUseAuthentication;

        public Settings()
        {
            // Each name listed here has a matching case in GetValidationError.
            ValidationProperties = new[]
            {
                nameof(GraceTimeBeforeEsxShutdownInSeconds),
                nameof(WaitBetweenVmShutdownInSeconds),
                nameof(SmtpServerAddress),
                nameof(SmtpPort),
                nameof(MailSourceAddress),
            };
        }

        [Column]
        public ushort GraceTimeBeforeEsxShutdownInSeconds { get; set; } = 300;

        [Column]
        public ushort WaitBetweenVmShutdownInSeconds { get; set; } = 5;

        [Column]
        public string SmtpServerAddress { get; set; }

        [Column]
        public ushort SmtpPort { get; set; } = 25;

        [Column]
        public string MailSourceAddress { get; set; }

        [Column]
        public string MailDestinationAddress { get; set; }

        [Column]
        public bool SmtpEnableSsl { get; set; }

        [Column]
        public bool SmtpUseAuthentication
        {
            get => _smtpUseAuthentication;
            set
            {
                _smtpUseAuthentication = value;
                OnPropertyChanged(nameof(SmtpUseAuthentication));
            }
        }

        [Column]
        public string SmtpUsername { get; set; }

        /// <summary>
        /// This property has no [Column], so the reflection loops never store or load it. It reads
        /// and writes SmtpPassword through Encryption, so only the result of Encrypt reaches the
        /// database.
        /// </summary>
        public string DecryptedSmtpPassword
        {
            get => Encryption.Decrypt(SmtpPassword);
            set => SmtpPassword = Encryption.Encrypt(value);
        }

        [Column]
        public string SmtpPassword { get; set; }

        [Column]
        public int UpsTaskDelayInMilliseconds { get; set; } = 3500;

        [Column]
        public int EsxHostTaskDelayInMilliseconds { get; set; } = 10000;

        [Column]
        public int VirtualCenterTaskDelayInMilliseconds { get; set; } = 10000;

        [Column]
        public int LicenseTaskDelayInMilliseconds { get; set; } = 3600000; // 1 hour

        [Column]
        public int MailingTaskDelayInMilliseconds { get; set; } = 5000;

        [Column]
        public int MonitoringTaskDelayInMilliseconds { get; set; } = 3600000; // 1 hour

        [Column]
        public int CriticalMonitoringFailureCount { get; set; } = 2;

        [Column]
        public int HostGracePeriodDelayInMilliseconds { get; set; } = 1000;

        [Column]
        public int VcConnectionTimeoutForShutdownTaskInMilliseconds { get; set; } = 10000;

        [Column]
        public bool WaitForTiersOnShutdown { get; set; } = true;

        [Column]
        public int TierMainSectionWaitPeriodInMinutes { get; set; } = 5;

        [Column]
        public int TierPreSectionWaitPeriodInMinutes { get; set; } = 5;

        [Column]
        public int HostHypervisorShutdownWaitPeriodInMinutes { get; set; } = 5;
        
        [Column]
        public int MonitoringTaskTestScriptWaitPeriodInMinutes { get; set; } = 1;

        [Column]
        public int SmtpClientTimeout { get; set; } = 30000;

        /// <summary>
        /// LanguageId has no initializer, so it is 0 until a stored value is loaded.
        /// </summary>
        [Column]
        public int LanguageId { get; set; }

        [Column]
        public bool HandleNotRespondingUpsAsOnBattery { get; set; }

        /// <summary>
        /// Builds one Setting per [Column] property, keyed by the property name and holding its
        /// ToString text. For example, SmtpPort 25 becomes Key "SmtpPort" with Value "25", and a
        /// bool becomes "True" or "False". Each key is checked with a separate untracked query, and
        /// all rows are written by the single SaveChanges at the end.
        /// </summary>
        public void AddOrUpdate()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                // GetProperties returns public properties including inherited ones, so any marked
                // with ColumnAttribute in a base class are stored as well.
                foreach (PropertyInfo propertyInfo in GetType().GetProperties()
                    .Where(p => p.GetCustomAttributes(typeof(ColumnAttribute), true).Any()))
                {
                    Setting setting = new Setting
                    {
                        Key = propertyInfo.Name
                    };

                    object propertyValue = propertyInfo.GetValue(this);

                    if (propertyValue != null)
                    {
                        setting.Value = propertyValue.ToString();
                    }

                    if (dbContext.Settings.AsNoTracking().FirstOrDefault(s => s.Key == setting.Key) == null)
                    {
                        dbContext.Settings.Add(setting);
                    }
                    else
                    {
                        dbContext.Settings.Update(setting);
                    }
                }

                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Reverses AddOrUpdate. For each [Column] property it looks up the row with the same name
        /// and converts Value by the property's type. Properties of any type other than string,
        /// bool, ushort or int are left unchanged, as are properties with no row.
        /// </summary>
        public void GetValuesFromDatabase()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                IQueryable<Setting> dbSettings = dbContext.Settings.AsNoTracking();

                foreach (PropertyInfo propertyInfo in GetType().GetProperties()
                    .Where(p => p.GetCustomAttributes(typeof(ColumnAttribute), true).Any()))
                {
                    // This runs one query per property. Key is the primary key, so SingleOrDefault
                    // can find at most one row.
                    Setting dbSetting = dbSettings.SingleOrDefault(i => i.Key == propertyInfo.Name);

                    if (dbSetting == null)
                    {
                        continue;
                    }

                    if (propertyInfo.PropertyType == typeof(string))
                    {
                        propertyInfo.SetValue(this, dbSetting.Value);
                    }

                    else if (propertyInfo.PropertyType == typeof(bool))
                    {
                        // When parsing fails, the out value is still assigned. A null or garbled
                        // Value therefore sets false or 0 rather than keeping the default.
                        bool.TryParse(dbSetting.Value, out var boolValue);
                        propertyInfo.SetValue(this, boolValue);
                    }

                    else if (propertyInfo.PropertyType == typeof(ushort))
                    {
                        // For example, a stored "70000" is out of range for ushort, so TryParse
                        // fails and the property becomes 0.
                        ushort.TryParse(dbSetting.Value, out var ushortValue);
                        propertyInfo.SetValue(this, ushortValue);
                    }

                    else if (propertyInfo.PropertyType == typeof(int))
                    {
                        int.TryParse(dbSetting.Value, out var intValue);
                        propertyInfo.SetValue(this, intValue);
                    }
                }
            }
        }

        /// <summary>
        /// Returns "*" for an invalid value and null for a valid one. Property names that are not
        /// listed fall through the switch and also return null. The seconds values and the port are
        /// invalid when they are 0.
        /// </summary>
        protected override string GetValidationError(string propertyName)
        {
            string error = null;
            switch (propertyName)
            {
                case nameof(GraceTimeBeforeEsxShutdownInSeconds):
                    if (GraceTimeBeforeEsxShutdownInSeconds == 0)
                    {
                        error = "*";
                    }

                    break;
                case nameof(WaitBetweenVmShutdownInSeconds):
                    if (WaitBetweenVmShutdownInSeconds == 0)
                    {
                        error = "*";
                    }

                    break;
                case nameof(SmtpServerAddress):
                    if (string.IsNullOrEmpty(SmtpServerAddress))
                    {
                        error = "*";
                    }

                    break;
                case nameof(SmtpPort):
                    if (SmtpPort == 0)
                    {
                        error = "*";
                    }

                    break;
                case nameof(MailSourceAddress):
                    // The emptiness test runs first, so IsValidMailAddres is only called with a
                    // non-empty string.
                    if (string.IsNullOrEmpty(MailSourceAddress) || !ValidationHelper.IsValidMailAddres(MailSourceAddress))
                    {
                        error = "*";
                    }

                    break;
            }

            return error;
        }
    }
}
