/*
 * Reads the notification policy from the JSON file at the NotificationPolicyFileLocation config
 * key. It falls back to DefaultNotificationPolicy when the file is missing, can't be read or
 * parsed, or parses to null.
 */
using Monitor.Framework.Contracts;
using Newtonsoft.Json;
using Zenmerio.Framework.Contracts;
using System;
using System.IO;

namespace Monitor.Notifications
{
    internal class NotificationPolicyReader : INotificationPolicyReader
    {
        private readonly IAppConfig _appConfig;
        
        public NotificationPolicyReader(IAppConfig appConfig) 
        {
            _appConfig = appConfig;
        }

        public NotificationPolicyDto Read()
        {
            string fullPath = _appConfig.Files["NotificationPolicyFileLocation"];
            var defaultNotificationPolicy = DefaultNotificationPolicy.Get();
            if (File.Exists(fullPath))
            {
                var json = TryRead(fullPath);
                var (value, success) = TryParse(json);
                // If reading failed, TryParse gets an empty string. Whether that throws or yields
                // null, the success flag and the null check send it to the default.
                return success && value != null ? value : defaultNotificationPolicy;
            }

            return defaultNotificationPolicy;
        }

        private (NotificationPolicyDto value, bool success) TryParse(string json) 
        {
            try 
            {
                // Only a missing or failing file uses the default: a file holding {} parses to a
                // DTO whose window length is 0, not 15.
                var settings = new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Ignore };
                return (JsonConvert.DeserializeObject<NotificationPolicyDto>(json, settings), true);
            }
            catch(Exception)
            {
                return (null, false);
            }
        } 

        private string TryRead(string fullPath) 
        {
            try 
            {
                return File.ReadAllText(fullPath);
            }
            catch(Exception) 
            {
                return string.Empty;
            }
        }
    }
}
