using Microsoft.Win32;

namespace EvnoFen.Helper
{
    public class Module_Registry
    {
        /// <summary>
        /// Reads a value under HKEY_CURRENT_USER\path. A value that is not there yet is stored as
        /// the default and returned, so a default made on first start stays the same afterwards.
        /// </summary>
        public static object ReadRegKey(string path, string key, object defaultValue)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(path))
            {
                object value = regKey.GetValue(key);
                if (value != null) return value;

                regKey.SetValue(key, defaultValue);
                return defaultValue;
            }
        }
    }
}
