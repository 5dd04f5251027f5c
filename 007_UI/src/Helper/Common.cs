using Microsoft.Win32;
using System;
using System.Windows.Media;

namespace UI.Helper
{
    public class Common
    {
        #region Public Methods

        /// <summary>
        /// RegistryView.Default follows the process bitness, so a 32-bit process sees the
        /// redirected 32-bit view of the registry.
        /// </summary>
        private static RegistryKey OpenBaseKey(RegistryHive hKey)
        {
            return RegistryKey.OpenBaseKey(hKey, RegistryView.Default);
        }

        /// <summary>
        /// Get Value From Registry
        /// </summary>
        /// <param name="keyName">key name</param>
        /// <param name="valueName">value name</param>
        /// <param name="defaultValue">default value</param>
        /// <param name="hKey">registry hive</param>
        /// <returns></returns>
        public static string GetValueFromRegistry(string keyName, string valueName, string defaultValue = "", RegistryHive hKey = RegistryHive.LocalMachine)
        {
            // A missing subkey gives null from OpenSubKey. The ?. then yields null, and the
            // defaultValue is used in that case.
            using (var baseKey = OpenBaseKey(hKey))
            using (var localKey = baseKey.OpenSubKey(keyName))
            {
                // The default is returned when the key is missing or has no such value; other
                // value types are turned to text by Convert.ToString.
                return Convert.ToString(localKey?.GetValue(valueName, defaultValue) ?? defaultValue);
            }
        }

        /// <summary>
        /// Accepts any colour text that ColorConverter accepts, such as "#FF0000" or "Red"; invalid
        /// text throws instead of returning a default colour.
        /// </summary>
        public static Color ConvertColorFromString(string colorCode) => (Color)ColorConverter.ConvertFromString(colorCode);

        #endregion Public Methods
    }
}
