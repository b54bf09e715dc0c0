/*
 * Validation base for IDataErrorInfo: the indexer sends each property name to GetValidationError,
 * and IsValid is true only when every name in ValidationProperties yields null.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace EmergencyShutdown.Shared.MVVM.Models
{
    [Serializable]
    public class BaseModel : NotifyPropertyChanged, IDataErrorInfo
    {

        public bool IsValid => ValidationProperties.All (property => GetValidationError (property) == null);

        public string Error => null;

        public string this [string propertyName] => GetValidationError (propertyName);

        /// <summary>
        /// The base returns an empty string, not null, so without an override IsValid counts each
        /// listed property as failing.
        /// </summary>
        protected virtual string GetValidationError(string propertyName)
        {
            return string.Empty;
        }

        protected string[] ValidationProperties;
    }
}
