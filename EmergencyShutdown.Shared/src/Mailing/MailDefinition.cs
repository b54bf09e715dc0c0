/*
 * Loads a mail template's subject and content from a JSON file and fills their placeholders from a
 * timestamp and the public properties of a caller-supplied data object. GetSubject returns the
 * filled subject, and GetBody places the filled content into the shared HTML base template at its
 * [[CONTENT]] marker. The JSON is read once, when the object is constructed, but placeholders are
 * filled again on every call.
 */
using EmergencyShutdown.Shared.MVVM.Models;

using Newtonsoft.Json;

using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;

namespace EmergencyShutdown.Shared.Mailing
{
    public class MailDefinition
    {
        /// <summary>
        /// If the JSON file is empty, this stays at its default, so Subject and Content are null.
        /// </summary>
        private Mail _mailData;

        object _obj;
        /// <summary>
        /// When this is null, ReplaceMailTags uses the current time at the moment each text is
        /// rendered.
        /// </summary>
        DateTime? _postedAt;

        internal MailDefinition(FileInfo fileInfo, object obj, DateTime? postedAt = null)
        {
            _obj = obj;

            using (StreamReader reader = fileInfo.OpenText())
            {
                string json = reader.ReadToEnd();
                if (!string.IsNullOrEmpty(json))
                {
                    _mailData = JsonConvert.DeserializeObject<Mail>(json);
                    LogHandler.Log.Debug("Mail definition deserialized an loaded");
                }
            }

            _postedAt = postedAt;
        }

        public string GetSubject()
        {
            return ReplaceMailTags(_mailData.Subject);
        }

        public string GetBody()
        {
            string htmlTemplatePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), $"Mailing\\Templates\\base.htm");

            return File.ReadAllText(htmlTemplatePath).Replace("[[CONTENT]]", ReplaceMailTags(_mailData.Content));
        }

        /// <summary>
        /// Replaces [[DateTime]] first, then each public property with a non-null value as [[NAME]]
        /// in upper case; for example, a property Name with value "Host1" fills [[NAME]]. The
        /// indexer, reported as Item, is skipped because GetValue without index arguments cannot
        /// read it.
        /// </summary>
        private string ReplaceMailTags(string template)
        {
            template = template.Replace("[[DateTime]]", _postedAt?.ToString() ?? DateTime.Now.ToString());

            foreach (PropertyInfo property in _obj.GetType().GetProperties())
            {
                if (property.Name == "Item")
                {
                    continue;
                }

                object value = property.GetValue(_obj);
                if (value == null)
                {
                    continue;
                }

                template = template.Replace($"[[{property.Name.ToUpper()}]]", value.ToString());
            }

            return template;
        }
    }
}
